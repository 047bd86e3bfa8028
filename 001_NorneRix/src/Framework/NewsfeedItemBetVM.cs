/*
 * Wraps one bet as a bindable newsfeed cell, exposing its title, creator, counts, icons, ribbons
 * and tap commands. Most display values are read live from betVM or from the current ContentVM on
 * every get, so RefreshOnBet only has to re-raise change notifications for bindings to pick up new
 * bet data. Playback walks betVM.Content's queue: the ContentVM getter pulls the first entry
 * lazily through ProgressContentCommand, ProgressContent picks a layer controller for each entry,
 * and HandleSegmentCompleted runs that layer's after-play step and then a next-step layer once the
 * last entry has played. The tap commands navigate through NavigationHelper or call betVM.Actions
 * and betVM.RalviBex, which handle liking, sharing, the action sheet and joining.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using NorneRix.DataObjects;
using Xamarin;
using NorneRix.App.Extensions.NumericExtensions;
using System.Collections.Generic;

namespace NorneRix.Framework
{
    /// <summary>
    /// Cell view model for a single bet in the feed; the wrapped BetVM passed to the base
    /// constructor is reached as betVM throughout.
    /// </summary>
    public class NewsfeedItemBetVM : AbstractBetVM
    {
        /// <summary>
        /// Every command is built before RefreshOnBet runs, so any getter a listener reads during
        /// those notifications finds its command set. This matters most for ContentVM, whose getter
        /// executes ProgressContentCommand when no content has been chosen yet.
        /// </summary>
        public NewsfeedItemBetVM(BetVM betVM)
            : base(betVM)
        {
            LikeBetCommand = new Command(ToggleLikeBet);
            TapCommentsCommand = new Command(TapComments);
            TapJoinCommand = new Command(TapJoin);
            TapPublishCommand = new Command(TapPublish);
            DisplayActionSheetCommand = new Command(DisplayActionSheet);
            ProgressContentCommand = new Command(ProgressContent, ShouldProgressContent);
            CreatorPressed = new Command(CreatorPressedAction);
            TapSocialShareCommand = new Command(TapSocialShareMethod);
            TapResponsesCommand = new Command(TapResponsesMethod);

            RefreshOnBet();
        }

        /// <summary>
        /// Controller for the overlay on the content now playing; ProgressContent replaces it for
        /// each queue entry and HandleSegmentCompleted may swap it for a next-step controller. Null
        /// until content is first chosen.
        /// </summary>
        public LayerAbstractControllerVM LayerControllerVM;
        public bool BottomRightButtonEnabled { get { return true; } }

        /// <summary>
        /// Raises change notifications for every bet-derived property and command so bindings
        /// re-read them from betVM; it stores nothing itself. The ribbon flags, IsNewsfeedItem,
        /// Play and the animated surface are not included because their own setters notify.
        /// </summary>
        public override void RefreshOnBet()
        {
            OnPropertyChanged("Title");
            OnPropertyChanged("SubHeader");
            OnPropertyChanged("Creator");
            OnPropertyChanged("CreatorName");
            OnPropertyChanged("CreatorFullName");
            OnPropertyChanged("BetTimeString");
            OnPropertyChanged("DisplayActionSheetCommand");
            OnPropertyChanged("ShowMenu");

            OnPropertyChanged("RebetsIcon");
            OnPropertyChanged("RebetsString");
            OnPropertyChanged("ShowRebets");

            OnPropertyChanged("CommentsIcon");
            OnPropertyChanged("CommentsString");
            OnPropertyChanged("ShowComments");
            OnPropertyChanged("LikesIcon");
            OnPropertyChanged("LikesString");
            OnPropertyChanged("ShowLikes");

            OnPropertyChanged("LikeBetCommand");
            OnPropertyChanged("TapCommentsCommand");
            OnPropertyChanged("TapJoinCommand");

            OnPropertyChanged("ShouldDisplayToolTip");

            OnPropertyChanged("TapResponsesCommand");

            OnPropertyChanged("ChallengedStatusText");

            OnPropertyChanged("TapSocialShareCommand");
            OnPropertyChanged("BottomRightButtonEnabled");

            OnPropertyChanged("TapPublishCommand");

            OnPropertyChanged("JoinText");
        }

        /// <summary>
        /// Empty string when betVM, its Helpers or the ending text is null, so the label never
        /// binds to null.
        /// </summary>
        public string ChallengedStatusText
        {
            get
            {
                return betVM?.Helpers?.EndingText ?? string.Empty;
            }
        }

        public string Title { get { return betVM.Shared.TitleText; } }

        public string SubHeader { get { return ContentVM.SubHeader; } }

        public string CreatorName { get { return ContentVM.CreatorName; } }

        /// <summary>
        /// Null, empty or whitespace-only creator names all come back as an empty string; any other
        /// value is passed through unchanged.
        /// </summary>
        public string CreatorFullName
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(ContentVM.CreatorFullName))
                {
                    return ContentVM.CreatorFullName;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public CustomerLight Creator { get { return ContentVM.Creator; } }

        private NewsfeedAnimatedSurface _newsfeedAnimatedSurface;

        /// <summary>
        /// Plain notifying property; the class only stores the surface for whoever binds it.
        /// </summary>
        public NewsfeedAnimatedSurface NewsfeedAnimatedSurface
        {
            get
            {
                return _newsfeedAnimatedSurface;
            }
            set
            {
                _newsfeedAnimatedSurface = value;
                OnPropertyChanged("NewsfeedAnimatedSurface");
            }
        }

        public string BetTimeString { get { return ContentVM.BetTimeString; } }

        /// <summary>
        /// Does nothing when no layer controller is set. Otherwise it awaits the current layer's
        /// after-played step, and if the content that just played is the last entry in the queue,
        /// it replaces the layer with a LayerNextStepControllerVM and awaits that one's step as
        /// well, so the final step runs only after the last segment.
        /// </summary>
        public async Task HandleSegmentCompleted()
        {
            if (LayerControllerVM != null)
            {
                await LayerControllerVM.RunAfterContentPlayedAsync();
                if(betVM.Content.ContentVMQueueIsLastEntry(ContentVM))
                {
                    LayerControllerVM = new LayerNextStepControllerVM(ContentVM, betVM);
                    await LayerControllerVM.RunAfterContentPlayedAsync();
                }
            }
        }

        /// <summary>
        /// CanExecute for ProgressContentCommand: true while the content queue reports at least one
        /// entry.
        /// </summary>
        bool ShouldProgressContent()
        {
            return betVM.Content.ContentVMQueueTotal >= 1;
        }

        /// <summary>
        /// Takes the next queue entry and builds a matching layer controller. A challenge bet
        /// always gets the challenge layer, whatever the entry is. Otherwise the entry is matched
        /// against the bet's attempt, pay-up and victory videos to choose the caption, and anything
        /// else gets the plain bet layer. For example, if the next entry is Attempt2VideoContentVM
        /// on a bet that is not a challenge, the layer is built with "The Second Attempt...".
        /// Setting ContentVM last raises its notifications once the controller is in place.
        /// </summary>
        void ProgressContent()
        {
            var content = betVM.Content.ContentVMQueueGetNext();

            if (betVM.RalviBex.IsChallenge)
            {
                LayerControllerVM = new LayerChallangedControllerVM(content, betVM);
                ContentVM = content;
            }
            else if (content == betVM.Content.Attempt1VideoContentVM)
            {
                LayerControllerVM = new LayerAttemptControllerVM(content, betVM, "The First Attempt...");
            }
            else if (content == betVM.Content.Attempt2VideoContentVM)
            {
                LayerControllerVM = new LayerAttemptControllerVM(content, betVM, "The Second Attempt...");
            }
            else if (content == betVM.Content.Attempt3VideoContentVM)
            {
                LayerControllerVM = new LayerAttemptControllerVM(content, betVM, "The Final Attempt...");
            }
            else if (content == betVM.Content.PayUpVideoContentVM)
            {
                LayerControllerVM = new LayerAttemptControllerVM(content, betVM, "The Pay Up...");
            }
            else if (content == betVM.Content.VictoryVideoContentVM)
            {
                LayerControllerVM = new LayerAttemptControllerVM(content, betVM, "Victory Speach...");
            }
            else
            {
                LayerControllerVM = new LayerBetControllerVM(content, betVM);
            }
            ContentVM = content;
        }

        private bool _play = false;
        /// <summary>
        /// Notifying playback flag; the class never reads it, so whatever binds to it acts on it.
        /// </summary>
        public bool Play
        {
            get
            {
                return _play;
            }
            set
            {
                _play = value;
                OnPropertyChanged("Play");
            }
        }

        public Command CreatorPressed { get; private set; }

        /// <summary>
        /// Opens the profile of the newsfeed item's creator, taken from betVM.NewsfeedItem rather
        /// than from the current ContentVM's Creator.
        /// </summary>
        void CreatorPressedAction()
        {
            var vpp = new App.ViewProfilePage(new CustomerViewModel(betVM.NewsfeedItem.Creator));
            NavigationHelper.SetDetailPageAsync(vpp, NavTransitionStyle.Push);
        }

        public Command TapPublishCommand { get; private set; }
        public Command LikeBetCommand { get; private set; }
        public Command TapCommentsCommand { get; private set; }
        public Command TapJoinCommand { get; private set; }
        public Command ShowBetCommentCommand { get; private set; }
        public Command DisplayActionSheetCommand { get; private set; }
        public Command TapResponsesCommand { get; private set; }

        /// <summary>
        /// Backing count for Rebets and RebetsString; RebetsString formats this field directly.
        /// </summary>
        private int rebets;

        public string RebetsString
        {
            get
            {
                return rebets.ToHumanFriendlyCount();
            }
        }

        public int Rebets
        {
            get
            {
                return rebets;
            }
            // Ignores a value equal to the current one and raises no change notification in either
            // case.
            private set
            {
                if (rebets == value)
                {
                    return;
                }
                rebets = value;
            }
        }

        /// <summary>
        /// Opens the manage page on a new BetVM built from the same Bet, unlike TapJoin's creator
        /// path, which passes betVM itself.
        /// </summary>
        private void TapResponsesMethod()
        {
            var manageBetPage = new NorneRix.App.ManageBetPage(new BetVM(betVM.Bet));
            NavigationHelper.SetDetailPageAsync(manageBetPage, NavTransitionStyle.Push);
        }

        public Command TapSocialShareCommand { get; private set; }
        /// <summary>
        /// Shares only when betVM.Actions exists. It is async void, so the command returns to its
        /// caller before the share completes.
        /// </summary>
        async void TapSocialShareMethod()
        {
            if (betVM.Actions != null)
                await betVM.Actions.ShareBetAsync();
        }

        /// <summary>
        /// Shows "0" when there is no bet; otherwise it formats the bet's response hit count with
        /// ToHumanFriendlyCount.
        /// </summary>
        public string ResponsesCountString
        {
            get
            {
                if (betVM == null || betVM.Bet == null)
                {
                    return "0";
                }
                return betVM.Bet.Hits.Responses.ToHumanFriendlyCount();
            }
        }

        public bool StatsVisible { get { return true; } }

        /// <summary>
        /// Skips the toggle when there is no bet. After delegating to betVM.Actions it re-raises
        /// LikesString and LikesIcon so the count and the liked icon are read again.
        /// </summary>
        public void ToggleLikeBet()
        {
            if (betVM == null || betVM.Bet == null)
            {
                return;
            }

            betVM.Actions.ToggleLikeBet();
            OnPropertyChanged("LikesString");
            OnPropertyChanged("LikesIcon");
        }

        /// <summary>
        /// Opens the comments page modally for this bet; the second argument is passed through to
        /// NavigationHelper.PushModalAsync.
        /// </summary>
        public void TapComments()
        {
            NavigationHelper.PushModalAsync(new App.CommentsPage(betVM), true);
        }

        /// <summary>
        /// Menu, comments and likes start visible and rebets start hidden; each setter below
        /// notifies its own property.
        /// </summary>
        bool _showMenu = true;
        bool _showRebets;
        bool _showComments = true;
        bool _showLikes = true;

        public bool ShowMenu
        {
            get
            {
                return _showMenu;
            }
            set
            {
                _showMenu = value;
                OnPropertyChanged("ShowMenu");
            }
        }

        public bool ShowRebets
        {
            get
            {
                return _showRebets;
            }
            set
            {
                _showRebets = value;
                OnPropertyChanged("ShowRebets");
            }
        }

        public bool ShowComments
        {
            get
            {
                return _showComments;
            }
            set
            {
                _showComments = value;
                OnPropertyChanged("ShowComments");
            }
        }

        public bool ShowLikes
        {
            get
            {
                return _showLikes;
            }
            set
            {
                _showLikes = value;
                OnPropertyChanged("ShowLikes");
            }
        }

        public string LikesString
        {
            get
            {
                if (betVM == null || betVM.Bet == null)
                {
                    return "0";
                }
                return betVM.Bet.Hits.Likes.ToHumanFriendlyCount();
            }
        }

        /// <summary>
        /// Integer form of the like count, cast with (int) from Hits.Likes; 0 when there is no bet.
        /// </summary>
        public int LikesCount
        {
            get
            {
                if (betVM == null || betVM.Bet == null)
                {
                    return 0;
                }
                return (int)betVM.Bet.Hits.Likes;
            }
        }

        public string CommentsString
        {
            get
            {
                if (betVM == null || betVM.Bet == null)
                {
                    return "0";
                }
                return betVM.Bet.Hits.Posts.ToHumanFriendlyCount();
            }
        }

        /// <summary>
        /// The same helper flag decides TapJoin's second branch, so the label reads "RESPOND"
        /// exactly when tapping leads to the response page.
        /// </summary>
        public string JoinText
        {
            get
            {
                return betVM.Helpers.IsUserInJoinedState ? "RESPOND" : "JOIN";
            }
        }

        /// <summary>
        /// True only when all three tests hold: the status is not AutoWin, RefundAccepted or
        /// AutoCancel; the bet has an expiry that is not yet earlier than now, both times compared
        /// in UTC; and the bet's customer is not the signed-in customer. A bet with no expiry
        /// therefore makes y true and hides the join button.
        /// </summary>
        public bool ShowJoin
        {
            get
            {
                var x = (betVM.Bet.EdgeData.BetStatus != BetStatus.AutoWin
                    && betVM.Bet.EdgeData.BetStatus != BetStatus.RefundAccepted
                    && betVM.Bet.EdgeData.BetStatus != BetStatus.AutoCancel);
                var y = (!betVM.Bet.Expires.HasValue 
                    || betVM.Bet.Expires.Value.ToUniversalTime() < DateTime.Now.ToUniversalTime());
                var z = (betVM.Bet.CustomerId != AppMain.Customer.Id);
                return x && z && !y;
            }
        }

		/// <summary>
		/// Three paths. The creator goes to the manage page, and a user already joined goes
		/// straight to the response page. Anyone else gets an action sheet: "Post Response Now"
		/// joins and then opens the response page. "Join &amp; Post Later" joins, then checks the
		/// joined state again, so the label update and the confirmation appear only if the join
		/// took effect. Dismissing the sheet returns null, and choosing Cancel returns "Cancel",
		/// which matches neither option, so both do nothing.
		/// </summary>
		async public void TapJoin()
		{
			if (betVM.Helpers.IsUserBetCreator)
            {
                NavigationHelper.SetDetailPageAsync(new App.ManageBetPage(betVM), NavTransitionStyle.Push);
            }
            else if(betVM.Helpers.IsUserInJoinedState)
            {
                NavigationHelper.SetDetailPageAsync(new App.PreCreateResponseChallengePage(new RalviBexVM(betVM)), NavTransitionStyle.Push);
            }
            else
            {
                var options = new List<string>();
                options.Add("Post Response Now");
                options.Add("Join & Post Later");

                string cancel = "Cancel";
                string result = await NavigationHelper.CurrentPage.DisplayActionSheet(null, cancel, null, options.ToArray());

                if (result != null)
                {
                    if (result == "Post Response Now")
                    {
                        await betVM.RalviBex.JoinChallengeAsync();
                        NavigationHelper.SetDetailPageAsync(new App.PreCreateResponseChallengePage(new RalviBexVM(betVM)), NavTransitionStyle.Push);
                    }
                    else if (result == "Join & Post Later")
                    {
                        await betVM.RalviBex.JoinChallengeAsync();

                        if (betVM.Helpers.IsUserInJoinedState)
                        {
                            OnPropertyChanged("JoinText");
                            // The message uses the title text of the bet's content.
                            string joinedChallengeMessage = string.Format("Thanks for joining the Challenge titled, {0}. You can keep track of all your challenges in your profile.", betVM.Content.Title.Text);
                            var accepted = await AppMain.ShowMessageAsync("Game On!", joinedChallengeMessage, "View", "Got it");
                            // ShowMessageAsync returning true opens the challenges page on its
                            // joined-challenge view; any other result leaves the user on the feed.
                            if (accepted)
                            {
                                var segmentPage = new App.ChallengesPage();
                                segmentPage.SetJoinChallenge();
                                NavigationHelper.SetDetailPageAsync(segmentPage, NavTransitionStyle.Push);
                            }
                        }
                    }
                }
            }
		}

        /// <summary>
        /// Joins and then opens the response page without checking the join state first, unlike the
        /// "Join &amp; Post Later" path in TapJoin.
        /// </summary>
        async void TapPublish()
        {
            await betVM.RalviBex.JoinChallengeAsync();
            NavigationHelper.SetDetailPageAsync(new App.PreCreateResponseChallengePage(new RalviBexVM(betVM)), NavTransitionStyle.Push);
        }

        public void ShowCommentsAction()
        {
        }


        /// <summary>
        /// Public field rather than a property. The ContentVM getter executes it directly when no
        /// content has been set yet.
        /// </summary>
        public Command ProgressContentCommand;

        static DateTime lastToolTip = DateTime.UtcNow;

        /// <summary>
        /// Does nothing when there is no betVM; otherwise betVM.Actions shows the menu.
        /// </summary>
        public void DisplayActionSheet()
        {
            if (betVM == null)
            {
                return;
            }

            betVM.Actions.DisplayActionSheet();
        }

        bool _isNewsfeedItem = false;

        public bool IsNewsfeedItem
        {
            get
            {
                return _isNewsfeedItem;
            }
            // A true value is kept only when the bet's content reports it is valid for the
            // newsfeed, so setting true can still store false. Every set raises the change
            // notification.
            set
            {
                if (value && betVM.Content.IsValidForNewsfeed)
                {
                    _isNewsfeedItem = true;
                }
                else
                {
                    _isNewsfeedItem = false;
                }
                OnPropertyChanged("IsNewsfeedItem");
            }
        }

        bool _isSponsored = false;
        /// <summary>
        /// Each ribbon flag's setter also notifies ShowRibbon and RibbonSource, because both are
        /// computed from the three flags.
        /// </summary>
        public bool IsSponsored
        {
            get
            {
                return _isSponsored;
            }
            set
            {
                _isSponsored = value;
                OnPropertyChanged("IsSponsored");
                OnPropertyChanged("ShowRibbon");
                OnPropertyChanged("RibbonSource");
            }
        }

        bool _isTrending = false;
        public bool IsTrending
        {
            get
            {
                return _isTrending;
            }
            set
            {
                _isTrending = value;
                OnPropertyChanged("IsTrending");
                OnPropertyChanged("ShowRibbon");
                OnPropertyChanged("RibbonSource");
            }
        }

        bool _isFeatured = false;
        public bool IsFeatured
        {
            get
            {
                return _isFeatured;
            }
            set
            {
                _isFeatured = value;
                OnPropertyChanged("IsFeatured");
                OnPropertyChanged("ShowRibbon");
                OnPropertyChanged("RibbonSource");
            }
        }

        public bool ShowRibbon
        {
            get
            {
                return IsTrending || IsSponsored || IsFeatured;
            }
        }

        /// <summary>
        /// Sponsored wins over Trending, and Trending over Featured, so a bet that is both trending
        /// and featured shows the trending ribbon. Returns null when no flag is set, and each read
        /// builds a new FileImageSource.
        /// </summary>
        public FileImageSource RibbonSource
        {
            get
            {
                if (IsSponsored)
                {
                    return new FileImageSource { File = App.AppMasterStyle.SponsoredRibbon };
                }
                else if (IsTrending)
                {
                    return new FileImageSource { File = App.AppMasterStyle.TrendingRibbon };
                }
                else if (IsFeatured)
                {
                    return new FileImageSource { File = App.AppMasterStyle.FeaturedRibbon };
                }
                return null;
            }
        }

        /// <summary>
        /// Nothing here changes this field after start-up, and a change to it is only announced
        /// when RefreshOnBet runs.
        /// </summary>
        public bool _shouldDisplayToolTip = false;

        public bool ShouldDisplayToolTip
        {
            get
            {
                return _shouldDisplayToolTip;
            }
        }

        /// <summary>
        /// Uses the same Sponsored, Trending, Featured order as RibbonSource; empty string when no
        /// flag is set.
        /// </summary>
        public string RibbonKind
        {
            get
            {
                return IsSponsored ? "Sponsored" : IsTrending ? "Trending" : IsFeatured ? "Featured" : string.Empty;
            }
        }

        public ImageSource RebetsIcon
        {
            get
            {
                return (ImageSource)App.BetCommentCellStyle.RebetIconSource;
            }
        }

        /// <summary>
        /// Shows the activated comment icon only when the bet has at least one post; with no bet,
        /// or zero posts, it shows the plain icon.
        /// </summary>
        public ImageSource CommentsIcon
        {
            get
            {
                var numOfComments = false;
                if (betVM != null && betVM.Bet != null)
                {
                    numOfComments = betVM.Bet.Hits.Posts == 0 ? false : true;
                }

                var src = numOfComments ? App.BetCommentCellStyle.CommentActivatedIconSource : App.BetCommentCellStyle.CommentIconSource;

                return (ImageSource)src;
            }
        }

        /// <summary>
        /// Picks the activated like icon from the current user's HasLiked edge flag. ToggleLikeBet
        /// re-raises this property so the icon follows a toggle.
        /// </summary>
        public ImageSource LikesIcon
        {
            get
            {
                var isLiked = betVM.Bet.EdgeData.HasLiked;

                var src = isLiked ? App.BetCommentCellStyle.LikeActivatedIconSource : App.BetCommentCellStyle.LikeIconSource;

                return (ImageSource)src;
            }
        }

        public ImageSource JoinIcon
        {
            get
            {
                return (ImageSource)App.BetCommentCellStyle.JoinIconSource;
            }
        }

        /// <summary>
        /// The first read with no content set runs ProgressContentCommand, so it dequeues the first
        /// entry and creates its layer controller as a side effect. Title, SubHeader and the
        /// creator and time properties all read through here, so any one of them can trigger that
        /// first step.
        /// </summary>
        public ContentViewModel ContentVM
        {
            get
            {
                if (_content == null)
                {
                    ProgressContentCommand.Execute(null);
                }
                return _content;
            }
            // Notifies the properties that read from the current content, and ContentVM itself, so
            // the cell's text follows each new queue entry.
            set
            {
                _content = value;
                OnPropertyChanged("Title");
                OnPropertyChanged("SubHeader");
                OnPropertyChanged("CreatorName");
                OnPropertyChanged("CreatorFullName");
                OnPropertyChanged("BetTimeString");
                OnPropertyChanged("ContentVM");
            }
        }

        ContentViewModel _content;
    }
}
