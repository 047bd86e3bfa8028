/*
 * Renders a selection cell as a relative layout holding a single-line title and a thin separator
 * at the bottom. Child views are built only when Android passes no reusable view. Every bind
 * reapplies height, colours, font, text and alignment from the current item, so a recycled row
 * shows its new item. The children are found again by their ids, and the create and update steps
 * are virtual so subclasses can add views or change the styling.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Views;
using Android.Widget;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using Color=Android.Graphics.Color;
using RelativeLayout = Android.Widget.RelativeLayout;
using TextAlignment = Xamarin.Forms.TextAlignment;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorneRix.Framework.FormsSelectionCell), typeof(NorneRix.Framework.Droid.DroidSelectionCellRenderer))]
namespace NorneRix.Framework.Droid
{
	public class DroidSelectionCellRenderer : CellRenderer
	{
		/// <summary>
		/// Ids used to find the title and separator again inside a recycled cell.
		/// </summary>
		protected int TextViewId;
		protected int SeparatorId = 2;

		#region overrides
		protected override global::Android.Views.View GetCellCore(Cell item, global::Android.Views.View convertView, ViewGroup parent, global::Android.Content.Context context)
		{
			var formsElement = item as FormsSelectionCell;
			// A recycled view that is not a relative layout is treated as absent, and a new cell
			// is built.
			var view = convertView as RelativeLayout;
			if (view == null) { 
				view = new RelativeLayout(context);
				CreateCellContent(view, formsElement, context);
			}

			SetProperties(view, formsElement, context);
			return view;
		}
		#endregion

		#region cell functions
		protected virtual void CreateCellContent(RelativeLayout cell, FormsSelectionCell item, Android.Content.Context context)
		{
			var textView = new TextView(context) { Id = TextViewId };
			textView.SetIncludeFontPadding(false);
			textView.SetSingleLine(true);
			textView.Ellipsize = TextUtils.TruncateAt.End;
			textView.PaintFlags = FontHelper.Instance.GetFlagsForCustomFont(textView.PaintFlags);
			cell.AddView(textView);

			var separator = new FrameLayout(context) { Id = SeparatorId };
			cell.AddView(separator);
		}

		protected virtual void SetProperties(RelativeLayout cell, FormsSelectionCell item, Android.Content.Context context)
		{
			cell.SetBackgroundColor(item.BackgroundColor.ToAndroid());
			// The item height is in device-independent units and is converted to pixels; the width
			// fills the list.
			cell.LayoutParameters = new AbsListView.LayoutParams(ViewGroup.LayoutParams.MatchParent, (int)context.ToPixels(item.Height));

			var textView = cell.FindViewById<TextView>(TextViewId);
			if (textView != null) {
				UpdateTextViewProperties(textView, item, context);
			}
				
			var separator = cell.FindViewById<FrameLayout>(SeparatorId);
			if (separator != null) {
				UpdateSeparatorProperties(separator, item, context);
			}
		}

		protected virtual void UpdateTextViewProperties(TextView textView, FormsSelectionCell item, Android.Content.Context context)
		{
			textView.SetTextColor(item.TitleColor.ToAndroid());
			textView.SetTextSize(Android.Util.ComplexUnitType.Sp, item.TitleFont.ToScaledPixel());
			textView.Typeface = FontHelper.Instance.GetTypeface(item.TitleFont.FontFamily);
            textView.Text = item.Title;

			var layoutParams = new RelativeLayout.LayoutParams(
                                   ViewGroup.LayoutParams.WrapContent,
                                   ViewGroup.LayoutParams.WrapContent);
			// Only Center changes the horizontal placement; every other alignment, End included,
			// pins the title to the left edge.
			switch (item.TitleHorizontalAlignment) {
				default:
					layoutParams.AddRule(LayoutRules.AlignParentLeft);
					break;
				case TextAlignment.Center:
					layoutParams.AddRule(LayoutRules.CenterHorizontal);
					break;
			}

			// Vertically as well, only Center centres the title; all other values pin it to the
			// bottom.
			switch (item.TitleVerticalAlignment) {
				default:
					layoutParams.AddRule(LayoutRules.AlignParentBottom);
					break;
				case TextAlignment.Center:
					layoutParams.AddRule(LayoutRules.CenterVertical);
					break;
			}

            layoutParams.LeftMargin = (int)context.ToPixels(item.LeftMargin);
            layoutParams.RightMargin = (int)context.ToPixels(item.RightMargin);

			textView.LayoutParameters = layoutParams;
			// The top margin is applied as top padding inside the text view, not as a layout
			// margin.
			textView.SetPadding(0, (int)context.ToPixels(item.TopMargin), 0, 0);
		}

		protected virtual void UpdateSeparatorProperties(FrameLayout separator, FormsSelectionCell item, Android.Content.Context context)
		{
			separator.SetBackgroundColor(item.SeparatorColor.ToAndroid());
			// One device-independent unit high, pinned to the bottom and sharing the title's right
			// margin, so the line ends where the text area ends.
			var layoutParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, (int)context.ToPixels(1));
			layoutParams.AddRule(LayoutRules.AlignParentBottom);
			layoutParams.RightMargin = (int)context.ToPixels(item.RightMargin);
			separator.LayoutParameters = layoutParams;
		}
		#endregion
	}
}
