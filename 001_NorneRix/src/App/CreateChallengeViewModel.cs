using System;
using System.Linq;
using NorneRix.DataObjects;
using NorneRix.Framework;
using Xamarin.Forms;

namespace NorneRix.App
{
	public enum ChallengeDuration
	{
		None,
		Day,
		Week,
		Month
	}

	/// <summary>
	/// The state and commands of the create-challenge flow: the recorded video and its title, the
	/// duration, public or private with the invited followers, and the share networks. Creating
	/// sends the bet through BetVM.CreateBetActions. EditChallengeViewModel reuses it for an
	/// existing challenge.
	/// </summary>
	public class CreateChallengeViewModel : BaseViewModel
	{
		static readonly Color SelectedColor = Color.FromHex("2C97DE");

		string title;
		bool isPrivate;
		bool canCreatePrivate;
		bool inviteFriend;
		ChallengeDuration duration;
		FollowersViewPagingVM followersViewPagingVM;

		/// <summary>
		/// A new challenge of the signed-in customer, who is its bet maker.
		/// </summary>
		public CreateChallengeViewModel() : this(NewChallenge())
		{
		}

		public CreateChallengeViewModel(BetVM betVM)
		{
			BetVM = betVM;
			// The recorder writes into the title content, so it must be a CachedContent.
			if (!(betVM.Bet.Title is CachedContent))
				betVM.Bet.Title = betVM.Bet.Title == null ? new CachedContent { Type = ContentType.Video } : new CachedContent(betVM.Bet.Title);
			if (!(betVM.Bet.Terms is CachedContent))
				betVM.Bet.Terms = betVM.Bet.Terms == null ? new CachedContent() : new CachedContent(betVM.Bet.Terms);
			title = betVM.Bet.Title.Text;
			isPrivate = betVM.Bet.Privacy == BetPrivacy.Private;

			CreateBetCommand = new Command(() => CreateBetAction());
			DeleteBetCommand = new Command(() => DeleteBetAction());
			RetakeCommand = new Command(() => RetakeAction());
			SetDayDurationCommand = new Command(() => Duration = ChallengeDuration.Day);
			SetWeekDurationCommand = new Command(() => Duration = ChallengeDuration.Week);
			SetMonthDurationCommand = new Command(() => Duration = ChallengeDuration.Month);
			SettwitterSelectedCommand = new Command(() => ToggleNetwork(SocialNetworkType.Twitter, "TwitterIcon"));
			SetfacebookSelectedCommand = new Command(() => ToggleNetwork(SocialNetworkType.Facebook, "FacebookIcon"));
			FriendSelectedCommand = new Command(() => FollowersViewPagingVM.IsFriendSelected = true);
		}

		static BetVM NewChallenge()
		{
			var betVM = new BetVM(BetType.CrowdDare);
			var bet = betVM.Bet;
			var customer = AppMain.Customer.ToLightObject();
			bet.ApplicationId = AppSettings.DefaultToDevServer ? FrameworkSettings.ChallangedApplicationIdDevelopment : FrameworkSettings.ChallangedApplicationIdLive;
			bet.CustomerId = customer.Id;
			bet.Customer = customer;
			bet.TeamFamily = BetTeamFamily.Group;
			bet.Privacy = BetPrivacy.All;
			bet.GetTeamBySide(BetTeamSide.BetMaker).Members.Add(new BetMember { CustomerId = customer.Id, Customer = customer, Status = BetMemberStatus.Confirmed });
			return betVM;
		}

		public Page Page { get; set; }

		public BetVM BetVM { get; private set; }

		/// <summary>
		/// The recorded video: the bet's title content.
		/// </summary>
		public CachedContent VideoContent
		{
			get { return BetVM.Bet.Title as CachedContent; }
		}

		public string Title
		{
			get { return title; }
			set
			{
				title = value;
				OnPropertyChanged("Title");
			}
		}

		public bool IsPrivate
		{
			get { return isPrivate; }
			set
			{
				isPrivate = value;
				OnPropertyChanged("IsPrivate");
				OnPropertyChanged("CreateButtonText");
			}
		}

		/// <summary>
		/// Set once the followers to invite have been picked, so the next create sends the bet.
		/// </summary>
		public bool CanCreatePrivate
		{
			get { return canCreatePrivate; }
			set
			{
				canCreatePrivate = value;
				OnPropertyChanged("CanCreatePrivate");
			}
		}

		public virtual bool CanDelete
		{
			get { return false; }
		}

		public bool CanEditTitle
		{
			get { return !CanDelete; }
		}

		public virtual string CreateButtonText
		{
			get { return IsPrivate ? "Next" : "Post Challenge"; }
		}

		public virtual string CreatePrivateButtonText
		{
			get { return "Post Challenge & Send Invites"; }
		}

		public ChallengeDuration Duration
		{
			get { return duration; }
			set
			{
				duration = value;
				foreach (var name in new[] { "Day", "Week", "Month" })
				{
					OnPropertyChanged(name + "DurationButtonBackgroundColor");
					OnPropertyChanged(name + "DurationButtonTextColor");
				}
			}
		}

		public Color DayDurationButtonBackgroundColor { get { return BackgroundColorFor(ChallengeDuration.Day); } }
		public Color WeekDurationButtonBackgroundColor { get { return BackgroundColorFor(ChallengeDuration.Week); } }
		public Color MonthDurationButtonBackgroundColor { get { return BackgroundColorFor(ChallengeDuration.Month); } }
		public Color DayDurationButtonTextColor { get { return TextColorFor(ChallengeDuration.Day); } }
		public Color WeekDurationButtonTextColor { get { return TextColorFor(ChallengeDuration.Week); } }
		public Color MonthDurationButtonTextColor { get { return TextColorFor(ChallengeDuration.Month); } }

