/*
 * Presents one piece of posted content (a bet response, a post or bare content) as a bindable
 * object for Xamarin.Forms views. Constructors wrap the content in CachedContent, set the creator
 * and timestamp, and wire commands; the response constructor also fills the title, prize flag and
 * counters through SetResponse. Counters and icons are read from the current BetResponse when
 * requested, and PropertyChanged is raised by hand after each change so bindings read them again.
 * Logged hits feed a static pool of recently active instances whose totals one repeating timer
 * refreshes from the hit service, and logout empties that pool. Button commands drive liking,
 * commenting, prize picking, deletion, reporting and sharing through proxies and navigation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Forms;

using NorneRix.App;
using NorneRix.App.Extensions.NumericExtensions;
using NorneRix.Communication;
using NorneRix.DataFilters;
using NorneRix.DataObjects;
using NorneRix.Proxies;


namespace NorneRix.Framework
{
	/// <summary>
	/// Most computed properties depend on the privately set response and on responseBetVM. Both
	/// stay null for content built without a BetResponse, so the count and icon getters check
	/// response before reading from it.
	/// </summary>
	public class ContentViewModel : INotifyPropertyChanged, IChallangeContent {
		private CustomerLight creator;
		private string betTimeString;
		private DateTime betTime;
		private int rebets;
		private bool _showRebets;
		private bool _showComments;
		private bool _showLikes;
		private bool _showPrize;
		private BetVM responseBetVM;
		private BetPost post;
		private Content _content;
		/// <summary>
		/// Set by an AutoPlay hit and cleared by the next PlayedToEnd, so a play to the end only
		/// counts when an autoplay on this instance came before it.
		/// </summary>
		private bool justPlayed;
		/// <summary>
		/// Shared by all instances. It is only ever set to true, when the first refresh timer
		/// starts, so later pool updates just edit the list and do not start another timer.
		/// </summary>
		private static bool isPoolRunning;
		private CustomerViewModel Customer;


		/// <summary>
		/// Chains through the Content constructor so that CreatorPressed and the other commands are
		/// wired. It then takes the title from the content text and the creator from the post's
		/// customer. Likes, comments and rebets are hidden because response stays null here.
		/// </summary>
		public ContentViewModel(BetPost post)
			: this(post.Content) {
			this.post = post;

			ContentTime = post.Created;
			Title = Content.Text;
			// The "MMMM d, yyyy" pattern gives the full month name, the day without a leading zero
			// and a four-digit year, followed by the response suffix.
			SubHeader = (post.Created.ToString("MMMM d, yyyy") ?? string.Empty) + " • Response";
			Creator = post.Customer;
			ShowMenu = true;
			ShowLikes = false;
			ShowComments = false;
			ShowRebets = false;
			TapSocialShareCommand = new Command(TapSocialShareMethod);
			TapPublishCommand = new Command(TapPublishMethod);
		}

		/// <summary>
		/// responseBetVM must be assigned before SetResponse, because SetResponse reads it to
		/// decide ShowPrize.
		/// </summary>
		public ContentViewModel(BetResponse response, BetVM responseBetVM)
			: this(response.Content) {
			this.responseBetVM = responseBetVM;
			SetResponse(response);
			SubHeader = (response.Created.ToString("MMMM d, yyyy") ?? string.Empty) + " • Response";
			ShowMenu = true;
			ShowLikes = true;
			ShowComments = true;
			ShowRebets = false;
			TapSocialShareCommand = new Command(TapSocialShareMethod);
			TapPublishCommand = new Command(TapPublishMethod);
		}


		/// <summary>
		/// A null customer falls back to the app's current customer view model. Creator comes from
		/// that customer, not from the content.
		/// </summary>
		public ContentViewModel(CustomerViewModel customer, Content content)
			: this() {
			Customer = customer ?? AppMain.CustomerViewModel;

			// The stored Content is therefore always a CachedContent for constructors that pass
			// through here.
			if (!(content is CachedContent))
				content = new CachedContent(content);

			Content = content;
			ContentTime = content.Created;

			Creator = (Customer).Customer;

			LikeBetCommand = new Command(ToggleLikeBet);
			TapCommentsCommand = new Command(ShowCommentsAction);
			TapPrizeCommand = new Command(TapPrize);
			ShowBetCommentCommand = new Command(ShowCommentsAction);
			DisplayActionSheetCommand = new Command(DisplayActionSheet);
			TapSocialShareCommand = new Command(TapSocialShareMethod);
			TapPublishCommand = new Command(TapPublishMethod);
		}


		public ContentViewModel(Content content)
			: this() {
			if (!(content is CachedContent))
				content = new CachedContent(content);

			Content = content;
			ContentTime = content.Created;

			LikeBetCommand = new Command(ToggleLikeBet);
			TapCommentsCommand = new Command(ShowCommentsAction);
			TapPrizeCommand = new Command(TapPrize);
			ShowBetCommentCommand = new Command(ShowCommentsAction);
			DisplayActionSheetCommand = new Command(DisplayActionSheet);
			TapSocialShareCommand = new Command(TapSocialShareMethod);
			TapPublishCommand = new Command(TapPublishMethod);
		}


		/// <summary>
		/// Defaults to true, so the menu shows unless a constructor or binding turns it off.
		/// </summary>
		private bool _showMenu = true;
		/// <summary>
		/// Every other constructor chains here, either directly or through the Content constructor,
		/// so CreatorPressed is always set.
		/// </summary>
		public ContentViewModel() {
			CreatorPressed = new Command(CreatorPressedAction);
			TapSocialShareCommand = new Command(TapSocialShareMethod);
			TapPublishCommand = new Command(TapPublishMethod);
		}


		public ContentViewModel(Content content, string title)
			: this(content) {
			Title = title;
			TapSocialShareCommand = new Command(TapSocialShareMethod);
			TapPublishCommand = new Command(TapPublishMethod);
		}


		public event PropertyChangedEventHandler PropertyChanged;

		void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}


		public string Title { get; set; }


		public string SubHeader { get; set; }


		public string CreatorName { get; set; }


		public string CreatorFullName { get; set; }


		public CustomerLight Creator {
			get { return creator; }
			// Display names are worked out only at assignment time. Null gives
			// "UNKNOWN"/"Unknown"; otherwise the short name is upper-cased, and the full name
			// falls back to UserName when Name is blank or whitespace.
			set {
				if (creator == value)
					return;

				creator = value;
				if (value == null) {
					CreatorName = "UNKNOWN";
					CreatorFullName = "Unknown";
					return;
				}

				CreatorName = creator.GetShortName().ToUpper();
				CreatorFullName = !string.IsNullOrWhiteSpace(creator.Name)
					? creator.Name : creator.UserName;
			}
		}


		public string BetTimeString {
			get { return betTimeString; }
			set {
				if (betTimeString == value)
					return;
				betTimeString = value;
				OnPropertyChanged("BetTimeString");
			}
		}


		public DateTime ContentTime {
			get { return betTime; }
			// SetTime runs only when the value actually changes, which starts the
			// self-rescheduling refresh for recent content.
			set {
				if (betTime == value)
					return;
				betTime = value;

				SetTime();
			}
		}


		/// <summary>
		/// Formats the age of the content and, while it is under one hour old, schedules a one-shot
		/// timer (the callback returns false) that reruns SetTime on the main thread one second
		/// later. For example, at 59m 58s it ticks twice more, then stops once TotalHours reaches
		/// 1. betTime is compared with UtcNow, so it is treated as UTC. A future time gives a
		/// negative difference and keeps ticking with "Just now".
		/// </summary>
		private void SetTime()
		{
			BetTimeString = FormatTime(betTime);

			var diff = DateTime.UtcNow - betTime;
			var wait = TimeSpan.MaxValue;

			if (diff.TotalHours < 1)
				wait = TimeSpan.FromSeconds(1);

			if (wait < TimeSpan.MaxValue) {
				Device.StartTimer(wait, () => {
					Device.BeginInvokeOnMainThread(() => SetTime());
					return false;
				});
			}
		}


		/// <summary>
		/// With no response the value is "0"; otherwise the like count goes through the
		/// ToHumanFriendlyCount extension.
		/// </summary>
		public string LikesString {
			get {
				if (response == null)
					return "0";

				return response.Hits.Likes.ToHumanFriendlyCount();
			}
		}


		public int LikesCount
		{
			get
			{
				if (response == null)
					return 0;

				return (int)response.Hits.Likes;
			}
		}


		public string CommentsString {
			get {
				if (response == null)
					return "0";

				return response.Hits.Posts.ToHumanFriendlyCount();
			}
		}


		/// <summary>
		/// The Rebets setter raises no notification. RebetsString is only announced again when
		/// Content is assigned.
		/// </summary>
		public string RebetsString {
			get {
				return rebets.ToHumanFriendlyCount();
			}
		}


		public int Rebets {
			get { return rebets; }
			set {
				if (rebets == value)
					return;

				rebets = value;
			}
		}


		public bool ShowMenu
		{
			get { return _showMenu; }
			set
			{
				_showMenu = value;
				OnPropertyChanged("ShowMenu");
			}
		}


		public bool ShowRebets {
			get { return _showRebets; }
			set { _showRebets = value; OnPropertyChanged("ShowRebets"); }
		}


		public bool ShowComments
		{
			get { return _showComments; }
			set { _showComments = value; OnPropertyChanged("ShowComments"); }
		}


		public bool ShowPrize {
			get {
				return _showPrize;
			}
			set {
				_showPrize = value;
				OnPropertyChanged("ShowPrize");
			}
		}


		public bool ShowLikes {
			get { return _showLikes; }
			set { _showLikes = value; OnPropertyChanged("ShowLikes"); }
		}


		public ImageSource RebetsIcon
		{
			get
			{
				return BetCommentCellStyle.RebetIconSource;
			}
		}


		/// <summary>
		/// Shows the activated icon whenever the response has any posts, and the plain icon when
		/// there is no response.
		/// </summary>
		public ImageSource CommentsIcon
		{
			get
			{
				var hasComments = false;
				if (response != null)
					hasComments = (response.Hits.Posts != 0);

				var source = hasComments
					? BetCommentCellStyle.CommentActivatedIconSource
					: BetCommentCellStyle.CommentIconSource;

				return source;
			}
		}


		public ImageSource LikesIcon
		{
			get
			{
				var hasLiked = false;
				if (response != null)
					hasLiked = response.EdgeData.HasLiked;

				var source = hasLiked
					? BetCommentCellStyle.LikeActivatedIconSource
					: BetCommentCellStyle.LikeIconSource;

				return source;
			}
		}


		/// <summary>
		/// With no response the activated icon is returned; with a response the icon follows
		/// HasWon.
		/// </summary>
		public ImageSource PrizeIcon
		{
			get
			{
				var iAmTheUserAndHaveWon = true;

				if(response != null)
					iAmTheUserAndHaveWon = response.HasWon;
					

				var source = iAmTheUserAndHaveWon
					? BetCommentCellStyle.PrizeActivatedIconSource
					: BetCommentCellStyle.PrizeIconSource;

				return source;
			}
		}


		public bool ShowRibbon
		{
			get
			{

				if (response == null)
					return false;

				if(response.HasWon)
					return true;

				return false;
			}
		}



		/// <summary>
		/// Returns the ribbon image whenever a response exists, whatever HasWon says; ShowRibbon
		/// reports the win separately.
		/// </summary>
		public FileImageSource RibbonSource {
			get {
				if (response != null)
					return new FileImageSource() { File = AppMasterStyle.WinnerRibbon };

				return null;
			}
		}


		public string PostId {
			get { return (post != null) ? post.Id : null; }
		}


		public BetResponse response {
			get;
			private set;
		}


		/// <summary>
		/// Assigning Content raises notifications for every counter, icon and verified flag that
		/// bindings may show.
		/// </summary>
		public Content Content {
			get {
				return _content;
			}

			protected set {
				_content = value;
				OnPropertyChanged("RebetsString");
				OnPropertyChanged("RebetsIcon");
				OnPropertyChanged("CommentsString");
				OnPropertyChanged("CommentsIcon");
				OnPropertyChanged("LikesString");
				OnPropertyChanged("LikesIcon");
				OnPropertyChanged("ShowVerified");
			}
		}


		/// <summary>
		/// Checks run in order: a won response gives empty text first. For an open bet viewed by
		/// someone other than its creator, "delete" appears only when the current customer created
		/// this response and the bet's expiry is still ahead; a missing expiry counts as expired.
		/// Otherwise the text follows ShowPrize. TapPrize compares against the exact "delete"
		/// string.
		/// </summary>
		public string JoinText {
			get {
				if (response?.HasWon == true)
					return string.Empty;

				if (responseBetVM != null && !responseBetVM.Helpers.IsUserBetCreator && responseBetVM.Helpers.IsBetOpen) {
					// Both sides are converted to UTC so the expiry comparison does not depend on
					// the device time zone.
					var isExpired = !responseBetVM.Bet.Expires.HasValue || responseBetVM.Bet.Expires.Value.ToUniversalTime() < DateTime.Now.ToUniversalTime();
					return AppMain.Customer.Id == Creator.Id && !isExpired ? "delete" : string.Empty;
				}

				return ShowPrize
						? "Picker Winner"
						: string.Empty;
			}
		}

		public string WinnerRibonText {
			get {
				// the text on a ribbon is 'Winner'

				return response?.HasWon == true
				? "Winner"
				: string.Empty;
			}
		}


		#region // Hits

		public string HitsString
		{
			get
			{
				return HitsCount.ToString();
			}
		}

		/// <summary>
		/// The private setter writes into response.Hits.Total when a response exists, and in every
		/// case notifies both HitsCount and HitsString.
		/// </summary>
		public long HitsCount
		{
			get
			{

				if (response == null)
					return 0;

				return response.Hits.Total;
			}
			private set
			{
				if (response != null)
					response.Hits.Total = value;

				OnPropertyChanged("HitsCount");
				OnPropertyChanged("HitsString");
			}
		}


		/// <summary>
		/// The hit type decides whether the local total goes up and whether the hit is recorded in
		/// HitCache under response.Id, so those types need a response. Trace: AutoPlay sets
		/// justPlayed; a later PlayedToEnd clears it, adds one to HitsCount and records the hit. A
		/// second PlayedToEnd with no new AutoPlay changes nothing. Every call then puts this
		/// instance into the refresh pool.
		/// </summary>
		public void LogHit(BetResponseHitType hitType)
		{

			// increment hit
			var incrementHits = false;
			var headerHasHits = false;
			var autoRefreshHits = true;
			var logToApi = false;

			// Hit types not listed here set no flags but still reach the pool update below.
			switch (hitType)
			{
				case BetResponseHitType.Replayed:
				case BetResponseHitType.Shared:
				case BetResponseHitType.Impression:
						logToApi = true;
						headerHasHits = true;
					break;

				case BetResponseHitType.CommentPosted:
				case BetResponseHitType.Liked:
						logToApi = true;
					break;

				case BetResponseHitType.AutoPlay:
						justPlayed = true;
						headerHasHits = true;
						logToApi = true;
					break;

				case BetResponseHitType.PlayedToEnd:
					if (justPlayed)
					{
						justPlayed = false;
						headerHasHits = true;
						incrementHits = true;
						logToApi = true;
					}
					break;
			}

			if (incrementHits)
				HitsCount++;
			
			if(headerHasHits)
				HitCache.RecordResponseHit(response.Id, hitType);

			if (autoRefreshHits)
				AutoRefreshHitCount(this);
		}

		/// <summary>
		/// Kept in order of activity: index 0 is the least recently active entry and the end is the
		/// most recent.
		/// </summary>
		static readonly List<ContentViewModel> autoRefreshPool = new List<ContentViewModel> ();
		static readonly int autoRefreshPoolSize = 4;

		/// <summary>
		/// An instance already in the pool is moved to the end. A new one is appended, and once
		/// Count reaches autoRefreshPoolSize the entry at index 0 is dropped. Example: [A,B,C] plus
		/// D gives four entries, A is removed, leaving [B,C,D].
		/// </summary>
		static void AutoRefreshHitCount(ContentViewModel contentVM)
		{
			var found = ContentViewModel.autoRefreshPool.FirstOrDefault(x => x == contentVM) != null;
			if (found)
			{
				// bring to top of poll
				autoRefreshPool.Remove(contentVM);
				autoRefreshPool.Add(contentVM);
				return;
			}

			autoRefreshPool.Add(contentVM);
			if (autoRefreshPool.Count >= autoRefreshPoolSize) {
				// remove top (least recently active)
				autoRefreshPool.RemoveAt(0);
			}

			// only start one poll at a time
			if (isPoolRunning)
				return;

			// Removing the handler before adding it keeps a single OnLogOut subscription.
			isPoolRunning = true;
			AppMain.OnLogOut -= OnLogOut;
			AppMain.OnLogOut += OnLogOut;
			// poll every n sconds
			var interval = FrameworkSettings.HitsFetchInterval;
			// The callback returns true, so the timer repeats every HitsFetchInterval seconds.
			// Each tick requests totals for all pooled response ids in one call. A failure is
			// logged and left for the next tick. Totals only ever rise: a server value at or below
			// the local count is ignored, so local PlayedToEnd increments are kept.
			Device.StartTimer(TimeSpan.FromSeconds(interval), () => {
				Device.BeginInvokeOnMainThread(async () => {

					if (autoRefreshPool.Count == 0)
					{
						// nothing to refresh on cleared pool
						return;
					}

					// The snapshot keeps the await from seeing pool changes made by LogHit or
					// logout while the request is in flight.
					var pool = new List<ContentViewModel>(autoRefreshPool);

					var keys = new List<string>();
					foreach (var cvm in pool)
						keys.Add(cvm.response.Id);

					var response = await HitProxy.GetBetResponseHitsAsync(keys);
					if (!response.IsSuccessStatusCode)
					{
						EventLogHelper.ProxyFailedWarning("HitProxy.GetBetResponseHitsAsync", response);
						return;
					}

					foreach (var item in response.Result)
					{

						// Matches results by response id and updates the first pooled instance
						// with that id.
						var found = pool.FirstOrDefault(x => x.response.Id.Equals(item.Key));
						if (found != null && item.Value.Total > found.HitsCount)
							found.HitsCount = item.Value.Total;
					}

				});
				return true;
			});
		}


		/// <summary>
		/// Clears the pool; the timer keeps running but returns early from each tick while the pool
		/// is empty.
		/// </summary>
		static void OnLogOut()
		{
			ContentViewModel.autoRefreshPool.Clear();
		}
		#endregion

		#region // tap creator

		public Command CreatorPressed { get; }
		/// <summary>
		/// Opens the creator's profile as a pushed detail page; the navigation task is not awaited.
		/// </summary>
		void CreatorPressedAction()
		{
			var page = new ViewProfilePage(new CustomerViewModel(Creator));
			NavigationHelper.SetDetailPageAsync(page, NavTransitionStyle.Push);
		}

		#endregion

		#region // Binding Helpers

		/// <summary>
		/// Stores the response, then refreshes the title ("&lt;null&gt;" when the text is blank),
		/// time and creator. ShowPrize is true for the bet creator on an open bet; for other users
		/// on an open bet it is true only if they created this response; otherwise it is false. It
		/// ends with like and comment notifications, which is why the optimistic updates call it
		/// after each change.
		/// </summary>
		private void SetResponse(BetResponse response)
		{
			this.response = response;

			if (String.IsNullOrWhiteSpace(response.Content.Text))
			{
				Title = "<null>";
			}
			else
			{
				Title = response.Content.Text;
			}
			ContentTime = response.Created;
			Creator = response.Customer;

			if (responseBetVM != null && responseBetVM.Helpers.IsUserBetCreator && responseBetVM.Helpers.IsBetOpen)
			{
				ShowPrize = true;
			}
			else
			{
				ShowPrize = false;

				if (responseBetVM != null && !responseBetVM.Helpers.IsUserBetCreator && responseBetVM.Helpers.IsBetOpen)
				{
					ShowPrize = AppMain.Customer.Id == Creator.Id;
				}
			}

			OnPropertyChanged("LikesIcon");
			OnPropertyChanged("LikesString");
			OnPropertyChanged("CommentsIcon");
			OnPropertyChanged("CommentsString");
		}

		/// <summary>
		/// Buckets the age of the content. Examples: 3s gives "Just now", 42s gives "42s", 125s
		/// gives "2m 5s", 5h30m gives "5h", 3 days gives "3d". Anything a week or older shows the
		/// local time as "MMM d, h tt". The minutes bucket adds the leftover seconds through
		/// td.Seconds.
		/// </summary>
		private string FormatTime(DateTime fromTime)
		{

			var str = string.Empty;

			var td = DateTime.UtcNow - fromTime;
			if (td.TotalSeconds < 5)
			{
				str += "Just now";
			}
			else if (td.TotalMinutes < 1)
			{
				var seconds = (int)(td.TotalSeconds);
				str += seconds + "s";
			}
			else if (td.TotalHours < 1)
			{
				var minutes = (int)(td.TotalMinutes);
				str += minutes + "m";

				var seconds = td.Seconds;
				str += " " + seconds + "s";
			}
			else if (td.TotalHours < 24)
			{
				var hours = (int)(td.TotalHours);
				str += hours + "h";
			}
			else if (td.TotalDays < 7)
			{
				var days = (int)(td.TotalDays);
				str += days + "d";
			}
			else
			{
				str += fromTime.ToLocalTime().ToString("MMM d, h tt");
			}

			return str;
		}
		#endregion

		#region // Button Methods

		public Command LikeBetCommand { get; private set; }

		/// <summary>
		/// toggle like button controller
		/// </summary>
		public async void ToggleLikeBet()
		{

			// Optimistic toggle: the local flag and count change first and SetResponse refreshes
			// the bindings, then the server is called, and a failed call undoes the local change.
			// Only liking logs a Liked hit. A response is required.
			var hasLiked = response.EdgeData.HasLiked;

			// optimistic UI
			if (hasLiked)
			{
				// unlike local
				response.EdgeData.HasLiked = false;
				response.Hits.Likes--;
				SetResponse(response);

				// unlike server
				var result = await LikeProxy.UnlikeBetResponseAsync(response.Id);
				if (!result.IsSuccessStatusCode)
				{
					EventLogHelper.ProxyFailedWarning("LikeProxy.UnlikeBetResponseAsync", result, response.Id);

					// restore like local
					response.EdgeData.HasLiked = true;
					response.Hits.Likes++;
					SetResponse(response);
				}
			}
			else
			{
				LogHit(BetResponseHitType.Liked);

				// like local
				response.EdgeData.HasLiked = true;
				response.Hits.Likes++;
				SetResponse(response);

				// like server
				var upResult = await LikeProxy.LikeBetResponseAsync(response.Id);
				if (!upResult.IsSuccessStatusCode)
				{
					EventLogHelper.ProxyFailedWarning("LikeProxy.LikeBetResponseAsync", upResult, response.Id);

					// unlike local
					response.EdgeData.HasLiked = false;
					response.Hits.Likes--;
					SetResponse(response);
				}
			}
		}

		public Command TapCommentsCommand { get; private set; }

		public Command TapPrizeCommand { get; private set; }

		public Command ShowBetCommentCommand { get; private set; }

		public Command DisplayActionSheetCommand { get; private set; }


		public bool ShowVerified
		{
			get
			{
				if (Creator != null && Creator.Verified) {
					return true;
				}

				return false;
			}
		}


		/// <summary>
		/// Builds a comment on the current response, authored by the signed-in customer.
		/// </summary>
		private BetResponsePost CreateResponsePost()
		{
			BetResponsePost post = new BetResponsePost();
			post.BetResponseId = response.Id;
			post.CustomerId = AppMain.Customer.Id;
			post.Customer = AppMain.Customer.ToLightObject();

			return post;
		}

		/// <summary>
		/// The local post counters rise only after the server accepts the post. A failed result is
		/// returned unchanged so the caller can inspect it.
		/// </summary>
		public async Task<Response<BetResponsePost>> SendTextPostAsync(string text)
		{
			var resultcontent = new CachedContent { Type = ContentType.Text, Text = text };
			BetResponsePost responsePost = CreateResponsePost();
			responsePost.Content = resultcontent;
			var result = await PostProxy.CreateAsync(responsePost);
			if (!result.IsSuccessStatusCode)
			{
				EventLogHelper.ProxyFailedWarning("PostProxy.CreateAsync", result, responsePost.ToString());
				return result;
			}

			// update comments local count optimistically
			response.Hits.Posts++;
			response.EdgeData.PostsCount++;
			SetResponse(response);
			return result;
		}


		/// <summary>
		/// For the bet creator on an open bet, it selects this response as the winner and swaps to
		/// the news feed. Otherwise, when JoinText is "delete", it asks for confirmation, deletes
		/// the response and hides the HUD on both success and failure. responseBetVM is read first,
		/// so it must be set.
		/// </summary>
		public async void TapPrize()
		{
			if (responseBetVM.Helpers.IsBetOpen && responseBetVM.Helpers.IsUserBetCreator)
			{
				// load winners screen
				await responseBetVM.RalviBex.SelectWinningResponse(response);
				await NavigationHelper.SetDetailPageAsync(new NewsFeedPage(), NavTransitionStyle.Swap);
			}
			else if (JoinText == "delete")
			{
				var ok = await AppMain.ShowMessageAsync("Are You Sure?",
					"\nDeleting the response will remove it. \n\nAre you sure?",
					"DELETE", "CANCEL");

				if (ok)
				{
					var hud = DependencyService.Get<IHudService>();
					hud.ShowHud("Loading...");
					var result = await BetResponseProxy.DeleteBetResponse(response.Id);
					if (!result.IsSuccessStatusCode)
					{
						EventLogHelper.ProxyFailedWarning("BetProxy.CancelAsync", result, response.Id);
						hud.HideHud();
						return;
					}

					hud.HideHud();
					await NavigationHelper.SetDetailPageAsync(PageId.NewsFeed, NavTransitionStyle.Swap);
				}
			}
		}


		public void ShowCommentsAction()
		{
			NavigationHelper.PushModalAsync(new ResponseCommentsPage(this), true);
		}


		/// <summary>
		/// The command properties sit on a shared factory instance, so they are reassigned before
		/// each display to target this view model. The bet owner's id is passed when a bet view
		/// model exists.
		/// </summary>
		public void DisplayActionSheet()
		{
			// share action first
			BetActionSheetFactory.Instance.ShareBetCommand = new Command(ShareAction);
			BetActionSheetFactory.Instance.ReportBetCommand = new Command(FlagAction);
			BetActionSheetFactory.Instance.VideoReplyCommand = new Command(ReplyVideoAction);

			if (responseBetVM != null)
				BetActionSheetFactory.Instance.DisplayActionSheetForBet(this, responseBetVM.Bet.CustomerId);
			else
				BetActionSheetFactory.Instance.DisplayActionSheetForBet(this,null);
		}

		public async void ReplyVideoAction() {
			var prePage = new PreCreateVideoReplyPage(responseBetVM, response);
			await NavigationHelper.SetDetailPageAsync(prePage, NavTransitionStyle.Push);
		}


		private void ShareAction()
		{
			responseBetVM.Actions.ShareBetAction();
		}


		/// <summary>
		/// Files a report from the current customer, adding the response id when there is one. The
		/// result message is awaited before the HUD is hidden.
		/// </summary>
		private async void FlagAction()
		{
			var u = new Report();

			u.CustomerId = AppMain.Customer.Id;
			if (response != null)
			{
				u.ResponseId = response.Id;
			}
			u.Description = "User generated report";

			var hud = DependencyService.Get<IHudService>();
			hud.ShowHud("Loading...");

			var result = await ReportProxy.CreateAsync(u);
			if (!result.IsSuccessStatusCode)
			{
				EventLogHelper.ProxyFailedWarning("ReportProxy.CreateAsync", result, response?.Id);
				await AppMain.ShowMessageAsync(StringConstants.AppName, "The content could not be flagged at this time. Please try again layer.", "OK", null);
				hud.HideHud();
				return;
			}

			await AppMain.ShowMessageAsync(StringConstants.AppName, "The content was flagged successfully", "OK", null);
			hud.HideHud();
		}


		/// <summary>
		/// Empty when there is no bet view model; otherwise the bet helpers' ending text.
		/// </summary>
		public string ChallengedStatusText
		{
			get
			{
				return responseBetVM == null
					? string.Empty
					: responseBetVM.Helpers.EndingText;
			}
		}


		public Command TapPublishCommand { get; private set; }

		/// <summary>
		/// if attached to new bet, join it
		/// </summary>
		async void TapPublishMethod()
		{
			// Does nothing without a bet view model. Otherwise a fresh BetVM for the same bet
			// joins the challenge, then the response-creation page is pushed without being
			// awaited.
			if (responseBetVM == null)
				return;
			BetVM newBetVM = new BetVM(responseBetVM.Bet);
			await newBetVM.RalviBex.JoinChallengeAsync();

			NavigationHelper.SetDetailPageAsync(new PreCreateResponseChallengePage(new RalviBexVM(newBetVM)), NavTransitionStyle.Push);
		}


		/// <summary>
		/// A verified creator viewing their own content gets a disabled button first; in other
		/// cases the button is enabled only while the related bet is open.
		/// </summary>
		public bool TopRightButtonEnabled
		{
			get
			{
				if (Creator.Verified && Creator.Id == AppMain.Customer.Id)
					return false;

				if (responseBetVM != null && responseBetVM.Helpers.IsBetOpen)
					return true;

				return false;
			}
		}

		public bool BottomRightButtonEnabled
		{
			get
			{
				return false;
			}
		}


		public Command TapSocialShareCommand { get; private set; }

		/// <summary>
		/// Shares the response text with a link built from the response id, and does nothing when
		/// there is no response.
		/// </summary>
		async void TapSocialShareMethod()
		{
			if (response == null)
				return;
			Console.WriteLine("response share : http://video.contoso.example/response/video/"+response.Id);
			ISocialShare shareService = DependencyService.Get<ISocialShare>();
			await shareService.ShareAsync(response.Content.Text, "http://video.contoso.example/response/video/" + response.Id, SocialShareFilter.None);
		}


		#endregion
	}
}
