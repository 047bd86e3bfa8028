/*
 * Declares a list cell for one sport event: two team names with integer scores, a time
 * description, logo image URLs plus a default image source, and the colours, fonts and sizes used
 * to lay these out. Every member is a plain auto-property with no change notification, and the
 * constructor sets nothing, so whatever reads the cell sees only what was assigned beforehand.
 */
using Xamarin.Forms;

namespace NorneRix.Framework
{
    public class FormsScoresSportEventCell : ViewCell
    {
        public Color NameColor { get; set; }
        public Font NameFont { get; set; }

        public Color ScoresColor { get; set; }
        public Font ScoresFont { get; set; }

        public Color TimeColor { get; set; }
        public Font TimeFont { get; set; }

        public double       CellHeight              { get; set; }
        public double       LogoImageLength         { get; set; }
        public Thickness    Margins                 { get; set; }
        public double       NameLabelLeftMargin     { get; set; }
        public double       TimeLabelWidth          { get; set; }
        public double       ScoresLabelWidth        { get; set; }

        public string       HomeTeamName            { get; set; }
        public string       AwayTeamName            { get; set; }
        /// <summary>
        /// Scores are ints, so an unset score reads as 0, not as empty.
        /// </summary>
        public int          HomeTeamScores          { get; set; }
        public int          AwayTeamScores          { get; set; }
        public string       TimeDescription         { get; set; }

        public string       HomeLogoImageUrl        { get; set; }
        public string       AwayLogoImageUrl        { get; set; }
        public string       DefaultImageSource      { get; set; }


        public FormsScoresSportEventCell()
        {
        }
    }


}
