/*
 * Shows a full-size ListView with a vertical alphabet bar over its right edge. The bar sits inside
 * a ScrollView that ignores touches, so only code can move it. Each list scroll calls
 * UpdateAlphabetBarPosition, which asks the adapter for an offset, clamps it to between 0 and the
 * adapter's bar offset, and scrolls the bar container by that amount. Tapping a letter asks the
 * adapter for a list position and jumps the list there. Setting AlphabetBarAdapter loads the
 * letters and recomputes both padding and position, and layout changes recompute the padding.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Android.Widget;
using Android.Content;
using Android.Views;
using Android.Graphics.Drawables;
using Android.Graphics;

using Xamarin.Forms.Platform.Android;

using AlphabetBarScrollView = Android.Widget.ScrollView;

namespace NorneRix.Framework.Droid
{
	/// <summary>
	/// Quick selection list view.
	/// </summary>
	public class DroidQuickSelectionListView : RelativeLayout
	{
		private ListView listView;
		private DroidAlphabetBar alphabetBar;
		/// <summary>
		/// Holds the alphabet bar as its only child and is moved only by ScrollTo in
		/// UpdateAlphabetBarPosition.
		/// </summary>
		private FixedScrollView alphabetBarScrollView;

		/// <summary>
		/// Copied from the adapter when it is set, then used both as the bar's top padding and as
		/// the upper limit of its scroll position.
		/// </summary>
		private int alphabetBarOffset;
		private IAlphabetBarAdapter alphabetBarAdapter;

		public DroidQuickSelectionListView(Context context) : base(context)
		{
			SetBackgroundColor(NorneRix.App.QuickSelectionListStyle.BackgroundColor.ToAndroid());

			listView = new ListView(context);
            listView.Divider = null;
            listView.DividerHeight = 0;

			var layoutParams = new RelativeLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);
			listView.Selector = new ColorDrawable{ Color = Android.Graphics.Color.Transparent };
			listView.Scroll += HandleListViewScrolled;
			listView.ItemClick += HandleListViewItemClicked;
			AddView(listView, layoutParams);

			alphabetBarScrollView = new FixedScrollView(context);
			alphabetBarScrollView.VerticalScrollBarEnabled = false;
			alphabetBarScrollView.HorizontalScrollBarEnabled = false;
			layoutParams = new RelativeLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.MatchParent);
			layoutParams.AddRule(LayoutRules.AlignParentRight);
			layoutParams.AddRule(LayoutRules.AlignParentTop);
			AddView(alphabetBarScrollView, layoutParams);

			alphabetBar = new DroidAlphabetBar(context);
			alphabetBar.LetterChoiced += HandleLetterChoiced;
			alphabetBarScrollView.AddView(alphabetBar);
		}

		/// <summary>
		/// Occurs after the list view item has been clicked.
		/// </summary>
		public event EventHandler<AdapterView.ItemClickEventArgs> ItemClicked;

		public IAlphabetBarAdapter AlphabetBarAdapter {
			get {
				return alphabetBarAdapter;
			}
			// The value must not be null, because its offset and alphabet are read at once.
			set {
				alphabetBarAdapter = value;

				alphabetBarOffset = alphabetBarAdapter.AlphabetBarOffset;
				alphabetBar.SetAlpahbet(alphabetBarAdapter.Alphabet);

				// Padding goes first because it sets the bar's height, which decides how far the
				// container can scroll to the new position.
				UpdateAlphabetBarPaddings();
				UpdateAlphabetBarPosition();
			}
		}

		public IListAdapter ListAdapter {
			get {
				return listView.Adapter;
			}
			set {
				listView.Adapter = value;
			}
		}

		protected override void OnLayout(bool changed, int l, int t, int r, int b)
		{
			base.OnLayout(changed, l, t, r, b);

			// Only changed bounds matter, since the padding depends on Height.
			if(changed) {
				UpdateAlphabetBarPaddings();
			}
		}

		private void HandleListViewScrolled(object sender, AbsListView.ScrollEventArgs e)
		{
			UpdateAlphabetBarPosition();
		}

		private void HandleListViewItemClicked(object sender, AdapterView.ItemClickEventArgs e)
		{
			if(ItemClicked != null) {
				ItemClicked(this, e);
			} 
		}

		private void UpdateAlphabetBarPosition()
		{
			if(AlphabetBarAdapter == null) {
				return;
			}
			var offsetToStop = AlphabetBarAdapter.GetListViewOffset(listView, alphabetBarOffset);
			// Example with alphabetBarOffset 100: an adapter result of 150 gives 100, -20 gives 0
			// and 40 gives 40. The bar moves with the list for its first 100 pixels and then
			// stops.
			int barTargetPosition = Math.Min(Math.Max(offsetToStop, 0), alphabetBarOffset);
			alphabetBarScrollView.ScrollTo(0, barTargetPosition);
		}

		private void UpdateAlphabetBarPaddings()
		{
			// Measuring with unspecified specs gives the bar's natural height, including the
			// padding from any earlier call; that padding is subtracted next.
			alphabetBar.Measure(MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified), MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
			int paddingTop = alphabetBarOffset;
			// Example: Height 800, offset 100 and letter content 500 tall give max(0, 800-100-500)
			// = 200. Adding the offset below makes the bottom padding 300.
			int paddingBottom = Math.Max(0, Height - alphabetBarOffset - (alphabetBar.MeasuredHeight - alphabetBar.PaddingTop - alphabetBar.PaddingBottom));
			// The total height becomes 100 + 500 + 300 = Height + offset, so the container can
			// scroll exactly offset pixels.
			alphabetBar.SetPadding(0, paddingTop, 0, paddingBottom + alphabetBarOffset);
		}

		private void HandleLetterChoiced (object sender, AlphabetBarEventArgs args)
		{
			var position = alphabetBarAdapter.GetPositionForLetter(args.Letter);
			// A negative position means the adapter has no entry for the letter, and the list is
			// left where it is.
			if(position >= 0) {
				listView.SetSelection(position);
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Handlers are detached before the references are dropped, so views that outlive this
			// one no longer call into it.
			if(disposing) {
				if(listView != null) {
					listView.Scroll -= HandleListViewScrolled;
					listView.ItemClick -= HandleListViewItemClicked;
				}
				if(alphabetBar != null) {
					alphabetBar.LetterChoiced -= HandleLetterChoiced;
				}
				RemoveAllViews();
				listView = null;
				alphabetBar = null;
				alphabetBarAdapter = null;
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// GetPositionForLetter returns a list index, or a negative value for none.
		/// GetListViewOffset gets the list and the bar offset, and its result is clamped by the
		/// caller.
		/// </summary>
		public interface IAlphabetBarAdapter
		{
			IEnumerable<char> Alphabet { get; }
			int AlphabetBarOffset { get; }
			int GetPositionForLetter(char letter);
			int GetListViewOffset(ListView listView, int offsetToStopped);
		}

		/// <summary>
		/// Returning false from both touch methods means drags never scroll the container, while
		/// touches still reach the alphabet bar inside it.
		/// </summary>
		private class FixedScrollView : AlphabetBarScrollView
		{
			public FixedScrollView(Context context) : base(context){}
			public override bool OnInterceptTouchEvent (MotionEvent ev)
			{
				return false;
			}
			public override bool OnTouchEvent (MotionEvent e)
			{
				return false;
			}
		}
	}
}
