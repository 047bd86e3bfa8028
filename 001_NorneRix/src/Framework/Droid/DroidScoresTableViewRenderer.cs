/*
 * Shows a FormsScoresTableView as a scoreboard: team names pinned to the left, totals pinned to
 * the right, and a horizontally scrolling grid of period columns between them. Two mask images
 * flank the scroll view and are shown only when more content lies in that direction.
 * OnElementChanged clears any earlier views, builds a RelativeLayout, creates the child views and
 * fills them through the Update methods. OnElementPropertyChanged also calls these Update methods
 * when a single property changes. OnLayout sizes the layout to the renderer. Each layout pass and
 * scroll event rechecks mask visibility. Clear detaches the scroll handler and nulls every view
 * field, and the Update methods check those fields before use.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using NorneRix.Framework.Controls;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms;
using NorneRix.Framework;
using NorneRix.Framework.Droid;
using NorneRix.App.Droid;
using RelativeLayout = Android.Widget.RelativeLayout;

[assembly: ExportRenderer(typeof(FormsScoresTableView), typeof(DroidScoresTableViewRenderer))]

namespace NorneRix.Framework.Droid
{
	public class DroidScoresTableViewRenderer : VisualElementRenderer<FormsScoresTableView>
	{
		/// <summary>
		/// These ids anchor the RelativeLayout rules. The left mask sits right of the names
		/// container, the right mask sits left of the totals container, and the scroll view sits
		/// between the two masks.
		/// </summary>
		private const int NameLabelsContainerId = 1;
		private const int TotalLabelsContainerId = 2;
		private const int LeftMaskImageId = 3;
		private const int RightMaskImageId = 4;

		/// <summary>
		/// The view fields are set in OnElementChanged and set back to null by Clear. While they
		/// are null, the Update methods return without doing anything.
		/// </summary>
		private RelativeLayout mainLayout;
		private ImageView leftMaskImageView;
		private ImageView rightMaskImageView;
		private DroidHorizontalScrollView periodsScrollView;
		private TextView awayTeamNameTextView;
		private TextView homeTeamNameTextView;
		private TextView totalTiteTextView;
		private TextView totalAwayValueTextView;
		private TextView totalHomeValueTextView;

		#region Constructors

		public DroidScoresTableViewRenderer()
		{
		}

		#endregion

		#region VisualElementRenderer overrides

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Clear();
			}

			base.Dispose(disposing);
		}

		protected override void OnElementChanged(ElementChangedEventArgs<FormsScoresTableView> e)
		{
			base.OnElementChanged(e);

			// When the element is swapped, the old views are removed first. Otherwise a second
			// layout would be added alongside the first.
			if (e.OldElement != null)
			{
				Clear();
			}

			if (e.NewElement != null)
			{
				mainLayout = new RelativeLayout(this.Context);
				Drawable backgroundDrawable = null;
				// The background is applied only when the image source resolves to a drawable.
				if (RendererHelper.TryGetDrawable(Context, Element.BackgroundImageSource, out backgroundDrawable))
				{
					mainLayout.SetBackgroundDrawable(backgroundDrawable);
				}
				this.AddView(mainLayout);

				CreateNameLabels();
				CreateTotalLabels();
				CreateMaskImages();
				CreateScrollView();

				// The Update calls follow the Create calls because each Update returns early while
				// its view is still null.
				UpdateAwayTeamName();
				UpdateHomeTeamName();
				UpdateTotalTitle();
				UpdateTotalAwayValue();
				UpdateTotalHomeValue();
				UpdatePeriods();
			}
		}

		protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);

			if (e.PropertyName == FormsScoresTableView.AwayTeamNameProperty.PropertyName)
			{
				UpdateAwayTeamName();
			}
			else if (e.PropertyName == FormsScoresTableView.HomeTeamNameProperty.PropertyName)
			{
				UpdateHomeTeamName();
			}
			else if (e.PropertyName == FormsScoresTableView.TotalTitleProperty.PropertyName)
			{
				UpdateTotalTitle();
			}
			else if (e.PropertyName == FormsScoresTableView.TotalAwayValueProperty.PropertyName)
			{
				UpdateTotalAwayValue();
			}
			else if (e.PropertyName == FormsScoresTableView.TotalHomeValueProperty.PropertyName)
			{
				UpdateTotalHomeValue();
			}
			else if (e.PropertyName == FormsScoresTableView.PeriodsProperty.PropertyName)
			{
				UpdatePeriods();
			}
		}

		/// <summary>
		/// The renderer places its single child itself. The main layout is measured at exactly the
		/// renderer's size and laid out at 0,0. Mask visibility is checked afterwards, once the
		/// scroll view and grid widths are known.
		/// </summary>
		protected override void OnLayout(bool changed, int l, int t, int r, int b)
		{
			base.OnLayout(changed, l, t, r, b);

			if (mainLayout != null)
			{
				mainLayout.Measure(MeasureSpec.MakeMeasureSpec(this.Width, MeasureSpecMode.Exactly), 
					MeasureSpec.MakeMeasureSpec(this.Height, MeasureSpecMode.Exactly));
				mainLayout.Layout(0, 0, this.Width, this.Height);
			}

			UpdatePeriodsScrollViewMasksVisibility();
		}

		#endregion

		#region Private members

		/// <summary>
		/// The top padding equals TitleRowHeight, so the away and home names line up with grid rows
		/// 1 and 2 and with the total values, below the title row.
		/// </summary>
		private void CreateNameLabels()
		{
			LinearLayout nameLabelsContainer = new LinearLayout(Context);
			nameLabelsContainer.Id = NameLabelsContainerId;
			nameLabelsContainer.Orientation = Orientation.Vertical;
			nameLabelsContainer.SetPadding((int)Context.ToPixels(Element.NameLabelLeftMargin),
                (int)Context.ToPixels(Element.TitleRowHeight),
				(int)Context.ToPixels(Element.NameLabelRightMargin), 0);

			nameLabelsContainer.AddView(awayTeamNameTextView = GetTextView(Element.RowHeight, Element.NameFont, GravityFlags.Left));
			nameLabelsContainer.AddView(homeTeamNameTextView = GetTextView(Element.RowHeight, Element.NameFont, GravityFlags.Left));

			RelativeLayout.LayoutParams lp = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.MatchParent);
			lp.AddRule(LayoutRules.AlignParentLeft);
			mainLayout.AddView(nameLabelsContainer, lp);
		}

		/// <summary>
		/// The container holds three rows: a TitleRowHeight title, then the away value and the home
		/// value at RowHeight each. They match the three grid rows.
		/// </summary>
		private void CreateTotalLabels()
		{
			LinearLayout totalLabelsContainer = new LinearLayout(Context);
			totalLabelsContainer.Id = TotalLabelsContainerId;
			totalLabelsContainer.Orientation = Orientation.Vertical;
			totalLabelsContainer.SetPadding((int)Context.ToPixels(Element.TotalLabelLeftMargin),
				0,
				(int)Context.ToPixels(Element.TotalLabelRightMargin), 0);
			totalLabelsContainer.SetHorizontalGravity(GravityFlags.CenterHorizontal);

			totalLabelsContainer.AddView(totalTiteTextView = GetTextView(Element.TitleRowHeight, Element.TotalTitleFont, GravityFlags.CenterHorizontal));
			totalLabelsContainer.AddView(totalAwayValueTextView = GetTextView(Element.RowHeight, Element.TotalValueFont, GravityFlags.CenterHorizontal));
			totalLabelsContainer.AddView(totalHomeValueTextView = GetTextView(Element.RowHeight, Element.TotalValueFont, GravityFlags.CenterHorizontal));

			RelativeLayout.LayoutParams lp = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.MatchParent);
			lp.AddRule(LayoutRules.AlignParentRight);
			mainLayout.AddView(totalLabelsContainer, lp);
		}

		/// <summary>
		/// Each mask is MaskImageWidth wide and full height. One is placed right after the names
		/// and the other just before the totals.
		/// </summary>
		private void CreateMaskImages()
		{
			leftMaskImageView = GetMaskImageView(Element.LeftMaskImageSource);
			leftMaskImageView.Id = LeftMaskImageId;
			RelativeLayout.LayoutParams lp = new RelativeLayout.LayoutParams((int)Context.ToPixels(Element.MaskImageWidth), ViewGroup.LayoutParams.MatchParent);
			lp.AddRule(LayoutRules.RightOf, NameLabelsContainerId);
			mainLayout.AddView(leftMaskImageView, lp);

			rightMaskImageView = GetMaskImageView(Element.RightMaskImageSource);
			rightMaskImageView.Id = RightMaskImageId;
			lp = new RelativeLayout.LayoutParams((int)Context.ToPixels(Element.MaskImageWidth), ViewGroup.LayoutParams.MatchParent);
			lp.AddRule(LayoutRules.LeftOf, TotalLabelsContainerId);
			mainLayout.AddView(rightMaskImageView, lp);
		}

		/// <summary>
		/// The scroll view's only child is a GridLayout with 3 rows and 0 columns.
		/// CreatePeriodCells adds the columns later. UpdatePeriods and
		/// UpdatePeriodsScrollViewMasksVisibility both rely on GetChildAt(0) being this grid.
		/// </summary>
		private void CreateScrollView()
		{
            periodsScrollView = new DroidHorizontalScrollView(base.Context);
			periodsScrollView.Scrolled += HandleScrollViewScrolled;
			RelativeLayout.LayoutParams lp = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
			lp.AddRule(LayoutRules.RightOf, LeftMaskImageId);
			lp.AddRule(LayoutRules.LeftOf, RightMaskImageId);

            GridLayout theGrid = new GridLayout(base.Context);
            theGrid.RowCount = 3;
            theGrid.ColumnCount = 0;

			theGrid.SetPadding((int)Context.ToPixels(Element.TableContentLeftMargin),
				0,
				(int)Context.ToPixels(Element.TableContentRightMargin), 0);
			periodsScrollView.AddView(theGrid);

			mainLayout.AddView(periodsScrollView, lp);
		}

		/// <summary>
		/// The fixed height is converted to pixels. The layout params are LinearLayout params
		/// because these views go into the LinearLayout containers.
		/// </summary>
		private TextView GetTextView(double height, Font font, GravityFlags alignment) 
		{
			TextView textView = new TextView (this.Context);
			textView.SetIncludeFontPadding (false);
			textView.SetTextColor (Element.TextColor.ToAndroid ());
			textView.Typeface = font.ToTypeface ();
			textView.SetTextSize (Android.Util.ComplexUnitType.Sp, font.ToScaledPixel ());
			textView.Gravity = GravityFlags.CenterVertical | alignment;
			textView.SetSingleLine(true);
			textView.LayoutParameters = new LinearLayout.LayoutParams (ViewGroup.LayoutParams.WrapContent, 
				(int)Context.ToPixels(height));

			return textView;
		}

		/// <summary>
		/// If the source cannot be resolved, the mask is an empty ImageView that still takes up
		/// MaskImageWidth.
		/// </summary>
		private ImageView GetMaskImageView(string imageSource)
		{
			ImageView maskImageView = new ImageView(Context);
			Drawable maskDrawable = null;

			if (RendererHelper.TryGetDrawable(Context, imageSource, out maskDrawable))
			{
				maskImageView.SetImageDrawable(maskDrawable);
			}

			return maskImageView;
		}

		private void UpdateAwayTeamName()
		{
			if (awayTeamNameTextView == null)
			{
				return;
			}

			// Null is shown as an empty string; every other value is shown unchanged. The other
			// Update methods below follow the same rule.
			awayTeamNameTextView.Text = !string.IsNullOrEmpty(Element.AwayTeamName) ? Element.AwayTeamName : string.Empty;
		}

		private void UpdateHomeTeamName()
		{
			if (homeTeamNameTextView == null)
			{
				return;
			}

			homeTeamNameTextView.Text = !string.IsNullOrEmpty(Element.HomeTeamName) ? Element.HomeTeamName : string.Empty;
		}

		private void UpdateTotalTitle()
		{
			if (totalTiteTextView == null)
			{
				return;
			}

			totalTiteTextView.Text = !string.IsNullOrEmpty(Element.TotalTitle) ? Element.TotalTitle : string.Empty;
		}

		private void UpdateTotalAwayValue()
		{
			if (totalAwayValueTextView == null)
			{
				return;
			}

			totalAwayValueTextView.Text = !string.IsNullOrEmpty(Element.TotalAwayValue) ? Element.TotalAwayValue : string.Empty;
		}

		private void UpdateTotalHomeValue()
		{
			if (totalHomeValueTextView == null)
			{
				return;
			}

			totalHomeValueTextView.Text = !string.IsNullOrEmpty(Element.TotalHomeValue) ? Element.TotalHomeValue : string.Empty;
		}

		/// <summary>
		/// The grid is first resized to the period count. Each cell then reads the period at its
		/// Column and picks Item1, Item2 or Item3 by its Row. Row 0 is the title, row 1 sits beside
		/// the away name and row 2 beside the home name. Example: with 2 periods, the cell at row
		/// 2, column 1 shows Periods[1].Item3.
		/// </summary>
		private void UpdatePeriods()
		{
			if (periodsScrollView == null || Element.Periods == null)
			{
				return;
			}

			GridLayout theGrid = (GridLayout) (periodsScrollView.GetChildAt (0));
            CreatePeriodCells();

			// Cells are matched by the Row and Column stored on them, not by child order. Children
			// that are not ExtendedTextView are skipped.
			for (int i = 0 ; i < theGrid.ChildCount ; i ++) {
				ExtendedTextView textView = theGrid.GetChildAt (i) as ExtendedTextView;
				if (textView == null) {
					continue;
				}
				var period = Element.Periods [textView.Column];
				switch (textView.Row) {
				case 0:
					textView.Text = period.Item1;
					break;
				case 1:
					textView.Text = period.Item2;
					break;
				case 2:
					textView.Text = period.Item3;
					break;
				}
            }

			// OnLayout runs this check again once the grid has taken its new width.
			UpdatePeriodsScrollViewMasksVisibility();
		}

		private void CreatePeriodCells()
        {
			GridLayout theGrid = (GridLayout) (periodsScrollView.GetChildAt (0));

			// Cells in columns past the new count are removed. Only columns at or past the current
			// count are created. Other existing cells are kept and only their text is replaced.
			// For example, going from 3 to 5 periods adds 2 columns of 3 cells each.
			for (int i = theGrid.ChildCount - 1 ; i >= 0 ; i --) {
				ExtendedTextView cell = theGrid.GetChildAt (i) as ExtendedTextView;
				if (cell != null && cell.Column >= Element.Periods.Count) {
					theGrid.RemoveViewAt (i);
				}
			}
			// Cells past the new count are removed before ColumnCount is lowered, so no remaining
			// cell sits beyond the count. When the count shrinks, currentColumn is already at or
			// above it, so no cells are added.
			int currentColumn = theGrid.ColumnCount;
			theGrid.ColumnCount = Element.Periods.Count;
			for (int columnId = currentColumn ; columnId < Element.Periods.Count ; columnId ++) {
				for (int rowId = 0; rowId < 3; rowId ++)
				{
					// The GridLayout params set each cell's position, so the order in which cells
					// are added does not matter.
					theGrid.AddView(GetPeriodTextView (rowId, columnId));
				}
			}
		}

		/// <summary>
		/// Row 0 uses the title font and TitleRowHeight. Rows 1 and 2 use the value font and
		/// RowHeight, matching the heights of the name and total rows. ColumnWidth sets each
		/// column's minimum width.
		/// </summary>
		private ExtendedTextView GetPeriodTextView (int row, int col) {
			ExtendedTextView textView = new ExtendedTextView (this.Context,  row,  col);
			textView.SetIncludeFontPadding(false);
			textView.SetTextColor(Element.TextColor.ToAndroid());
			var font = row == 0 ? Element.PeriodTitleFont : Element.PeriodValueFont;
			textView.Typeface = font.ToTypeface();
			textView.SetTextSize(Android.Util.ComplexUnitType.Sp, font.ToScaledPixel());
			textView.Gravity = GravityFlags.Center;
			textView.SetMinimumWidth((int)Context.ToPixels(Element.ColumnWidth));
			textView.SetSingleLine(true);

			GridLayout.LayoutParams gridLayoutParams = new GridLayout.LayoutParams(
				GridLayout.InvokeSpec(row, GridLayout.Center),
				GridLayout.InvokeSpec(col, GridLayout.Center)
			);
			double height = row == 0 ? Element.TitleRowHeight : Element.RowHeight;
			gridLayoutParams.Height = (int)Context.ToPixels(height);
			textView.LayoutParameters = gridLayoutParams;

			return textView;
		}

		/// <summary>
		/// The cell keeps its grid row and column so the code can map a child back to its period.
		/// The single-argument constructor sets both to -1.
		/// </summary>
		private class ExtendedTextView : TextView {
			public ExtendedTextView(Context context) : this(context, -1, -1) {}

			public ExtendedTextView(Context context, int row, int column) : base(context) {
				this.Row = row;
				this.Column = column;
			}

			public int Row {
				get;
				set;
			}

			public int Column {
				get;
				set;
			}
		}

		private void HandleScrollViewScrolled (object sender, DroidHorizontalScrollView.ScrollChangedEventArgs e)
		{
			UpdatePeriodsScrollViewMasksVisibility ();
		}

		private void UpdatePeriodsScrollViewMasksVisibility ()
		{
			if (periodsScrollView == null || leftMaskImageView == null || rightMaskImageView == null) {
				return;
			}

            // Example: with a grid 500 wide and a scroll view 300 wide, the left mask shows once
            // ScrollX > 0 and the right mask shows while ScrollX < 200. If the grid is narrower
            // than the scroll view, the difference is negative and the right mask stays hidden.
            // Invisible, rather than Gone, keeps the masks' space reserved so the scroll view does
            // not move.
            bool leftVisible = periodsScrollView.ScrollX > 0;
            bool rightVisible = periodsScrollView.ScrollX < periodsScrollView.GetChildAt(0).Width - periodsScrollView.Width;

            leftMaskImageView.Visibility = leftVisible ? ViewStates.Visible : ViewStates.Invisible;
			rightMaskImageView.Visibility = rightVisible ? ViewStates.Visible : ViewStates.Invisible;
		}

		private void Clear()
		{
			if (periodsScrollView != null)
			{
				// The handler is detached before the field is nulled, because the field is the
				// only reference to the scroll view used for unsubscribing.
				periodsScrollView.Scrolled -= HandleScrollViewScrolled;
			}

			// This removes the main layout from the renderer. The nulled fields then make every
			// Update call a no-op until OnElementChanged builds new views.
			this.RemoveAllViews();

			mainLayout = null;
			leftMaskImageView = null;
			rightMaskImageView = null;
			periodsScrollView = null;
			awayTeamNameTextView = null;
			homeTeamNameTextView = null;
			totalTiteTextView = null;
			totalAwayValueTextView = null;
			totalHomeValueTextView = null;
		}

		#endregion
	}
}
