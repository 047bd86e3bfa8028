/*
 * Builds the native Android row for a bet comment cell in a Xamarin.Forms list: a vertical linear
 * layout with a fixed-height header, a weighted middle content area and a fixed-height footer.
 * GetCellCore reuses a recycled row when one is passed in, and builds a new view tree through
 * CreateCell only when none is. SetProperties then copies the Forms cell's values into the views.
 * A ViewHolder kept on the row holds every view that SetProperties fills, so rebinding needs no
 * lookups. Subclasses replace the middle area through GetContentView and extend SetProperties to
 * fill it, while header and footer children are placed by RelativeLayout rules that refer to
 * sibling ids counted up from two base values.
 */
using System;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Java.Lang;
using JObject = Java.Lang.Object;
using Android.Graphics;
using View = Android.Views.View;
using Button = Android.Widget.Button;
using RelativeLayout = Android.Widget.RelativeLayout;
using ImageButton = Android.Widget.ImageButton;
using LayoutParams = Android.Views.ViewGroup.LayoutParams;

namespace NorneRix.Framework.Droid
{
	public class DroidBetCommentCellRenderer : CellRenderer
	{
		/// <summary>
		/// Base for header child ids; each child takes the next id in turn, so a later child can be
		/// placed relative to id - 1.
		/// </summary>
		protected readonly int TopViewsStartId = 100;
		/// <summary>
		/// Base for footer child ids; AddBottomTextView treats exactly this id as the rightmost
		/// anchor of the footer row.
		/// </summary>
		protected readonly int BottomViewsStartId = 200;

		public DroidBetCommentCellRenderer ()
		{
		}

		/// <summary>
		/// convertView is a row that was returned here before, now offered for reuse. The cast
		/// decides reuse: when it is null or of another type, a fresh layout is built.
		/// </summary>
		protected override View GetCellCore (Cell item, View convertView, ViewGroup parent, Context context)
		{
			var cell = convertView as CellLinearLayout;
			var formsCell = item as FormsBetCommentCell;

			if (cell == null) {
				cell = CreateCell (formsCell, context);
			}

			// Runs for both new and recycled rows, so every shown field is written here; a field
			// left unset would keep the previous item's value.
			SetProperties (formsCell, cell.Holder);

			return cell;
		}

		protected virtual void SetProperties (FormsBetCommentCell item, ViewHolder holder)
		{
			// Stored so that the author click handler, wired once at creation, reports to
			// whichever Forms cell the row currently shows.
			holder.FormsCell = item;
			holder.RebetsCountTextView.Text = item.RebetsCount.ToString ();
			holder.CommentsCountTextView.Text = item.CommentsCount.ToString ();
			holder.LikesCountTextView.Text = item.LikesCount.ToString ();
			holder.TimeTextView.Text = item.DateString;
			holder.PreAuthorTextView.Text = item.PreAuthorText;
			holder.AuthorButton.Text = item.Author;
			// Invisible keeps the views' space in the footer, so the row keeps the same layout
			// whether rebets are shown or not.
			holder.RebetsCountTextView.Visibility = item.RebetsIsHidden ? ViewStates.Invisible : ViewStates.Visible;
			// The rebet button copies the count's visibility, so the two are shown or hidden
			// together.
			holder.RebetButton.Visibility = holder.RebetsCountTextView.Visibility;
		}

		/// <summary>
		/// Builds the view tree once per new row; adding the header, then the content, then the
		/// footer fixes their top-to-bottom order in the vertical layout.
		/// </summary>
		protected virtual CellLinearLayout CreateCell (FormsBetCommentCell item, Context context)
		{
			var layout = new CellLinearLayout (context);
			layout.Orientation = Android.Widget.Orientation.Vertical;
			layout.WeightSum = 1;
			// Row height is the Forms cell's Height converted from device-independent units to
			// pixels; AbsListView params are used because the row sits directly in a list.
			layout.LayoutParameters = new AbsListView.LayoutParams (LinearLayout.LayoutParams.MatchParent, (int)context.ToPixels (item.Height));

			// Add header
			layout.AddView (GetTopView (context, layout.Holder));

			// Add central content container
			var contentView = GetContentView (context);
			// Kept on the holder so that subclass SetProperties overrides can fill the content
			// view they created.
			layout.Holder.Content = contentView;
			// Height 0 with weight 1 (out of WeightSum 1) gives the content all the height left
			// over; e.g. a 100-pixel row with a 20-pixel header and a 30-pixel footer leaves 50
			// pixels for content.
			var contentViewParams = new LinearLayout.LayoutParams (LayoutParams.MatchParent, 0) { Weight = 1 };
			layout.AddView (contentView, contentViewParams);

			// Add bottom container
			layout.AddView (GetBottomView (context, layout.Holder));

			// Must come after GetTopView, because it subscribes to AuthorButton, which is only set
			// while the header is built.
			layout.Holder.SetupEventHandlers ();

			return layout;
		}

