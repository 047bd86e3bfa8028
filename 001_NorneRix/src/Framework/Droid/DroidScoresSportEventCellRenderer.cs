/*
 * Builds and fills Android list cells for FormsScoresSportEventCell. GetCellCore reuses a recycled
 * view when one is given; otherwise it builds a new one with CreateCell. It then fills the team
 * names, scores, time and logos by finding child views through the fixed integer ids that
 * CreateCellLine assigns. The first row holds the home logo, name, score and time. The second row
 * holds the away logo, name and score. All sizes are converted to pixels only when a cell is
 * built, so a recycled view keeps the sizes it was created with.
 */
using System;
using Android.Content;
using Android.Views;
using NorneRix.Framework.Controls;
using Xamarin.Forms;
using NorneRix.Framework;
using NorneRix.Framework.Droid;
using Xamarin.Forms.Platform.Android;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Util;
using System.Drawing;
using NorneRix.App.Droid;

[assembly:ExportRenderer(typeof(FormsScoresSportEventCell), typeof(DroidScoresSportEventCellRenderer))]

namespace NorneRix.Framework.Droid
{
	public class DroidScoresSportEventCellRenderer : CellRenderer
	{
		/// <summary>
		/// These ids are set on child views in CreateCellLine and looked up with FindViewById in
		/// SetText and SetImage, so they must stay distinct within one cell. Home views live in the
		/// first row and away views in the second.
		/// </summary>
		private int HomeNameId = 1;
		private int AwayNameId = 2;
		private int HomeScoresId = 3;
		private int AwayScoresId = 4;
		private int TimeId = 5;
		private int HomeLogoId = 6;
		private int AwayLogoId = 7;

		#region Constructors

		public DroidScoresSportEventCellRenderer()
		{
		}

		#endregion

		#region CellRenderer overrides

		protected override global::Android.Views.View GetCellCore(Cell item, global::Android.Views.View convertView, ViewGroup parent, Context context)
		{
			FormsScoresSportEventCell formsElement = item as FormsScoresSportEventCell;

			// A recycled view is expected to come from CreateCell. If it lacks these ids, SetText
			// and SetImage find nothing and leave it unchanged.
			global::Android.Views.View cell = convertView ?? CreateCell(context, formsElement);

            if (cell == null) {return cell;}

            SetText(cell, HomeNameId, formsElement.HomeTeamName);
            SetText(cell, AwayNameId, formsElement.AwayTeamName);
            SetText(cell, HomeScoresId, formsElement.HomeTeamScores.ToString());
            SetText(cell, AwayScoresId, formsElement.AwayTeamScores.ToString());
            SetText(cell, TimeId, formsElement.TimeDescription);

			Drawable drawable = null;

			// The return value is not checked. SetImage treats a null drawable as "no
			// placeholder".
			RendererHelper.TryGetDrawable(context, formsElement.DefaultImageSource, out drawable);

            // Both logos share the same default drawable, but each gets its own wrapping ImageView
            // inside SetImage.
            SetImage(cell, HomeLogoId, formsElement.HomeLogoImageUrl, drawable);
            SetImage(cell, AwayLogoId, formsElement.AwayLogoImageUrl, drawable);

            return cell;
		}

		private void SetText(global::Android.Views.View cell, int id, string text)
		{
			TextView label = cell.FindViewById<TextView>(id);
			if (label != null)
			{
				label.Text = text;
			}
		}

		/// <summary>
		/// A new ImageView wrapping the default drawable is built on every call. The Url is
		/// assigned only after DefaultImage is set.
		/// </summary>
		private void SetImage(global::Android.Views.View cell, int id, string imageUrl, Drawable defaultDrawable)
		{
			DroidImageView image = cell.FindViewById<DroidImageView>(id);
			if (image != null)
			{
				if (defaultDrawable != null)
				{
					ImageView defaultImageView = new ImageView(cell.Context);
					defaultImageView.SetImageDrawable(defaultDrawable);
					defaultImageView.SetScaleType(ImageView.ScaleType.CenterCrop);
					image.DefaultImage = defaultImageView;
				}
				else
				{
					// Clearing the placeholder matters for recycled cells: a placeholder from an
					// earlier bind would otherwise remain.
					image.DefaultImage = null;
				}

				image.Url = imageUrl;
			}
		}

		private global::Android.Views.View CreateCell(Context context, FormsScoresSportEventCell formsElement)
		{
			LinearLayout cell = new LinearLayout(context);

			// The cell height is fixed from CellHeight and the padding comes from Margins. Both
			// are converted from device-independent units to pixels.
			LinearLayout.LayoutParams cellParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, (int)context.ToPixels(formsElement.CellHeight));
			cell.SetPadding((int)context.ToPixels(formsElement.Margins.Left),
				(int)context.ToPixels(formsElement.Margins.Top), 
				(int)context.ToPixels(formsElement.Margins.Right),
				(int)context.ToPixels(formsElement.Margins.Bottom));
			cell.LayoutParameters = cellParams;
			cell.Orientation = Orientation.Vertical;
			cell.AddView(CreateCellLine(context, formsElement, 0));
            cell.AddView(CreateCellLine(context, formsElement, 1));

