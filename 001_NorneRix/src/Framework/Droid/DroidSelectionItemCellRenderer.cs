/*
 * Extends the selection cell with a full-size background that shows the item's selected colour
 * while pressed and is transparent otherwise. It is added before the base content, so the title
 * and separator draw above it.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorneRix.Framework.FormsSelectionItemCell), typeof(NorneRix.Framework.Droid.DroidSelectionItemCellRenderer))]
namespace NorneRix.Framework.Droid
{
	public class DroidSelectionItemCellRenderer : DroidSelectionCellRenderer
	{
		protected int SelectedBackgroundId = 1;

		protected override void CreateCellContent(RelativeLayout cell, FormsSelectionCell item, global::Android.Content.Context context)
		{
			// The highlight colour is read here, when the cell is first built, and SetProperties
			// does not change it for a recycled cell.
			var formsElement = item as FormsSelectionItemCell;
			var selectedBackground = new FrameLayout(context);

			var transparentColor = new ColorDrawable();
			transparentColor.Color = Color.Transparent;

			var selectedColor = new ColorDrawable();
            selectedColor.Color = formsElement.SelectedColor.ToAndroid();

			StateListDrawable stateListDrawable = new StateListDrawable();
			// State list entries match in order: pressed gets the selected colour, and any
			// unpressed state gets transparency.
			stateListDrawable.AddState(new [] {global::Android.Resource.Attribute.StatePressed}, selectedColor);
			stateListDrawable.AddState(new [] {-global::Android.Resource.Attribute.StatePressed}, transparentColor);
            selectedBackground.SetBackgroundDrawable(stateListDrawable);

			var layoutParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
			layoutParams.RightMargin = (int)context.ToPixels(formsElement.RightMargin);
			cell.AddView(selectedBackground, layoutParams);

			base.CreateCellContent(cell, item, context);
		}
	}
}
