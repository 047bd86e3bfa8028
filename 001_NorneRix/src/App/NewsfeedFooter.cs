/*
 * Binds a feed video's footer to its binding context by property path, in one of two shapes fixed
 * at construction. The author name and verified badge are wired the same way in both shapes.
 * Content mode binds the author tap, the action button and the status text straight to the
 * context, then stops. Bet mode routes every value and command through the context's NewsfeedItem.
 * The bindable properties below receive those bindings, and the base class shows them.
 */
namespace NorneRix.App
{
	using System.Windows.Input;
	using Xamarin.Forms;

	/// <summary>
	/// The bar under a feed video: the author, the comment and like counts, the menu, the join or
	/// respond button and the "view responses" icon. It is the ResponseFooter with the author and
	/// status added. Under a bet (a BetVM context) the counts and commands come from the bet's
	/// NewsfeedItem; under a response or a video message they come from the context itself.
	/// </summary>
	public class NewsfeedFooter : ResponseFooter
	{
		/// <summary>
		/// Author defaults to an empty string, so the footer shows nothing rather than null until
		/// the context supplies CreatorFullName.
		/// </summary>
		public static readonly BindableProperty AuthorProperty = BindableProperty.Create(nameof(Author), typeof(string), typeof(NewsfeedFooter), string.Empty);
		public static readonly BindableProperty IsVerifiedProperty = BindableProperty.Create(nameof(IsVerified), typeof(bool), typeof(NewsfeedFooter), false);
		public static readonly BindableProperty AuthorClickedActionProperty = BindableProperty.Create(nameof(AuthorClickedAction), typeof(ICommand), typeof(NewsfeedFooter), null);
		public static readonly BindableProperty ViewButtonActionProperty = BindableProperty.Create(nameof(ViewButtonAction), typeof(ICommand), typeof(NewsfeedFooter), null);
		public static readonly BindableProperty ActionButtonVisibleProperty = BindableProperty.Create(nameof(ActionButtonVisible), typeof(bool), typeof(NewsfeedFooter), false);
		public static readonly BindableProperty ChallengedStatusTextProperty = BindableProperty.Create(nameof(ChallengedStatusText), typeof(string), typeof(NewsfeedFooter), string.Empty);
		/// <summary>
		/// StatsVisible and ToolTipVisible default to false, and content mode never binds them, so
		/// they stay false there.
		/// </summary>
		public static readonly BindableProperty StatsVisibleProperty = BindableProperty.Create(nameof(StatsVisible), typeof(bool), typeof(NewsfeedFooter), false);
		public static readonly BindableProperty ToolTipVisibleProperty = BindableProperty.Create(nameof(ToolTipVisible), typeof(bool), typeof(NewsfeedFooter), false);

		/// <param name="isContent">True under a response or a video message, false under a bet.</param>
		public NewsfeedFooter(bool isContent)
		{
			// The paths resolve against whatever BindingContext the footer gets later, so they can
			// be set before any context exists. A misspelled path raises no exception and leaves
			// the property at its default.
			this.SetBinding(AuthorProperty, "CreatorFullName");
			this.SetBinding(IsVerifiedProperty, "ShowVerified");
			// Content mode takes the action button from JoinText, TapPrizeCommand and ShowPrize on
			// the context itself.
			if (isContent)
			{
				this.SetBinding(AuthorClickedActionProperty, "CreatorPressed");
				this.SetBinding(ActionButtonTextProperty, "JoinText");
				this.SetBinding(ActionButtonActionProperty, "TapPrizeCommand");
				this.SetBinding(ActionButtonVisibleProperty, "ShowPrize");
				this.SetBinding(ChallengedStatusTextProperty, "ChallengedStatusText");
				// The early return leaves the menu, comment, like and view properties unbound in
				// content mode, so ViewButtonAction stays null.
				return;
			}

			// Every bet-mode path goes one level down through NewsfeedItem, so if the context has
			// no NewsfeedItem all of these stay at their defaults.
			this.SetBinding(MenuActionProperty, "NewsfeedItem.DisplayActionSheetCommand");
			this.SetBinding(CommentCountProperty, "NewsfeedItem.CommentsString");
			this.SetBinding(CommentClickedActionProperty, "NewsfeedItem.TapCommentsCommand");
			this.SetBinding(CommentIconPathProperty, "NewsfeedItem.CommentsIcon");
			this.SetBinding(LikesCountProperty, "NewsfeedItem.LikesString");
			this.SetBinding(LikesClickedActionProperty, "NewsfeedItem.LikeBetCommand");
			this.SetBinding(LikesIconPathProperty, "NewsfeedItem.LikesIcon");
			this.SetBinding(AuthorClickedActionProperty, "NewsfeedItem.CreatorPressed");
			this.SetBinding(ViewButtonActionProperty, "NewsfeedItem.TapResponsesCommand");
			this.SetBinding(ActionButtonTextProperty, "NewsfeedItem.JoinText");
			// Here the join button runs TapJoinCommand and shows on ShowJoin, where content mode
			// uses TapPrizeCommand and ShowPrize.
			this.SetBinding(ActionButtonActionProperty, "NewsfeedItem.TapJoinCommand");
			this.SetBinding(ActionButtonVisibleProperty, "NewsfeedItem.ShowJoin");
			this.SetBinding(ChallengedStatusTextProperty, "NewsfeedItem.ChallengedStatusText");
			this.SetBinding(StatsVisibleProperty, "NewsfeedItem.StatsVisible");
			this.SetBinding(ToolTipVisibleProperty, "NewsfeedItem.ShouldDisplayToolTip");
		}

		/// <summary>
		/// These are plain properties, not bindable ones: they are set in code and raise no change
		/// notification. ShowViewIcon starts as true.
		/// </summary>
		public bool IsHeaderView { get; set; }

		public bool ShowViewIcon { get; set; } = true;

		public bool isInboxVideo { get; set; }

		public string Author
		{
			get { return (string)GetValue(AuthorProperty); }
			set { SetValue(AuthorProperty, value); }
		}

		public bool IsVerified
		{
			get { return (bool)GetValue(IsVerifiedProperty); }
			set { SetValue(IsVerifiedProperty, value); }
		}

		public ICommand AuthorClickedAction
		{
			get { return (ICommand)GetValue(AuthorClickedActionProperty); }
			set { SetValue(AuthorClickedActionProperty, value); }
		}

		public ICommand ViewButtonAction
		{
			get { return (ICommand)GetValue(ViewButtonActionProperty); }
			set { SetValue(ViewButtonActionProperty, value); }
		}

		public bool ActionButtonVisible
		{
			get { return (bool)GetValue(ActionButtonVisibleProperty); }
			set { SetValue(ActionButtonVisibleProperty, value); }
		}

		public string ChallengedStatusText
		{
			get { return (string)GetValue(ChallengedStatusTextProperty); }
			set { SetValue(ChallengedStatusTextProperty, value); }
		}

		public bool StatsVisible
		{
			get { return (bool)GetValue(StatsVisibleProperty); }
			set { SetValue(StatsVisibleProperty, value); }
		}

		public bool ToolTipVisible
		{
			get { return (bool)GetValue(ToolTipVisibleProperty); }
			set { SetValue(ToolTipVisibleProperty, value); }
		}
	}
}