			return cell;
		}

		private LinearLayout CreateCellLine(Context context, FormsScoresSportEventCell formsElement, int line)
		{
            // The logo length sets both the row height and the logo's square size, in pixels.
            int size = (int)context.ToPixels(formsElement.LogoImageLength);

			LinearLayout line1 = new LinearLayout(context);
			line1.WeightSum = 1;
			line1.Orientation = Orientation.Horizontal;

            LinearLayout.LayoutParams line1Params = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, size);
            if (line == 0)
            {
                // Example: CellHeight 60, LogoImageLength 20, Margins.Top 5 and Margins.Bottom 5
                // give 60 − 40 − 10 = 10. The first row then gets a 10-unit gap below it, so both
                // rows and the gap fill the padded height. Math.Max clamps the gap to 0 when the
                // rows would overflow.
                double topMargin = Math.Max(0, formsElement.CellHeight - (2 * formsElement.LogoImageLength) - formsElement.Margins.Top - formsElement.Margins.Bottom);
                line1Params.BottomMargin = (int)context.ToPixels(topMargin);
            }                

			line1.LayoutParameters = line1Params;

            // The frame rectangle is given in pixels, matching the layout size used for the logo.
            DroidImageView line1Logo = new DroidImageView(MainActivity.Activity, new RectangleF(0, 0, size, size));
            line1Logo.Id = line == 0 ? HomeLogoId : AwayLogoId;
			line1Logo.BitmapDrawable = DroidImageView.BitmapDrawableType.Circle;
			LinearLayout.LayoutParams logoParams = new LinearLayout.LayoutParams(size, size);
			logoParams.RightMargin = (int)context.ToPixels(formsElement.NameLabelLeftMargin);
			line1.AddView(line1Logo, logoParams);

            var line1Name = CreateTextView(context, GravityFlags.Left, formsElement.NameFont, formsElement.NameColor);
            line1Name.Id = line == 0 ? HomeNameId : AwayNameId;
            line1Name.Ellipsize = global::Android.Text.TextUtils.TruncateAt.End;
            // A width of 0 with weight 1, against the row's WeightSum of 1, makes the name take
            // all the space left after the logo, score and time. Long names are cut off at the
            // end.
            LinearLayout.LayoutParams NameParams = new LinearLayout.LayoutParams(0, ViewGroup.LayoutParams.MatchParent);
			NameParams.Weight = 1f;
			line1.AddView(line1Name, NameParams);

            var line1Scores = CreateTextView(context, GravityFlags.Right, formsElement.ScoresFont, formsElement.ScoresColor);
            line1Scores.Id = line == 0 ? HomeScoresId : AwayScoresId;
            LinearLayout.LayoutParams scoresParams = new LinearLayout.LayoutParams((int)context.ToPixels(formsElement.ScoresLabelWidth), ViewGroup.LayoutParams.MatchParent);
            if (line == 1)
            {
                // The second row has no time label. A right margin as wide as the time column
                // keeps the away score under the home score.
                scoresParams.RightMargin = (int)context.ToPixels(formsElement.TimeLabelWidth);
            }
            line1.AddView(line1Scores, scoresParams);

            if (line == 0)
            {
                var line1Time = CreateTextView(context, GravityFlags.Right, formsElement.TimeFont, formsElement.TimeColor);
                // The time label exists only in the first row, so TimeId appears once per cell.
                line1Time.Id = TimeId;
                LinearLayout.LayoutParams timeParams = new LinearLayout.LayoutParams((int)context.ToPixels(formsElement.TimeLabelWidth), ViewGroup.LayoutParams.MatchParent);
                line1.AddView(line1Time, timeParams);
            }

			return line1;
		}          

		/// <summary>
		/// The horizontal gravity passed in is combined with vertical centering. Font padding is
		/// turned off so the text centers within the fixed row height.
		/// </summary>
		private TextView CreateTextView(Context context, GravityFlags horizontalGravity, Xamarin.Forms.Font font, Xamarin.Forms.Color textColor)
		{
			TextView label = new TextView(context);
			label.SetSingleLine(true);
			label.SetIncludeFontPadding(false);
			label.Gravity = horizontalGravity | GravityFlags.CenterVertical;
			label.SetTextColor(textColor.ToAndroid());
			label.Typeface = font.ToTypeface();
			label.SetTextSize(ComplexUnitType.Sp, font.ToScaledPixel());

			return label;
		}
			
		#endregion
	}
}
