/*
 * Builds and fills the Android row view for a FormsBetCell shown in a Xamarin.Forms list. When the
 * list gives no recycled view, CreateCell builds a RelativeLayout and adds its children in a fixed
 * order: a background image, a photo frame, a vertical title and details stack to the right of the
 * photo, and a horizontal row below it holding a time icon and time text. Each child that later
 * needs updating gets one of the renderer's numeric view ids, and GetCellCore finds the children
 * by those ids to put the current cell's title, details, time text and photo URL into the view.
 * Sizes, fonts, colors and margins are applied only when the view is built; a recycled view gets
 * only new text and a new photo URL.
 */
using Android.Content;
using Android.Widget;
using Android.Util;
using Android.Views;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Runtime;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using RelativeLayout = Android.Widget.RelativeLayout;
using LayoutParams = Android.Views.ViewGroup.LayoutParams;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorneRix.Framework.FormsBetCell), typeof(NorneRix.Framework.Droid.DroidBetCellRenderer))]
namespace NorneRix.Framework.Droid
{
    public class DroidBetCellRenderer : CellRenderer
    {
        /// <summary>
        /// CreateCell assigns these fixed ids, and GetCellCore looks views up by them on both new
        /// and recycled rows. PhotoContainerId is also the anchor for the relative-layout rules in
        /// AddTopViews and AddBottomViews. The ids must stay distinct within one cell, because a
        /// lookup returns the first view that matches.
        /// </summary>
        int PhotoId = 1;
        int TitleId = 2;
        int DetailsId = 3;
        int TimeId = 4;
        int PhotoContainerId = 5;

		/// <summary>
		/// Uses convertView when the list supplies one and otherwise builds a new layout. Each
		/// lookup then copies one value from the FormsBetCell into its view. The null checks leave
		/// a view unchanged when it has no child with that id.
		/// </summary>
		protected override Android.Views.View GetCellCore (Cell item, Android.Views.View convertView, Android.Views.ViewGroup parent, Android.Content.Context context)
		{
            var formsElement = item as FormsBetCell;

            var nativeCell = (convertView != null) ? convertView : CreateCell(context, formsElement);
            if (nativeCell == null)
            {
                return nativeCell;
            }

            var titleTextView = nativeCell.FindViewById<TextView>(TitleId);
            if (titleTextView != null)
            {
                titleTextView.Text = formsElement.Title;
            }

            var detailsTextView = nativeCell.FindViewById<TextView>(DetailsId);
            if (detailsTextView != null)
            {
                detailsTextView.Text = formsElement.Details;
            }

            var timeTextView = nativeCell.FindViewById<TextView>(TimeId);
            if (timeTextView != null)
            {
                timeTextView.Text = formsElement.TimeText;
            }

            // Setting Url gives this row's photo address to the image view, so a recycled row
            // shows this cell's photo and not the one it showed before.
            var photoImageView = nativeCell.FindViewById<DroidImageView>(PhotoId);
            if (photoImageView != null)
            {
                photoImageView.Url = formsElement.PhotoUrl;
            }

            return nativeCell;
		}

        /// <summary>
        /// The row height is CellHeight converted from density-independent units to pixels by
        /// ToPixels; for example, 80 at a density of 2 gives 160 px. Children are drawn in the
        /// order they are added, so adding the background first keeps it beneath the photo and the
        /// text.
        /// </summary>
        Android.Views.View CreateCell(Android.Content.Context context, FormsBetCell formsElement)
        {
            var layout = new RelativeLayout(context);

            var lp = new RelativeLayout.LayoutParams(LayoutParams.MatchParent, (int)context.ToPixels(formsElement.CellHeight));
            layout.LayoutParameters = lp;

            AddBackground(layout, context, formsElement);
            AddPhotoContainer(layout, context, formsElement);
            AddTopViews(layout, context, formsElement);
            AddBottomViews(layout, context, formsElement);

            return layout;
        }

        void AddBackground (RelativeLayout cell, Context context, FormsBetCell formsElement)
        {
            ImageView backgroundImageView = new ImageView(context);

            Drawable backgroundImageDrawable = null;
            // When TryGetDrawable finds no drawable, the image view is still added, only without a
            // background.
            if (RendererHelper.TryGetDrawable(context, formsElement.BackgroundImageSource, out backgroundImageDrawable)) {
                backgroundImageView.SetBackgroundDrawable(backgroundImageDrawable);
            }

            // The background fills the cell minus BackgroundImageMarging on each side. The photo,
            // title and time views add the same margin, so they are positioned relative to the
            // background.
            var lp = new RelativeLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);
            lp.SetMargins((int)context.ToPixels(formsElement.BackgroundImageMarging.Left),
                (int)context.ToPixels(formsElement.BackgroundImageMarging.Top),
                (int)context.ToPixels(formsElement.BackgroundImageMarging.Right),
                (int)context.ToPixels(formsElement.BackgroundImageMarging.Bottom));