		/// <summary>
		/// Header layout: time icon and time text on the left, author button at the right edge, and
		/// pre-author text just left of the author, all vertically centred.
		/// </summary>
		protected virtual View GetTopView (Context context, ViewHolder holder)
		{
			var layout = new RelativeLayout (context);
			layout.LayoutParameters = new LinearLayout.LayoutParams (LayoutParams.MatchParent, (int)context.ToPixels (App.BetCommentCellStyle.TopViewHeight));

			var id = TopViewsStartId;

			// Add time icon
			var timeIcon = new ImageView (context);
			timeIcon.Id = id;
			timeIcon.SetImageDrawable (ResourceManager.GetDrawable (context.Resources, App.BetCommentCellStyle.TimeIconSource));
			var iconLayoutParams = GetRelativeLayoutParams ();
			iconLayoutParams.AddRule (LayoutRules.AlignParentLeft);
			iconLayoutParams.LeftMargin = (int)context.ToPixels (8);
			layout.AddView (timeIcon, iconLayoutParams);
			id++;

			// Add time text
			var timeTextView = GetTopTextView (context);
			timeTextView.Id = id;
			var timeTextViewParams = GetRelativeLayoutParams ();
			// Placed to the right of the icon, whose id is id - 1 (100 when this text is 101).
			timeTextViewParams.AddRule (LayoutRules.RightOf, id - 1);
			timeTextViewParams.LeftMargin = (int)context.ToPixels (App.BetCommentCellStyle.IconTextSpacing);
			layout.AddView (timeTextView, timeTextViewParams);
			holder.TimeTextView = timeTextView;
			id++;

			// Add author text
			var authorButton = new Button (context);
			authorButton.Id = id;
			// Clearing the background, font padding and padding, and zeroing both the TextView and
			// View minimum sizes, makes the button wrap its text as tightly as the plain text
			// views beside it.
			authorButton.SetBackgroundDrawable (null);
			authorButton.SetIncludeFontPadding (false);
			authorButton.SetPadding (0, 0, 0, 0);
			authorButton.SetMinHeight (0);
			authorButton.SetMinWidth (0);
			authorButton.SetMinimumHeight (0);
			authorButton.SetMinimumWidth (0);
			authorButton.SetTextColor (App.BetCommentCellStyle.AuthorTextColor.ToAndroid());
			authorButton.SetTextViewFont(App.BetCommentCellStyle.TopTextFont);
			var authorButtonParams = GetRelativeLayoutParams ();
			authorButtonParams.AddRule (LayoutRules.AlignParentRight);
			authorButtonParams.RightMargin = (int)context.ToPixels (8);
			layout.AddView (authorButton, authorButtonParams);
			holder.AuthorButton = authorButton;
			id++;

			// Add pre-author text
			var preAuthorTextView = GetTopTextView (context);
			preAuthorTextView.Id = id;
			var preAuthorTextViewParams = GetRelativeLayoutParams ();
			// Anchored left of the author button (id - 1), so it sits just before the author name
			// and moves with that name's width.
			preAuthorTextViewParams.AddRule (LayoutRules.LeftOf, id - 1);
			layout.AddView (preAuthorTextView, preAuthorTextViewParams);
			holder.PreAuthorTextView = preAuthorTextView;

			return layout;
		}