		Color BackgroundColorFor(ChallengeDuration value)
		{
			return Duration == value ? SelectedColor : Color.Transparent;
		}

		Color TextColorFor(ChallengeDuration value)
		{
			return Duration == value ? Color.White : AppMasterStyle.ColorBtnDeselectBlue;
		}

		public Color FriendsButtonBackgroundColor { get { return SelectedColor; } }

		public Color FriendsButtonTextColor { get { return Color.White; } }

		#region Share networks

		BetMember Maker
		{
			get { return BetVM.Bet.GetMember(BetVM.Bet.CustomerId); }
		}

		bool IsSharedOn(SocialNetworkType network)
		{
			return Maker?.EnabledNetworks.Contains(network) == true;
		}

		/// <summary>
		/// Shares the challenge on the network from the bet maker's membership, or stops sharing it.
		/// </summary>
		void ToggleNetwork(SocialNetworkType network, string iconProperty)
		{
			var maker = Maker;
			if (maker == null)
				return;
			if (!maker.EnabledNetworks.Remove(network))
				maker.EnabledNetworks.Add(network);
			OnPropertyChanged(iconProperty);
		}

		public ImageSource TwitterIcon
		{
			get { return ResourceHelper.GetImageName("createchallenge", IsSharedOn(SocialNetworkType.Twitter) ? "twitter_selected" : "twitter", ".png"); }
		}

		public ImageSource FacebookIcon
		{
			get { return ResourceHelper.GetImageName("createchallenge", IsSharedOn(SocialNetworkType.Facebook) ? "facebook_selected" : "facebook", ".png"); }
		}

		#endregion

		#region Invited followers

		public FollowersViewPagingVM FollowersViewPagingVM
		{
			get { return followersViewPagingVM ?? (followersViewPagingVM = new FollowersViewPagingVM()); }
		}

		/// <summary>
		/// Whether the follower last passed to FriendSelected is now invited.
		/// </summary>
		public bool InviteFriend
		{
			get { return inviteFriend; }
			private set
			{
				inviteFriend = value;
				OnPropertyChanged("InviteFriend");
			}
		}

		/// <summary>
		/// Invites the follower as an opponent, or takes the invite back when already invited.
		/// </summary>
		public void FriendSelected(CustomerLight customer)
		{
			var opponents = BetVM.TeamManagement.OpponentTeam.Team.Members;
			var member = opponents.FirstOrDefault(m => m.CustomerId == customer.Id);
			if (member != null)
				opponents.Remove(member);
			else
				opponents.Add(new BetMember { CustomerId = customer.Id, Customer = customer, Status = BetMemberStatus.Pending });
			InviteFriend = member == null;
			OnPropertyChanged("InviteesListText");
		}

		public string InviteesListText
		{
			get { return string.Join(", ", BetVM.TeamManagement.OpponentTeam.Team.Members.Select(m => m.Customer?.Name)); }
		}

		public Command FriendSelectedCommand { get; private set; }

		#endregion

		public Command CreateBetCommand { get; private set; }
		public Command DeleteBetCommand { get; private set; }
		public Command RetakeCommand { get; private set; }
		public Command SetDayDurationCommand { get; private set; }
		public Command SetWeekDurationCommand { get; private set; }
		public Command SetMonthDurationCommand { get; private set; }
		public Command SettwitterSelectedCommand { get; private set; }
		public Command SetfacebookSelectedCommand { get; private set; }

		/// <summary>
		/// A private challenge first opens the page to pick the followers to invite; the create
		/// there posts it. The expiry runs from now for the chosen duration.
		/// </summary>
		protected virtual async void CreateBetAction()
		{
			if (IsPrivate && !CanCreatePrivate)
			{
				var invitePage = new PostPrivateChallengePage();
				await Page.Navigation.PushAsync(invitePage);
				invitePage.ViewModel = this;
				CanCreatePrivate = true;
				return;
			}

			var hud = DependencyService.Get<IHudService>();
			hud.ShowHud("Loading...");

			var bet = BetVM.Bet;
			switch (Duration)
			{
				case ChallengeDuration.Day:
					bet.Expires = DateTime.UtcNow.AddDays(1);
					break;
				case ChallengeDuration.Week:
					bet.Expires = DateTime.UtcNow.AddDays(7);
					break;
				case ChallengeDuration.Month:
					bet.Expires = DateTime.UtcNow.AddDays(30);
					break;
			}
			bet.Privacy = IsPrivate ? BetPrivacy.Private : BetPrivacy.All;
			VideoContent.Text = Title;
			VideoContent.Type = ContentType.Video;

			var res = await BetVM.CreateBetActions.SendBetAsync();
			hud.HideHud();

			if (res.IsSuccessStatusCode)
			{
				await Page.DisplayAlert("Success", "Your challenge is posted", "OK");
				await NavigationHelper.SetDetailPageAsync(new ChallengesPage(), NavTransitionStyle.Swap);
			}
		}

		/// <summary>
		/// A challenge not yet posted has nothing to delete: it is dropped and the user goes back.
		/// </summary>
		protected virtual async void DeleteBetAction()
		{
			await NavigationHelper.PopDetailPageAsync();
		}

		/// <summary>
		/// Back to the recorder for another take.
		/// </summary>
		protected virtual async void RetakeAction()
		{
			await Page.Navigation.PopAsync();
		}
	}
}
