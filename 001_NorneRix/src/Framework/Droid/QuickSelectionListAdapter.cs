/*
 * Supplies an Android ExpandableListView with a quick-selection list built from a QuickSelections
 * object. Group 0 is a fixed header with no children, and each later group g shows data section
 * g-1 with that section's items as its child rows, so every data lookup subtracts one from the
 * group position. All views are built in code from the styles on App, and a recycled row view is
 * refilled by finding its text view by id 0. The alphabet members turn a letter into a list
 * position and give a pixel offset for an alphabet bar.
 */
using System;
using System.Collections.Generic;

using Android.Content;
using Android.Widget;
using Android.Views;
using Android.OS;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Runtime;

using Xamarin.Forms.Platform.Android;

using LayoutParams = Android.Views.ViewGroup.LayoutParams;

namespace NorneRix.Framework.Droid
{
	public class QuickSelectionListAdapter : BaseExpandableListAdapter
	{
		readonly Context context;
		QuickSelections data;

		public QuickSelectionListAdapter(Context context, QuickSelections data)
		{
			this.context = context;
			this.data = data;
		}

		/// <summary>
		/// Returns null because the view methods read rows and headers from the data by index, not
		/// from these objects.
		/// </summary>
		public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
		{
			return null;
		}

		/// <summary>
		/// Ids are the plain positions, and HasStableIds reports true for them.
		/// </summary>
		public override long GetChildId(int groupPosition, int childPosition)
		{
			return childPosition;
		}

		public override int GroupCount
		{
			get
			{
				// Adds one group for the header, so 3 sections give 4 groups.
				return data.SectionsCount + 1;
			}
		}

		public override int GetChildrenCount(int groupPosition)
		{
            // The header group has no children. Group 2, for example, shows the items of section
            // 1.
            return groupPosition == 0 ? 0 : data.GetItems(groupPosition - 1).Count;
		}

		public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
		{
			return groupPosition == 0 ? GetHeaderView() : GetSectionView(groupPosition - 1);
		}

		/// <summary>
		/// Only groups above 0 have children, so the section index passed on is never negative.
		/// </summary>
		public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
		{
			return GetRowView(convertView, groupPosition - 1, childPosition);
		}

		public override Java.Lang.Object GetGroup(int groupPosition)
		{
			return null;
		}

		public override long GetGroupId(int groupPosition)
		{
            return groupPosition;
		}

		public override bool IsChildSelectable(int groupPosition, int childPosition)
		{
            return true;
		}

		public override bool HasStableIds
		{
			get
			{
				return true;
			}
		}

        public IEnumerable<char> Alphabet
        {
            get
            {
                return data.Alphabet;
            }
        }

        /// <summary>
        /// Adds the header height and the first section height, converts the sum from dp to pixels,
        /// and subtracts the section font's ascent and descender measured at the section font size.
        /// For 40 + 30 dp at a density of 2, that is 140 px minus those two metrics.
        /// </summary>
        public int AlphabetBarOffset
        {
            get
            {
                var typeface = FontHelper.Instance.GetTypeface(App.QuickSelectionListStyle.SectionFont.FontFamily);

                float ascent, descent, descender;
                FontHelper.Instance.GetFontMetrics(typeface, App.QuickSelectionListStyle.SectionFont.ToScaledPixel(), out ascent, out descent, out descender);

                return (int)(context.ToPixels(App.QuickSelectionListStyle.HeaderHeight + App.QuickSelectionListStyle.FirstSectionHeight) - ascent - descender);
            }
        }

        /// <summary>
        /// Turns a tapped letter into a list position. The arrow key gives 0, and a letter not
        /// found in the data gives -1. Any other letter gets the data's index plus GroupCount plus
        /// the number of recent selections; with 3 sections, 2 recent selections and a data index
        /// of 5, that is 5 + 4 + 2 = 11.
        /// </summary>
        public int GetPositionForLetter(char letter)
        {
            if (letter == App.AlphabetBarStyle.ArrowKey)
            {
                return 0;
            }

            var index = data.PositionForLetter(letter);
            if (index == -1)
            {
                return -1;
            }

            index += GroupCount + data.RecentSelections.Count;
            return index;
        }

		/// <summary>
		/// A new header is built on every call with fixed text and is centered in a row of
		/// HeaderHeight.
		/// </summary>
		protected virtual View GetHeaderView()
		{
			var layout = new RelativeLayout(context);
			layout.LayoutParameters = new AbsListView.LayoutParams(LayoutParams.MatchParent, (int)context.ToPixels(App.QuickSelectionListStyle.HeaderHeight));

			var textView = new TextView(context);
			textView.SetIncludeFontPadding(false);
			textView.SetTextColor(App.QuickSelectionListStyle.HeaderTextColor.ToAndroid());
			textView.SetTextSize(Android.Util.ComplexUnitType.Sp, App.QuickSelectionListStyle.HeaderFont.ToScaledPixel());
            textView.Typeface = FontHelper.Instance.GetTypeface(App.QuickSelectionListStyle.HeaderFont.FontFamily);
            textView.Text = "Quick Selection";

			var lp = new RelativeLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
			lp.AddRule(LayoutRules.CenterInParent);
			layout.AddView(textView, lp);

			return layout;
		}

