/*
 * Renders a suggestion cell as a relative layout with a padded title frame and a background image
 * view stretched to the frame's edges. The view tree, fonts, colours and sizes are built only when
 * there is no reusable view, and each bind refreshes only the title text. Sizes from the element
 * are in device-independent units and are converted to pixels. The cell's content margins, the
 * background image insets and the text margins nest, so the title's minimum height plus all three
 * adds up to the element's minimum height.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using Color=Android.Graphics.Color;
using RelativeLayout = Android.Widget.RelativeLayout;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorneRix.Framework.FormsSuggestCell), typeof(NorneRix.Framework.Droid.DroidSuggestCellRenderer))]
namespace NorneRix.Framework.Droid
{
	public class DroidSuggestCellRenderer : CellRenderer
	{
		/// <summary>
		/// Ids let the bind step find the title and let the background's layout rules refer to the
		/// title frame.
		/// </summary>
		int TitleId = 1;
		int TitleLayoutId = 2;

		protected override global::Android.Views.View GetCellCore(Cell item, global::Android.Views.View convertView, global::Android.Views.ViewGroup parent, global::Android.Content.Context context)
		{
			var formsElement = item as FormsSuggestCell;
			// A recycled view is reused as it is, so styling from the item it was built for stays
			// on it.
			var result = convertView ?? CreateCell(context, formsElement);

			if (result == null)
				return null;

			var text = result.FindViewById<TextView>(TitleId);
			if (text != null)
				text.Text = formsElement.Text;

			return result;
		}

		global::Android.Views.View CreateCell(global::Android.Content.Context context, FormsSuggestCell formsElement)
		{
			var view = new RelativeLayout(context);
			view.LayoutParameters = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
			SetPaddings(view, formsElement.ContentMargins, context);

			AddBackground(view, context, formsElement);
			AddTitle(view, context, formsElement);

			return view;
		}
        
		void AddBackground(RelativeLayout cell, Android.Content.Context context, FormsSuggestCell formsElement)
		{
			var background = new Android.Widget.ImageView(context);

			Drawable backgroundImageDrawable;
			// When no drawable comes from the image source, the view gets no background and shows
			// only the pressed overlay set below.
			if (RendererHelper.TryGetDrawable(context, formsElement.BackgroundImageSource, out backgroundImageDrawable))
			{
				background.SetBackgroundDrawable(backgroundImageDrawable);
			}

			var transparentColor = new ColorDrawable();
			transparentColor.Color = Color.Transparent;

			var selectedColor = new ColorDrawable();
			selectedColor.Color = formsElement.SelectedColor.ToAndroid();

			StateListDrawable stateListDrawable = new StateListDrawable();
			stateListDrawable.AddState(new [] {global::Android.Resource.Attribute.StatePressed}, selectedColor);
			stateListDrawable.AddState(new [] {-global::Android.Resource.Attribute.StatePressed}, transparentColor);
			// The pressed overlay is the image view's content, so it is drawn over the background
			// image.
			background.SetImageDrawable(stateListDrawable);

			var imageLayoutParams = GetContainerFrameLayoutParams();
			cell.AddView(background, imageLayoutParams);
		}

		void AddTitle(RelativeLayout cell, Android.Content.Context context, FormsSuggestCell formsElement)
		{
			var textView = new TextView(context) { Id = TitleId };
			textView.Gravity = GravityFlags.Left | GravityFlags.Center;
			textView.Typeface = formsElement.Font.ToTypeface();
			textView.SetTextSize(Android.Util.ComplexUnitType.Sp, formsElement.Font.ToScaledPixel());
			// Pressed text uses the highlighted colour; any other state uses the normal text
			// colour.
			var states = new[] {
				new[] {global::Android.Resource.Attribute.StatePressed}, // pressed
				new[] {-global::Android.Resource.Attribute.StatePressed}
			};
			var colors = new[] {
				(int)formsElement.HighlightedTextColor.ToAndroid(),
				(int)formsElement.TextColor.ToAndroid()
			};
			var colorStates = new ColorStateList(states, colors);
			textView.SetTextColor(colorStates);

			// Takes every vertical margin out of the minimum height: 60 minus content margins 5 +
			// 5, insets 2 + 2 and text margins 4 + 4 leaves 38 for the text.
			double height = formsElement.MinimumHeight 
				- (formsElement.ContentMargins.Top + formsElement.ContentMargins.Bottom
					+ formsElement.BackgroundImageInsets.Top + formsElement.BackgroundImageInsets.Bottom
					+ formsElement.TextMargins.Top + formsElement.TextMargins.Bottom);
			textView.SetMinimumHeight((int)context.ToPixels(height));

			// Each side of padding combines the background image inset and the text margin.
			var padding = new Thickness(
				formsElement.BackgroundImageInsets.Left + formsElement.TextMargins.Left,
				formsElement.BackgroundImageInsets.Top + formsElement.TextMargins.Top,
				formsElement.BackgroundImageInsets.Right + formsElement.TextMargins.Right,
				formsElement.BackgroundImageInsets.Bottom + formsElement.TextMargins.Bottom);
			var titleLayout = new FrameLayout(context);
			titleLayout.Id = TitleLayoutId;
			// This padding plus the cell's content-margin padding restores the subtracted height:
			// 38 + 12 + 10 = 60 in the example.
			SetPaddings(titleLayout, padding, context);

			var titleLayoutParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
			var textParams = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
			titleLayout.AddView(textView, textParams);
			cell.AddView(titleLayout, titleLayoutParams);
		}

		RelativeLayout.LayoutParams GetContainerFrameLayoutParams()
		{
			var layoutParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
			// Aligning all four edges to the title frame makes the background cover the frame
			// including its padding. The rules resolve by id, so the frame can be added after the
			// background.
			layoutParams.AddRule(LayoutRules.AlignBottom, TitleLayoutId);
			layoutParams.AddRule(LayoutRules.AlignLeft, TitleLayoutId);
			layoutParams.AddRule(LayoutRules.AlignTop, TitleLayoutId);
			layoutParams.AddRule(LayoutRules.AlignRight, TitleLayoutId);
			return layoutParams;
		}

		/// <summary>
		/// Converts each side of a thickness from device-independent units to pixels and applies it
		/// as padding.
		/// </summary>
		void SetPaddings(ViewGroup view, Thickness margins, Android.Content.Context context)
		{
			view.SetPadding((int)context.ToPixels(margins.Left), (int)context.ToPixels(margins.Top),
				(int)context.ToPixels(margins.Right), (int)context.ToPixels(margins.Bottom));
		}
	}
}