		/// <summary>
		/// Footer layout: a chain from the right edge of likes count, like button, comments count,
		/// comment button, rebets count and rebet button (ids 200 to 205), each placed left of the
		/// previous id. The menu button is anchored on its own at the left edge.
		/// </summary>
		protected virtual View GetBottomView (Context context, ViewHolder holder)
		{
			var layout = new RelativeLayout (context);
			layout.SetBackgroundColor (App.BetCommentCellStyle.BottomBackgroundColor.ToAndroid ());

			layout.LayoutParameters = new LinearLayout.LayoutParams (LayoutParams.MatchParent, (int)context.ToPixels (App.BetCommentCellStyle.BottomViewHeight));

			// A line one unit tall along the bottom of the footer.
			AddSeparator (layout, context);

			var id = BottomViewsStartId;
			holder.LikesCountTextView = AddBottomTextView (layout, id, context);
			id++;

			holder.LikeButton = AddBottomButton (layout, id, App.BetCommentCellStyle.LikeIconSource, context);
			id++;

			holder.CommentsCountTextView = AddBottomTextView (layout, id, context);
			id++;

			holder.CommentButton = AddBottomButton (layout, id, App.BetCommentCellStyle.CommentIconSource, context);
			id++;

			holder.RebetsCountTextView = AddBottomTextView (layout, id, context);
			id++;

			holder.RebetButton = AddBottomButton (layout, id, App.BetCommentCellStyle.RebetIconSource, context);
			id++;

			var menuButton = GetButton (App.BetCommentCellStyle.EllipsesIconSource, context);
			menuButton.Id = 10;
			var menuButtonParams = GetRelativeLayoutParams ();
			menuButtonParams.AddRule (LayoutRules.AlignParentLeft);
			// The margin subtracts the button's own padding (IconTextSpacing on each side, from
			// GetButton), so the icon itself starts 8 units from the edge, in line with the
			// header's time icon.
			menuButtonParams.LeftMargin = (int)context.ToPixels (8 - App.BetCommentCellStyle.IconTextSpacing);
			layout.AddView (menuButton, menuButtonParams);
			holder.MenuButton = menuButton;

			return layout;
		}

		/// <summary>
		/// Adds one count text view with the given id and returns it for the holder. Only the first
		/// footer id is pinned to the right edge with an 8-unit margin; every later id is placed
		/// left of index - 1.
		/// </summary>
		protected TextView AddBottomTextView (RelativeLayout layout, int index, Context context)
		{
			var commentsTextView = GetBottomTextView (context);
			commentsTextView.Id = index;
			var commentsTextParams = GetRelativeLayoutParams ();
			if (index == BottomViewsStartId)
			{
				commentsTextParams.AddRule (LayoutRules.AlignParentRight);
				commentsTextParams.RightMargin = (int)context.ToPixels (8);
			}
			else
			{
				commentsTextParams.AddRule (LayoutRules.LeftOf, index - 1);
				// The margin is the group gap minus IconTextSpacing because the button to the
				// right already carries that much padding; e.g. a gap of 16 and spacing of 4 give
				// a 12-unit margin and a visible gap of 16.
				commentsTextParams.RightMargin = (int)context.ToPixels (App.BetCommentCellStyle.IconTextGroupSpacing - App.BetCommentCellStyle.IconTextSpacing);
			}
			layout.AddView (commentsTextView, commentsTextParams);

			return commentsTextView;
		}

		/// <summary>
		/// Always placed left of index - 1, so it needs a lower-numbered sibling; in the footer
		/// each button follows its count text view.
		/// </summary>
		protected ImageButton AddBottomButton (RelativeLayout layout, int index, string icon, Context context)
		{
			var button = GetButton (icon, context);
			button.Id = index;
			var buttonParams = GetRelativeLayoutParams ();
			buttonParams.AddRule (LayoutRules.LeftOf, index - 1);
			layout.AddView (button, buttonParams);

			return button;
		}

		/// <summary>
		/// The default middle area is an empty frame; subclasses return the view that their
		/// SetProperties fills through Holder.Content.
		/// </summary>
		protected virtual View GetContentView (Context context)
		{
			return new FrameLayout (context);
		}

		/// <summary>
		/// Anchors a one-unit line to the bottom of the given RelativeLayout; the footer uses it,
		/// and the text renderer also adds one to the header.
		/// </summary>
		protected void AddSeparator (RelativeLayout layout, Context context)
		{
			// Add separator
			var separator = new FrameLayout (context);
			separator.SetBackgroundColor (App.BetCommentCellStyle.SeparatorColor.ToAndroid ());
			var layoutParams = new RelativeLayout.LayoutParams (LayoutParams.MatchParent, (int)context.ToPixels (1));
			layoutParams.AddRule (LayoutRules.AlignParentBottom);
			layout.AddView (separator, layoutParams);
		}