            cell.AddView(backgroundImageView, lp);
        }

        void AddPhotoContainer (RelativeLayout cell, Context context, FormsBetCell formsElement)
        {
            FrameLayout photoContainer = new FrameLayout(context);
            photoContainer.Id = PhotoContainerId;

            int photoFrameWidth = (int)context.ToPixels(formsElement.PhotoFrame.Width);
            int photoFrameHeight = (int)context.ToPixels(formsElement.PhotoFrame.Height);

            RelativeLayout.LayoutParams lp = new RelativeLayout.LayoutParams(photoFrameWidth, photoFrameHeight);
            // The photo is placed from the background's top-left corner, so the background margin
            // is added to the frame offset. A background Top of 5 and a PhotoFrame.Y of 10 put the
            // photo 15 dp below the top of the cell.
            lp.TopMargin = (int)context.ToPixels(formsElement.BackgroundImageMarging.Top + formsElement.PhotoFrame.Y);
            lp.LeftMargin = (int)context.ToPixels(formsElement.BackgroundImageMarging.Left + formsElement.PhotoFrame.X);
            lp.AddRule(LayoutRules.AlignParentTop);
            lp.AddRule(LayoutRules.AlignParentLeft);

            // The image view is built with the main activity instead of the context passed in. Its
            // frame is given in pixels, which were already converted above.
            var image = new DroidImageView(App.Droid.MainActivity.Activity, new System.Drawing.RectangleF(0, 0, photoFrameWidth, photoFrameHeight));
            image.HideProgressBar();
            image.Id = PhotoId;

            Drawable defaultImageDrawable;
            // The default image is attached only when DefaultPhotoSource resolves to a drawable.
            // CenterCrop scales that image to fill the frame and crops whatever overflows.
            if (RendererHelper.TryGetDrawable(context, formsElement.DefaultPhotoSource, out defaultImageDrawable))
            {
                ImageView defaultImageView = new ImageView(context);
                defaultImageView.SetImageDrawable(defaultImageDrawable);
                defaultImageView.SetScaleType(ImageView.ScaleType.CenterCrop);

                image.DefaultImage = defaultImageView;
            }

            photoContainer.AddView(image);
            cell.AddView(photoContainer, lp);
        }

        /// <summary>
        /// The column is as tall as the photo frame, and its top is aligned with the photo
        /// container. With center gravity, the title and details therefore sit vertically centered
        /// beside the photo. The left margin is only TitleMargins.Left because the column is
        /// already placed to the right of the photo, while the right margin also includes the
        /// background's right margin.
        /// </summary>
        void AddTopViews (RelativeLayout cell, Context context, FormsBetCell formsElement)
        {
            LinearLayout topViews = new LinearLayout(context);
            topViews.Orientation = Orientation.Vertical;
            topViews.SetVerticalGravity(GravityFlags.Center);

            RelativeLayout.LayoutParams topViewsLayoutParams = new RelativeLayout.LayoutParams(LayoutParams.MatchParent, (int) context.ToPixels(formsElement.PhotoFrame.Height));
            topViewsLayoutParams.LeftMargin = (int)context.ToPixels(formsElement.TitleMargins.Left);
            topViewsLayoutParams.RightMargin = (int)context.ToPixels(formsElement.BackgroundImageMarging.Right + formsElement.TitleMargins.Right);
            topViewsLayoutParams.AddRule(LayoutRules.AlignTop, PhotoContainerId);
            topViewsLayoutParams.AddRule(LayoutRules.RightOf, PhotoContainerId);

            TextView titleView = new TextView(context);
            titleView.Id = TitleId;
            titleView.Typeface = formsElement.TitleFont.ToTypeface();
            titleView.SetTextSize(Android.Util.ComplexUnitType.Sp, formsElement.TitleFont.ToScaledPixel());
            titleView.SetBackgroundColor(formsElement.TitleBackgroundColor.ToAndroid());
            titleView.SetTextColor(formsElement.TitleColor.ToAndroid());
            titleView.SetMinimumHeight((int)context.ToPixels(formsElement.TitleHeight));
            // Font padding is turned off, and each text stays on a single line, cut off with a
            // trailing ellipsis instead of wrapping inside the fixed-height cell.
            titleView.SetIncludeFontPadding(false);
            titleView.SetSingleLine();
            titleView.Ellipsize = Android.Text.TextUtils.TruncateAt.End;
            LinearLayout.LayoutParams titleViewLayoutParams = new LinearLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);