		/// <summary>
		/// index is the data section index, not the group position. Section 0 uses
		/// FirstSectionHeight and every later section uses SecondSectionHeight. The right margin
		/// equals the alphabet bar's width.
		/// </summary>
		protected virtual View GetSectionView(int index)
		{
            var height = (index == 0) ? (double)App.QuickSelectionListStyle.FirstSectionHeight : App.QuickSelectionListStyle.SecondSectionHeight;
			var layout = new RelativeLayout(context);
            layout.LayoutParameters = new AbsListView.LayoutParams(LayoutParams.MatchParent, (int)context.ToPixels(height));

			var textView = new TextView(context);
			textView.SetIncludeFontPadding(false);
			textView.SetTextColor(App.QuickSelectionListStyle.SectionTextColor.ToAndroid());
			textView.SetTextSize(Android.Util.ComplexUnitType.Sp, App.QuickSelectionListStyle.SectionFont.ToScaledPixel());
            textView.Typeface = FontHelper.Instance.GetTypeface(App.QuickSelectionListStyle.SectionFont.FontFamily);
            textView.Text = data.GetSectionTitle(index);

			var lp = new RelativeLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
			lp.AddRule(LayoutRules.AlignParentLeft);
			lp.AddRule(LayoutRules.AlignParentBottom);
			lp.LeftMargin = (int)context.ToPixels(App.QuickSelectionListStyle.LeftMargin);
            lp.RightMargin = (int)context.ToPixels(App.AlphabetBarStyle.Width);
			layout.AddView(textView, lp);

			return layout;
		}

		/// <summary>
		/// The text view is found by id 0, which CreateRowView assigns, so a recycled convertView
		/// has to be a row that CreateRowView built.
		/// </summary>
		protected virtual View GetRowView(View convertView, int sectionIndex, int index)
		{
            var layout = (convertView == null) ? CreateRowView() : convertView;
            var textView = layout.FindViewById<TextView>(0);
            textView.Text = data.GetItems(sectionIndex)[index].Text;

			return layout;
		}

        /// <summary>
        /// The right padding equal to the alphabet bar's width keeps row content out from under the
        /// bar. A full-size underlay carries a state list: translucent black (alpha 50 of 255)
        /// while pressed and transparent otherwise, where the negated attribute means not pressed.
        /// A 1 dp separator is pinned to the bottom of the row.
        /// </summary>
        protected virtual View CreateRowView()
        {
            var layout = new RelativeLayout(context);
            layout.SetPadding(0, 0, (int)context.ToPixels(App.AlphabetBarStyle.Width), 0);
            layout.LayoutParameters = new AbsListView.LayoutParams(LayoutParams.MatchParent, (int)context.ToPixels(App.QuickSelectionListStyle.RowHeight));

            var underlayView = new FrameLayout(context);
            var lp = new RelativeLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);
            layout.AddView(underlayView, lp);

            var transparentDrawable = new ColorDrawable();
            transparentDrawable.Color = Color.Transparent;
            var pressedDrawable = new ColorDrawable();
            pressedDrawable.Color = new Color(0, 0, 0, 50);

            var background = new StateListDrawable();
            background.AddState(new [] { Android.Resource.Attribute.StatePressed }, pressedDrawable);
            background.AddState(new [] { -Android.Resource.Attribute.StatePressed }, transparentDrawable);
            underlayView.SetBackgroundDrawable(background);

            var textView = new TextView(context);
            textView.Id = 0;
            textView.SetIncludeFontPadding(false);
            textView.SetTextColor(App.QuickSelectionListStyle.RowTextColor.ToAndroid());
            textView.SetTextSize(Android.Util.ComplexUnitType.Sp, App.QuickSelectionListStyle.RowFont.ToScaledPixel());
            textView.Typeface = FontHelper.Instance.GetTypeface(App.QuickSelectionListStyle.RowFont.FontFamily);

            lp = new RelativeLayout.LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
            lp.AddRule(LayoutRules.AlignParentLeft);
            lp.AddRule(LayoutRules.CenterVertical);
            lp.LeftMargin = (int)context.ToPixels(App.QuickSelectionListStyle.LeftMargin);
            layout.AddView(textView, lp);

            var separatorView = new FrameLayout(context);
            separatorView.SetBackgroundColor(App.QuickSelectionListStyle.SeparatorColor.ToAndroid());
            lp = new RelativeLayout.LayoutParams(LayoutParams.MatchParent, (int)context.ToPixels(1));
            lp.AddRule(LayoutRules.AlignParentBottom);
            layout.AddView(separatorView, lp);

            return layout;
        }
	}
}
