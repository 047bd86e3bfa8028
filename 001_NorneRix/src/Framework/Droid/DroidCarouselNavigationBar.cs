/*
 * Lays out a carousel header: a previous and a next image button pinned to the left and right
 * edges, a single-line centered title between them near the top, and a page indicator centered at
 * the bottom. All four views are created and placed once in the constructor. Callers reach them
 * through the read-only properties to set images, text and page state.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Widget;
using Xamarin.Forms.Platform.Android;
using Android.Views;

namespace NorneRix.Framework.Droid
{
    public class DroidCarouselNavigationBar : RelativeLayout
    {
        /// <summary>
        /// These ids exist so the title's RightOf and LeftOf rules can refer to the buttons. They
        /// must differ from each other and from any other id in this layout.
        /// </summary>
        int PrevButtonId = 1;
        int NextButtonId = 2;

        TextView titleLabel;
        ImageButton prevButton;
        ImageButton nextButton;
        DroidPageControl pageControl;

        public DroidCarouselNavigationBar(Context context, int buttonWidth, int titleTopMargin, int pageControlBottomMargin) : base(context)
        {
            prevButton = new ImageButton(context);
            prevButton.Id = PrevButtonId;
            // Removing the background leaves only the image the caller sets, with no default
            // button frame.
            prevButton.SetBackgroundDrawable(null);

            nextButton = new ImageButton(context);
            nextButton.Id = NextButtonId;
            nextButton.SetBackgroundDrawable(null);

            titleLabel = new TextView(context);
            // Dropping the font's extra top padding makes titleTopMargin measure closer to the
            // visible text.
            titleLabel.SetIncludeFontPadding(false);
            titleLabel.Gravity = GravityFlags.Center;
            titleLabel.SetSingleLine(true);

            pageControl = new DroidPageControl(context);

            LayoutParams lp = new LayoutParams(
                LayoutParams.MatchParent,
                LayoutParams.WrapContent);
            lp.TopMargin = titleTopMargin;
            lp.AddRule(LayoutRules.AlignParentTop);
            // The title is added before the buttons it refers to. RelativeLayout resolves these
            // rules by id at layout time, so the order of the AddView calls does not matter.
            lp.AddRule(LayoutRules.RightOf, PrevButtonId);
            lp.AddRule(LayoutRules.LeftOf, NextButtonId);
            AddView(titleLabel, lp);

            // The buttons span the full height at the fixed buttonWidth, so the title's width is
            // the bar's width minus twice buttonWidth.
            lp = new LayoutParams(buttonWidth, LayoutParams.MatchParent);
            lp.AddRule(LayoutRules.AlignParentTop);
            lp.AddRule(LayoutRules.AlignParentLeft);
            AddView(prevButton, lp);

            lp = new LayoutParams(buttonWidth, LayoutParams.MatchParent);
            lp.AddRule(LayoutRules.AlignParentTop);
            lp.AddRule(LayoutRules.AlignParentRight);
            AddView(nextButton, lp);

            lp = new LayoutParams(
                LayoutParams.WrapContent,
                LayoutParams.WrapContent);
            lp.BottomMargin = pageControlBottomMargin;
            lp.AddRule(LayoutRules.AlignParentBottom);
            lp.AddRule(LayoutRules.CenterHorizontal);
            AddView(pageControl, lp);
        }

        public TextView TitleLabel
        {
            get { return titleLabel; }
        }

        public ImageButton PrevButton
        {
            get { return prevButton; }
        }

        public ImageButton NextButton
        {
            get { return nextButton; }
        }

        public DroidPageControl PageControl
        {
            get { return pageControl; }
        }

    }
}