            TextView detailsView = new TextView(context);
            detailsView.Id = DetailsId;
            detailsView.Typeface = formsElement.DetailsFont.ToTypeface();
            detailsView.SetTextSize(Android.Util.ComplexUnitType.Sp, formsElement.DetailsFont.ToScaledPixel());
            detailsView.SetBackgroundColor(formsElement.DetailsBackgroundColor.ToAndroid());
            detailsView.SetTextColor(formsElement.DetailsColor.ToAndroid());
            detailsView.SetMinimumHeight((int)context.ToPixels(formsElement.DetailsHeight));
            detailsView.SetIncludeFontPadding(false);
            detailsView.SetSingleLine();
            detailsView.Ellipsize = Android.Text.TextUtils.TruncateAt.End;
            LinearLayout.LayoutParams detailsViewLayoutParams = new LinearLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);
            // Only the details view has a top margin, which sets the gap below the title.
            detailsViewLayoutParams.TopMargin = (int)context.ToPixels(formsElement.DetailsMargins.Top);

            topViews.AddView(titleView, titleViewLayoutParams);
            topViews.AddView(detailsView, detailsViewLayoutParams);
            cell.AddView(topViews, topViewsLayoutParams);
        }

        /// <summary>
        /// This row starts below the photo container. Its left margin is the background's left
        /// margin plus TimeIconFrame.X, so the icon is measured from the same origin as the photo.
        /// </summary>
        void AddBottomViews (RelativeLayout cell, Context context, FormsBetCell formsElement)
        {
            LinearLayout bottomViews = new LinearLayout(context);
            bottomViews.Orientation = Orientation.Horizontal;

            RelativeLayout.LayoutParams bottomViewLayoutParams = new RelativeLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);
            bottomViewLayoutParams.LeftMargin = (int)context.ToPixels(formsElement.BackgroundImageMarging.Left + formsElement.TimeIconFrame.X);
            bottomViewLayoutParams.RightMargin = (int)context.ToPixels(formsElement.BackgroundImageMarging.Right + formsElement.TimeMargins.Right);
            bottomViewLayoutParams.TopMargin = (int)context.ToPixels(formsElement.TimeMargins.Top);
            bottomViewLayoutParams.AddRule(LayoutRules.Below, PhotoContainerId);

            bottomViews.SetVerticalGravity(GravityFlags.Center);

            ImageView timeIconView = new ImageView(context);
            timeIconView.SetAdjustViewBounds(true);
            timeIconView.SetImageDrawable(ResourceManager.GetDrawable(context.Resources, formsElement.TimeIconSource));
            // The icon has the fixed size from TimeIconFrame. The time text takes the rest of the
            // row's width, with TimeMargins.Left between the icon and the text.
            LinearLayout.LayoutParams timeIconLayoutParams = new LinearLayout.LayoutParams((int)context.ToPixels(formsElement.TimeIconFrame.Width), (int)context.ToPixels(formsElement.TimeIconFrame.Height));

            TextView timeView = new TextView(context);
            timeView.Id = TimeId;
            timeView.Typeface = formsElement.TimeFont.ToTypeface();
            timeView.SetTextSize(Android.Util.ComplexUnitType.Sp, formsElement.TimeFont.ToScaledPixel());
            timeView.SetBackgroundColor(formsElement.TimeBackgroundColor.ToAndroid());
            timeView.SetTextColor(formsElement.TimeColor.ToAndroid());
            timeView.Gravity = GravityFlags.CenterVertical | GravityFlags.Left;
            timeView.SetMinimumHeight((int)context.ToPixels(formsElement.TimeHeight));
            timeView.SetIncludeFontPadding(false);
            timeView.SetSingleLine();
            timeView.Ellipsize = Android.Text.TextUtils.TruncateAt.End;
            LinearLayout.LayoutParams timeViewLayoutParams = new LinearLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);
            timeViewLayoutParams.LeftMargin = (int)context.ToPixels(formsElement.TimeMargins.Left);

            bottomViews.AddView(timeIconView, timeIconLayoutParams);
            bottomViews.AddView(timeView, timeViewLayoutParams);
            cell.AddView(bottomViews, bottomViewLayoutParams);
        }
    }
}
