/*
 * Shows a row of text tabs in a HorizontalScrollView that ignores drags and is scrolled only
 * through UpdateContentOffset. SetTabs creates one TextView per string, tagged with its index.
 * LayoutTabs then sizes every tab to the same width by hand, adding margins at both ends if the
 * current tab should sit centred. SelectItem switches the typeface and text size between the
 * selected and normal styles. ApplyAlpha fades each tab by its distance from the scroll position,
 * and a tab click raises ItemClicked with the tab's index while the bar is enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;
using Android.Views;
using Android.Runtime;
using Android.Views.InputMethods;
using Android.Util;
using Android.Content.Res;

using AlphabetBarScrollView = Android.Widget.ScrollView;

namespace NorneRix.Framework.Droid
{

	public class DroidTabBar : HorizontalScrollView
	{
		public class ClickedEventArgs : EventArgs
		{
			public ClickedEventArgs() : base(){}
			public int ClickedItemIndex {
				get;
				set;
			}
		}
			
		private LinearLayout layout;
		/// <summary>
		/// -1 means no tab is selected, and ClearTabs resets it to that value.
		/// </summary>
		private int selectedItemIndex = -1;
	
		public DroidTabBar (Context context) : base(context)
		{
			HorizontalScrollBarEnabled = false;
			layout = new LinearLayout(Context);
			layout.Orientation = Orientation.Horizontal;
			AddView(layout);
		}
			
		public Color ItemTextColor {
			get;
			set;
		}
		public Android.Graphics.Typeface ItemTypeface {
			get;
			set;
		}
		public float ItemTextSize {
			get;
			set;
		}
		public Android.Graphics.Typeface SelectedItemTypeface {
			get;
			set;
		}
		public float SelectedItemTextSize {
			get;
			set;
		}
		public int MaxDisplayedItemsCount {
			get;
			set;
		}
		public int ItemMinWidth {
			get;
			set;
		}
		public bool CurrentTabIsCentered{
			get;
			set;
		}
		public float TabsDeltaAlpha {
			get;
			set;
		}
		public event EventHandler<ClickedEventArgs> ItemClicked;

		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if(layout != null){
					ClearTabs();
					RemoveAllViews();
					layout = null;
				}
			}
			base.Dispose(disposing);
		}
			
		/// <summary>
		/// Returning false stops the scroll view from handling drags, but the tabs still receive
		/// their clicks.
		/// </summary>
		public override bool OnTouchEvent (MotionEvent e)
		{
			return false;
		}
			
		protected override void OnLayout (bool changed, int left, int top, int right, int bottom)
		{
			base.OnLayout (changed, left, top, right, bottom);
			// Tabs are measured and placed by hand after every layout pass, replacing the
			// LinearLayout's own placement.
			LayoutTabs();
		}
			
		public void SetTabs(List<string> items)
		{
			// The style properties are read only here, so changing them later does not restyle
			// existing tabs. The selection is also reset.
			ClearTabs();
			for (int i = 0; i < items.Count; i++) {
				var item = items [i];
				var text = new TextView(Context);
				text.Tag = i;
				text.Text = item;
				text.Gravity = GravityFlags.Center;
				text.SetSingleLine(true);
				text.SetTextColor (ItemTextColor);
				text.Typeface = ItemTypeface;
				text.SetTextSize (Android.Util.ComplexUnitType.Sp, ItemTextSize);
				text.Click += HandleItemClicked;
				layout.AddView (text);
			}
			LayoutTabs ();
		}
			
		public void ClearTabs()
		{
			for (int i = 0; i < layout.ChildCount; i++) {
				layout.GetChildAt (i).Click -= HandleItemClicked;
			}	
			layout.RemoveAllViews ();
			selectedItemIndex = -1;
		}
			
		public void SelectItem(int index)
		{
			// The previous tab goes back to the normal style first. An index out of range leaves
			// no tab selected.
			if(selectedItemIndex >= 0 && selectedItemIndex <= layout.ChildCount -1) {
				var unselected = layout.GetChildAt (selectedItemIndex) as TextView;
				unselected.Typeface = ItemTypeface;
				unselected.SetTextSize (Android.Util.ComplexUnitType.Sp, ItemTextSize);
			}
			selectedItemIndex = -1;
			if(index >= 0 && index <= layout.ChildCount -1) {
				selectedItemIndex = index;
				var selected = layout.GetChildAt (selectedItemIndex) as TextView;
				selected.Typeface = SelectedItemTypeface;
				selected.SetTextSize (Android.Util.ComplexUnitType.Sp, SelectedItemTextSize);
			}
		}
			
		public void UpdateContentOffset(float pageOffset)
		{
			var containerDiff = layout.Width - Width;
			var containerWidth = (layout.ChildCount - 1) * Width;
			// pageOffset is taken in units of one bar width per page. Example: Width 400 and 5
			// tabs of 100 give containerDiff 100 and containerWidth 1600, so pageOffset 800
			// scrolls to 50 and 1600 scrolls to the end at 100. The scroll is 0 when the tabs fit
			// or there is only one tab.
			ScrollX = containerDiff > 0 && containerWidth > 0 ? (int)(pageOffset * containerDiff / containerWidth) : 0;
			ApplyAlpha ();
		}
			
		private void HandleItemClicked (object sender, EventArgs args)
		{
			var tab = sender as TextView;
			if (ItemClicked != null && tab.Tag != null && Enabled) {
				ItemClicked (this, new ClickedEventArgs { ClickedItemIndex = (int)tab.Tag });
			}
		}
			
		private void LayoutTabs()
		{
			if (layout.ChildCount == 0) {
				return;
			}
			// A setting of 0 or less falls back to the tab count, and the result is at least 1.
			// Example: Width 1000, a maximum of 5, ItemMinWidth 300 and 8 tabs give min(5, 3) = 3
			// tabs shown, each 333 wide.
			var tabsToDisplay = Math.Max(1, Math.Min(MaxDisplayedItemsCount > 0 ? MaxDisplayedItemsCount : layout.ChildCount, 
				ItemMinWidth > 0 ? Width / ItemMinWidth : layout.ChildCount));
			var tabWidth = Width / tabsToDisplay;
			// Centring adds half of the leftover width at each end, so the first and last tabs can
			// also scroll to the middle.
			var contentOffset = CurrentTabIsCentered ? (Width - tabWidth) / 2 : 0;
			var layoutWidth = tabWidth * layout.ChildCount + 2 * contentOffset;
			layout.Measure(MeasureSpec.MakeMeasureSpec(layoutWidth, MeasureSpecMode.Exactly), MeasureSpec.MakeMeasureSpec(Height, MeasureSpecMode.Exactly));
			layout.Layout(0, 0, layoutWidth, Height);
			for (int i = 0; i < layout.ChildCount; i++) {
				var view = layout.GetChildAt(i);
				view.Measure(MeasureSpec.MakeMeasureSpec(tabWidth, MeasureSpecMode.Exactly), MeasureSpec.MakeMeasureSpec(Height, MeasureSpecMode.Exactly));
				view.Layout(contentOffset, 0, contentOffset + tabWidth, Height);
				contentOffset += tabWidth;
			}
			ApplyAlpha ();
		}

		private void ApplyAlpha()
		{
			// A zero delta turns fading off and leaves each tab's alpha as it was.
			if (TabsDeltaAlpha == 0) {
				return;
			}
			var zero = 0;
			for (int i = 0; i < layout.ChildCount; i++) {
				var view = layout.GetChildAt(i);
				if(i == 0) {
					zero = view.Left;
				}
				var offset = ScrollX + zero;
				// The reference point is the first tab's left edge plus ScrollX. Example: tab
				// width 200 and delta 0.5 give a tab 200 pixels away an alpha of 1 - 200/400 =
				// 0.5, and the tab at the reference point gets 1.
				var alpha = 1 - Math.Abs(offset - view.Left) / (view.Width / TabsDeltaAlpha);
				view.Alpha = alpha;
			}
		}
	}
}
