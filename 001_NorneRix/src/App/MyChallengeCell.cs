/*
 * Builds a list row for one bet: a 100-by-100 thumbnail on the left and, to its right, an
 * ending-time row with a clock icon above the bet title. The constructor creates the views and
 * keeps the two labels and the thumbnail in fields. OnBindingContextChanged then fills them from
 * the BetVM the row is bound to, taking the title text and thumbnail URL from the bet and the
 * ending text from its helpers.
 */
using Xamarin.Forms;
using NorneRix.DataObjects;
using NorneRix.Framework;

namespace NorneRix.App
{
    public class MyChallengeCell : ViewCell
    {
        #region ViewSetup
        public MyChallengeCell()
        {
            defaultThumbImage = new Image
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };
            // Until the row has a real thumbnail, FormsImageView shows this image, whose source
            // comes from the row's imageIcon property rather than from the bet.
            defaultThumbImage.SetBinding(Image.SourceProperty, new Binding("imageIcon"));
            defaultThumbImage.WidthRequest = defaultThumbImage.HeightRequest = 100;
            thumbImageView = new FormsImageView
            {
                HeightRequest = 100,
                WidthRequest = 100,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.Start,
                DefaultImage = defaultThumbImage,
            };

            // CreateDetailsLayout creates both label fields, so it has to run in the constructor
            // before OnBindingContextChanged reads them.
            StackLayout labelLayout = CreateDetailsLayout();
            View = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = {thumbImageView, labelLayout}
            };
        }
        StackLayout CreateExpireLayout()
        {
            Image iconExpire = new Image
            {
                Source = ResourceHelper.GetImageName("createchallengeview", "clock_icon", ".png"),
                HorizontalOptions = LayoutOptions.StartAndExpand,
            };
            LstValueExpireReport = new FormsLabel
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "Ending in ",
                Style = AppMasterStyle.MyChallengeCellDurationLabel,
            };

            return new StackLayout
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.Start,
                Orientation = StackOrientation.Horizontal,
                Children = { iconExpire, LstValueExpireReport }
            };
        }

        StackLayout CreateNameLayout()
        {
            LstValueNameReport = new FormsLabel
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Style = AppMasterStyle.MyChallengeCellTitleLabel,
            };
            // The binding targets Bet.Title itself, while OnBindingContextChanged writes
            // Bet.Title.Text directly into this same label.
            LstValueNameReport.SetBinding(Label.TextProperty,"Bet.Title");
            return new StackLayout
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Children = { LstValueNameReport }
            };
        }
        StackLayout CreateDetailsLayout()
        {
            StackLayout namenStackLayout = CreateNameLayout();
            StackLayout nextExpireStackLayout = CreateExpireLayout();
            return new StackLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical,
                Padding = new Thickness(0, 10),
                Children = { nextExpireStackLayout, namenStackLayout }
            };
        }
        #endregion

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            BetVM linkedBetVM = (BindingContext as BetVM);
            // When the context is not a BetVM, the labels and thumbnail keep whatever they held
            // before, including text from an earlier row if the cell is reused.
            if (linkedBetVM == null)
                return;
            // Each step of this chain tolerates null, so a bet without a title leaves the label
            // text and thumbnail URL null; Helpers is not null-checked.
            LstValueNameReport.Text = linkedBetVM?.Bet?.Title?.Text;
            thumbImageView.Url = linkedBetVM?.Bet?.Title?.ThumbnailUrl;
            LstValueExpireReport.Text = linkedBetVM.Helpers.EndingText;
           
       }

        private Label LstValueNameReport, LstValueExpireReport;
        private Image defaultThumbImage;
        private FormsImageView thumbImageView;
        private string days;

    }
}