		/// <summary>
		/// Icon-only button with no background and IconTextSpacing padding on every side, which
		/// enlarges the touch area without a drawn frame; callers that line it up with text
		/// subtract that padding from their margins.
		/// </summary>
		protected ImageButton GetButton (string icon, Context context)
		{
			var button = new ImageButton (context);
			button.SetPadding ((int)context.ToPixels (App.BetCommentCellStyle.IconTextSpacing), (int)context.ToPixels (App.BetCommentCellStyle.IconTextSpacing), 
				(int)context.ToPixels (App.BetCommentCellStyle.IconTextSpacing), (int)context.ToPixels (App.BetCommentCellStyle.IconTextSpacing));
			button.SetBackgroundDrawable (null);
			button.SetImageDrawable (ResourceManager.GetDrawable (context.Resources, icon));
			return button;
		}

		protected TextView GetTopTextView (Context context)
		{
			var textView = new TextView (context);
			textView.SetIncludeFontPadding (false);
			textView.SetTextColor (App.BetCommentCellStyle.TopTextColor.ToAndroid ());
			textView.SetTextViewFont (App.BetCommentCellStyle.TopTextFont);
			return textView;
		}

		protected TextView GetBottomTextView (Context context)
		{
			var textView = new TextView (context);
			textView.SetIncludeFontPadding (false);
			textView.SetTextColor (App.BetCommentCellStyle.BottomTextColor.ToAndroid ());
			textView.SetTextViewFont (App.BetCommentCellStyle.BottomTextFont);
			return textView;
		}

		/// <summary>
		/// Every header and footer child wraps its content and is vertically centred; callers add
		/// their own horizontal placement rules.
		/// </summary>
		protected RelativeLayout.LayoutParams GetRelativeLayoutParams ()
		{
			var layoutParams = new RelativeLayout.LayoutParams (LayoutParams.WrapContent, LayoutParams.WrapContent);
			layoutParams.AddRule (LayoutRules.CenterVertical);
			return layoutParams;
		}

		/// <summary>
		/// Per-row cache of the views that SetProperties writes, and of the Forms cell currently
		/// bound; its owning CellLinearLayout disposes it.
		/// </summary>
		protected class ViewHolder : JObject
		{
			public ViewHolder ()
			{
			}

			public FormsBetCommentCell FormsCell { get; set; }

			public View Content { get; set; }

			public ImageButton MenuButton { get; set; }

			public ImageButton RebetButton { get; set; }

			public TextView RebetsCountTextView { get; set; }

			public ImageButton CommentButton { get; set; }

			public TextView CommentsCountTextView { get; set; }

			public ImageButton LikeButton { get; set; }

			public TextView LikesCountTextView { get; set; }

			public TextView TimeTextView { get; set; }

			public TextView PreAuthorTextView { get; set; }

			public Button AuthorButton { get; set; }

			/// <summary>
			/// Called once per new row by CreateCell, after AuthorButton has been assigned.
			/// </summary>
			public void SetupEventHandlers ()
			{
				AuthorButton.Click += HandleAuthorButtonClicked;
			}

			/// <summary>
			/// Removes the click subscription on disposal; the null check covers a holder whose
			/// header was never built.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (disposing && AuthorButton != null) {
					AuthorButton.Click -= HandleAuthorButtonClicked;
				}

				base.Dispose (disposing);
			}

			void HandleAuthorButtonClicked (object sender, EventArgs args)
			{
				// FormsCell stays null until the first SetProperties, so a click before binding
				// does nothing.
				if (FormsCell != null) {
					FormsCell.SendAuthorClicked ();
				}
			}
		}

		/// <summary>
		/// Root view of each row; keeping the holder on the view itself is what lets GetCellCore
		/// recover it from a recycled convertView.
		/// </summary>
		protected class CellLinearLayout : LinearLayout
		{
			public CellLinearLayout (Context context) : base (context)
			{
				Holder = new ViewHolder ();
			}

			public ViewHolder Holder { get; set; }

			protected override void Dispose (bool disposing)
			{
				// Disposes the holder with the row and clears the reference, so a second Dispose
				// skips it.
				if (disposing && Holder != null) {
					Holder.Dispose ();
					Holder = null;
				}

				base.Dispose (disposing);
			}
		}
	}
}
