/*
 * Turns the user's actions on one bet into server calls and updates to the shared BetVM. The
 * constructor wraps each call in an Action and each Action in a MenuItem, so the menu, the action
 * sheet and direct callers all run the same code. Likes and votes change the local counts first
 * and undo them when the proxy reports failure. Comments and follows change local state only after
 * success. Status changes go through ChangeStatusAsync, which shows the HUD, runs the call and
 * reloads the bet into betVM.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using NorneRix.App;
using NorneRix.Communication;
using NorneRix.DataObjects;
using NorneRix.Proxies;
using Xamarin.Forms;

namespace NorneRix.Framework
{
	/// <summary>
	/// What the user can do with a bet: the context menu items and action bar actions that
	/// EstablishActionsVM picks by status, and the like, vote, share, comment and status calls behind
	/// them. After a status change the bet is reloaded, so every part shows the new status.
	/// </summary>
	public class BetActionsVM : AbstractBetVM
	{
		/// <summary>
		/// Each proxy call sits inside its lambda, so it runs when the action runs, not when the
		/// view model is built.
		/// </summary>
		public BetActionsVM(BetVM betVM) : base(betVM)
		{
			AcceptAction = async () => await ChangeStatusAsync("BetProxy.AcceptAsync", BetProxy.AcceptAsync(betVM.Bet.Id));
			RejectAction = async () => await ChangeStatusAsync("BetProxy.DenyAsync", BetProxy.DenyAsync(betVM.Bet.Id));
			DeleteAction = async () => await DeleteBetAsync();
			ReminderAction = async () => await SendReminderAsync();
			CloseBetAction = async () => await CloseBetAsync();
			PerformBetAction = async () => await PerformBetAsync();
			PayupAction = async () => await PerformBetAsync();
			ShareBetAction = async () => await ShareBetAsync();
			PromoteBetAction = async () => await PromoteBetAsync();
			// ReplyVideoAction starts the navigation without awaiting it.
			ReplyVideoAction = () => NavigationHelper.SetDetailPageAsync(new PreCreateVideoReplyPage(betVM, null), NavTransitionStyle.Push);

			AcceptMenuItem = NewMenuItem("Accept", AcceptAction);
			RejectMenuItem = NewMenuItem("Reject", RejectAction);
			SendReminderMenuItem = NewMenuItem("Remind", ReminderAction);
			DeleteMenuItem = NewMenuItem("Delete", DeleteAction);
			CloseBetMenuItem = NewMenuItem("Close bet", CloseBetAction);
			PerformBetMenuItem = NewMenuItem("Perform bet", PerformBetAction);
			PayupBetMenuItem = NewMenuItem("Payup", PayupAction);
			VictoryMenuItem = NewMenuItem("Victory", PayupAction);
		}

		/// <summary>
		/// Each MenuItem gets its own Command around the shared Action, so the item and the Action
		/// property run the same code.
		/// </summary>
		static MenuItem NewMenuItem(string text, Action action)
		{
			return new MenuItem { Text = text, Command = new Command(action) };
		}

		/// <summary>
		/// The menu of a bet's cell, filled by EstablishActionsVM.
		/// </summary>
		public ObservableCollection<MenuItem> ContextActions { get; } = new ObservableCollection<MenuItem>();

		public MenuItem AcceptMenuItem { get; private set; }
		public MenuItem RejectMenuItem { get; private set; }
		public MenuItem SendReminderMenuItem { get; private set; }
		public MenuItem DeleteMenuItem { get; private set; }
		public MenuItem CloseBetMenuItem { get; private set; }
		public MenuItem PerformBetMenuItem { get; private set; }
		public MenuItem PayupBetMenuItem { get; private set; }
		public MenuItem VictoryMenuItem { get; private set; }

		public Action AcceptAction { get; private set; }
		public Action RejectAction { get; private set; }
		public Action DeleteAction { get; private set; }
		public Action ReminderAction { get; private set; }
		public Action CloseBetAction { get; private set; }
		public Action PerformBetAction { get; private set; }
		public Action PayupAction { get; private set; }
		public Action ShareBetAction { get; private set; }
		public Action PromoteBetAction { get; private set; }
		public Action ReplyVideoAction { get; private set; }

		/// <summary>
		/// The link is rebuilt from betVM.Bet.Id on every read.
		/// </summary>
		string ShareUrl
		{
			get { return "http://video.contoso.example/bet/video/" + betVM.Bet.Id; }
		}

		/// <summary>
		/// Optimistic: the like shows at once and is taken back if the server refuses it.
		/// </summary>
		public async void ToggleLikeBet()
		{
			// The new state is the opposite of HasLiked, so each call toggles. Example: Likes 10
			// and not liked shows 11 at once; a failed call brings it back to 10 and HasLiked to
			// false.
			var bet = betVM.Bet;
			var like = !bet.EdgeData.HasLiked;
			SetLiked(like);
			// Only a like is logged as a Liked hit, never an unlike, and it is logged before the
			// server answers.
			if (like)
				betVM.RalviBex.LogHit(BetHitType.Liked);

			var result = like ? await LikeProxy.LikeBetAsync(bet.Id) : await LikeProxy.UnlikeBetAsync(bet.Id);
			if (!result.IsSuccessStatusCode)
			{
				EventLogHelper.ProxyFailedWarning(like ? "LikeProxy.LikeBetAsync" : "LikeProxy.UnlikeBetAsync", result, bet.Id);
				SetLiked(!like);
			}
		}

		/// <summary>
		/// Keeps HasLiked and the Likes count in step (+1 or -1) and refreshes the NewsfeedItem so
		/// the feed shows the change.
		/// </summary>
		void SetLiked(bool liked)
		{
			betVM.Bet.EdgeData.HasLiked = liked;
			betVM.Bet.Hits.Likes += liked ? 1 : -1;
			betVM.NewsfeedItem.RefreshOnBet();
		}

		/// <summary>
		/// Optimistic, as the like is: a failed vote is taken back.
		/// </summary>
		public async Task VoteForAgainstBetMaker(bool forBetMaker)
		{
			var bet = betVM.Bet;
			// This always sets a vote and never toggles. On failure, SetVote with false subtracts
			// the vote just added, e.g. VotesUp 4 becomes 5 and then 4 again.
			SetVote(forBetMaker, true);
			var result = forBetMaker ? await VoteProxy.VoteBetUpAsync(bet.Id) : await VoteProxy.VoteBetDownAsync(bet.Id);
			if (!result.IsSuccessStatusCode)
			{
				EventLogHelper.ProxyFailedWarning(forBetMaker ? "VoteProxy.VoteBetUpAsync" : "VoteProxy.VoteBetDownAsync", result, bet.Id);
				SetVote(forBetMaker, false);
			}
		}

		/// <summary>
		/// Only the chosen side changes; the other side's flag and count stay as they are.
		/// </summary>
		void SetVote(bool forBetMaker, bool voted)
		{
			var bet = betVM.Bet;
			if (forBetMaker)
			{
				bet.EdgeData.HasVotedUp = voted;
				bet.Hits.VotesUp += voted ? 1 : -1;
			}
			else
			{
				bet.EdgeData.HasVotedDown = voted;
				bet.Hits.VotesDown += voted ? 1 : -1;
			}
		}

		public void DisplayActionSheet()
		{
			// BetActionSheetFactory.Instance is shared, so every call points its commands at this
			// bet. They must all be set before DisplayActionSheetForBet shows the sheet.
			var sheet = BetActionSheetFactory.Instance;
			sheet.ReportBetCommand = new Command(async () => await FlagBetAsync());
			sheet.ViewFullBetCommand = new Command(() => NavigationHelper.SetDetailPageAsync(new ManageBetPage(betVM), NavTransitionStyle.Push));
			sheet.RulesOfBetCommand = new Command(() => NavigationHelper.SetDetailPageAsync(new ContentPage {
				Title = betVM.Shared.TitleText,
				Content = new WebView { Source = betVM.Helpers.RulesUrl }
			}, NavTransitionStyle.Push));
			sheet.FollowBetCommand = new Command(async () => await FollowBetAsync());
			sheet.ReBetCommand = new Command(() => NavigationHelper.SetDetailPageAsync(new PreCreateChallengePage(), NavTransitionStyle.Push));
			// These reuse the same Actions as the context menu, so Payup and Victory both start
			// PerformBetAsync.
			sheet.DeleteBetCommand = new Command(DeleteAction);
			sheet.PerformBetCommand = new Command(PerformBetAction);
			sheet.CloseBetCommand = new Command(CloseBetAction);
			sheet.AcceptBetCommand = new Command(AcceptAction);
			sheet.RejectBetCommand = new Command(RejectAction);
			sheet.RemindBetCommand = new Command(ReminderAction);
			sheet.PayupBetCommand = new Command(PayupAction);
			sheet.VictoryBetCommand = new Command(PayupAction);
			sheet.DisplayActionSheetForBet(betVM);
		}

		public async Task ShareBetAsync()
		{
			// The Shared hit is logged before the share sheet opens, whether or not the user
			// finishes the share.
			betVM.RalviBex.LogHit(BetHitType.Shared);
			await DependencyService.Get<ISocialShare>().ShareAsync(betVM.Shared.TitleText, ShareUrl, SocialShareFilter.None);
		}

		/// <summary>
		/// Nominates the user's followers: shares the challenge with them.
		/// </summary>
		public async Task PromoteBetAsync()
		{
			// Unlike ShareBetAsync, this logs no hit; only the message differs, and the link is
			// the same.
			var message = string.Format("{0} nominates you for the challenge {1}", AppMain.Customer.Name, betVM.Shared.TitleText);
			await DependencyService.Get<ISocialShare>().ShareAsync(message, ShareUrl, SocialShareFilter.None);
		}

		/// <summary>
		/// Performing, paying up and claiming victory are all done by recording a video for the bet.
		/// </summary>
		public async Task PerformBetAsync()
		{
			// A new RalviBexVM is built around betVM for each navigation.
			await NavigationHelper.SetDetailPageAsync(new PreCreateResponseChallengePage(new RalviBexVM(betVM)), NavTransitionStyle.Push);
		}

		public async Task CloseBetAsync()
		{
			// The status call is invoked while the argument is evaluated, before ChangeStatusAsync
			// shows the HUD; that method only awaits it.
			await ChangeStatusAsync("BetProxy.SetStatusAsync", BetProxy.SetStatusAsync(betVM.Bet.Id, BetStatus.Closed));
		}

		/// <summary>
		/// Marks the bet's pending notification as seen; nothing to do when none is pending.
		/// </summary>
		public async Task ClearNotificationStatusAsync()
		{
			var bet = betVM.Bet;
			// A bet without an id has nothing on the server to acknowledge.
			if (bet.Id == null || bet.EdgeData.NotificationStatus != BetNotificationStatus.Pending)
				return;

			var result = await BetEdgeDataProxy.AcknowledgeAsync(bet.Id);
			if (!result.IsSuccessStatusCode)
			{
				EventLogHelper.ProxyFailedWarning("BetEdgeDataProxy.AcknowledgeAsync", result, bet.Id);
				// On failure the status stays Pending, so a later call tries again.
				return;
			}
			// Local state changes only after the server accepts, and the notification on
			// ManageBetPageVM is hidden to match.
			bet.EdgeData.NotificationStatus = BetNotificationStatus.Seen;
			betVM.ManageBetPageVM.ShowNotification = false;
		}

		/// <summary>
		/// Posts a comment on the bet; the comment count goes up once the server has it.
		/// </summary>
		public async Task<Response<BetPost>> SendTextPostAsync(string text)
		{
			// The post carries both the customer's id and the customer's light object.
			var post = new BetPost {
				BetId = betVM.Bet.Id,
				CustomerId = AppMain.Customer.Id,
				Customer = AppMain.Customer.ToLightObject(),
				Content = new CachedContent { Type = ContentType.Text, Text = text }
			};
			var result = await PostProxy.CreateAsync(post);
			if (!result.IsSuccessStatusCode)
			{
				EventLogHelper.ProxyFailedWarning("PostProxy.CreateAsync", result, post);
				// The failed response is still returned so the caller can check
				// IsSuccessStatusCode, and the count is left alone.
				return result;
			}
			// Example: Posts 3 becomes 4 only after success, then the newsfeed item is refreshed.
			betVM.Bet.Hits.Posts++;
			betVM.NewsfeedItem.RefreshOnBet();
			return result;
		}

		async Task SendReminderAsync()
		{
			var bet = betVM.Bet;
			// Before acceptance the reminder asks to accept; afterwards it asks to pay up.
			var toAccept = bet.Status == BetStatus.WaitingForAccept || bet.Status == BetStatus.PendingAccept;
			var result = toAccept ? await ReminderProxy.RemindToAcceptAsync(bet.Id) : await ReminderProxy.RemindToPayAsync(bet.Id, ReminderPitch.None);
			if (!result.IsSuccessStatusCode)
			{
				// A failed reminder is only logged; the user sees no message.
				EventLogHelper.ProxyFailedWarning(toAccept ? "ReminderProxy.RemindToAcceptAsync" : "ReminderProxy.RemindToPayAsync", result, bet.Id);
				return;
			}
			await AppMain.ShowMessageAsync(StringConstants.AppName, "Reminder sent", "OK");
		}

		async Task DeleteBetAsync()
		{
			// Nothing is sent unless the user confirms.
			if (!await AppMain.ShowMessageAsync("Delete", "Are you sure you want to delete this challenge ?", "Delete", "Cancel"))
				return;
			// This makes two server calls. CancelAsync runs first, and only if it succeeds is the
			// status set to Deleted, which also reloads the bet.
			var result = await BetProxy.CancelAsync(betVM.Bet.Id);
			if (!result.IsSuccessStatusCode)
			{
				EventLogHelper.ProxyFailedWarning("BetProxy.CancelAsync", result, betVM.Bet.Id);
				return;
			}
			await ChangeStatusAsync("BetProxy.SetStatusAsync", BetProxy.SetStatusAsync(betVM.Bet.Id, BetStatus.Deleted));
		}

		async Task FollowBetAsync()
		{
			var result = await FollowerProxy.FollowBetAsync(betVM.Bet.Id);
			if (!result.IsSuccessStatusCode)
			{
				EventLogHelper.ProxyFailedWarning("FollowerProxy.FollowBetAsync", result, betVM.Bet.Id);
				return;
			}
			// Set only after success, and no NewsfeedItem refresh follows.
			betVM.Bet.EdgeData.HasFollowed = true;
		}

		async Task FlagBetAsync()
		{
			// The report carries the customer id and a description naming the bet id, and the user
			// is told the outcome either way.
			var report = new Report { CustomerId = AppMain.Customer.Id, Description = "User generated report on bet " + betVM.Bet.Id };
			var result = await ReportProxy.CreateAsync(report);
			if (!result.IsSuccessStatusCode)
			{
				EventLogHelper.ProxyFailedWarning("ReportProxy.CreateAsync", result, betVM.Bet.Id);
				await AppMain.ShowMessageAsync(StringConstants.AppName, "The content could not be flagged at this time. Please try again layer.", "OK");
				return;
			}
			await AppMain.ShowMessageAsync(StringConstants.AppName, "The content was flagged successfully", "OK");
		}

		/// <summary>
		/// Runs a status call under the HUD, then reloads the bet so every part shows its new status.
		/// </summary>
		async Task ChangeStatusAsync(string proxyName, Task<Response> call)
		{
			// The HUD is shown before awaiting and hidden in finally, so it closes on failure, on
			// an early return or on an exception.
			var hud = DependencyService.Get<IHudService>();
			hud.ShowHud("Loading...");
			try
			{
				var result = await call;
				if (!result.IsSuccessStatusCode)
				{
					EventLogHelper.ProxyFailedWarning(proxyName, result, betVM.Bet.Id);
					return;
				}
				// The bet is reloaded rather than patched, so every field the server changed along
				// with the status reaches betVM.
				var reloaded = await BetProxy.GetAsync(betVM.Bet.Id);
				if (!reloaded.IsSuccessStatusCode)
				{
					EventLogHelper.ProxyFailedWarning("BetProxy.GetAsync", reloaded, betVM.Bet.Id);
					return;
				}
				betVM.SetBet(reloaded.Result);
			}
			finally
			{
				hud.HideHud();
			}
		}
	}
}
