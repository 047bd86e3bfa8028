using System;
using System.ComponentModel;
using System.Threading.Tasks;
using NorneRix.DataObjects;
using Xamarin.Forms;

namespace NorneRix.Framework
{
	/// <summary>
	/// Everything the app shows and does for one bet (challenge). Each part is a view model built on
	/// this one; SetBet hands a new copy of the bet to all of them.
	/// </summary>
	public class BetVM : INotifyPropertyChanged, IChallangeContent
	{
		/// <summary>
		/// A new, empty bet of the given type: a challenge being created, or a placeholder row.
		/// </summary>
		public BetVM(BetType type)
			: this(new Bet { Type = type, EdgeData = new BetEdgeData(), Hits = new BetHits() })
		{
		}

		/// <summary>
		/// The parts are built in the order they read each other: the action bars of
		/// EstablishActionsVM need Actions, Helpers, Content and ManageBetPageVM.
		/// </summary>
		public BetVM(Bet bet)
		{
			Bet = bet;
			Shared = new BetSharedVM(this);
			Actions = new BetActionsVM(this);
			Helpers = new BetHelperVM(this);
			TeamManagement = NewTeamManagement();
			Content = new BetContentVM(this);
			RalviBex = new RalviBexVM(this);
			ManageBetPageVM = new ManageBetPageVM(this);
			EstablishActionsVM = new EstablishActionsVM(this);
			NewsfeedItem = new NewsfeedItemBetVM(this);
			CreateBetActions = new CreateBetActionsVM(this);
		}

		public Bet Bet { get; private set; }

		public BetSharedVM Shared { get; private set; }

		public BetActionsVM Actions { get; private set; }

		public BetHelperVM Helpers { get; private set; }

		public TeamManagementVM TeamManagement { get; private set; }

		public BetContentVM Content { get; private set; }

		public RalviBexVM RalviBex { get; private set; }

		public ManageBetPageVM ManageBetPageVM { get; private set; }

		public EstablishActionsVM EstablishActionsVM { get; private set; }

		public NewsfeedItemBetVM NewsfeedItem { get; private set; }

		public CreateBetActionsVM CreateBetActions { get; private set; }

		/// <summary>
		/// The comments of the bet.
		/// </summary>
		public CommentsPagingVM PostsVM
		{
			get { return RalviBex.CommentsPagingVM; }
		}

		/// <summary>
		/// The teams are rebuilt from the new bet, since TeamManagementVM writes its teams back onto
		/// the bet; then every part refreshes.
		/// </summary>
		public void SetBet(Bet bet)
		{
			Bet = bet;
			TeamManagement = NewTeamManagement();
			foreach (AbstractBetVM part in new AbstractBetVM[] { Shared, Actions, Helpers, Content, RalviBex, ManageBetPageVM, EstablishActionsVM, NewsfeedItem, CreateBetActions })
			{
				part.RefreshOnBet();
			}
			OnPropertyChanged("Bet");
			OnPropertyChanged("Title");
			OnPropertyChanged("CreatorFullName");
			OnPropertyChanged("ShowVerified");
		}

		TeamManagementVM NewTeamManagement()
		{
			return new TeamManagementVM(this, NewTeam(BetTeamSide.BetMaker), NewTeam(BetTeamSide.Opponent), NewTeam(BetTeamSide.Audience));
		}

		TeamViewModel NewTeam(BetTeamSide side)
		{
			return new TeamViewModel(Bet.GetTeamBySide(side) ?? new BetTeam { BetId = Bet.Id, Side = side });
		}

		#region Bound by the challenge cells

		public string Title
		{
			get { return Shared.TitleText; }
		}

		public string CreatorFullName
		{
			get { return Bet.Customer?.Name ?? string.Empty; }
		}

		public bool ShowVerified
		{
			get { return Bet.Customer?.Verified == true; }
		}

		public ImageSource imageIcon
		{
			get { return ManageBetPageVM.PostVideoImage; }
		}

		#endregion

		#region Invites

		/// <summary>
		/// Opens the phone's SMS share with the invite copy. False when it could not be opened.
		/// </summary>
		public async Task<bool> SendSMSAsync(CustomerViewModel potential, string copy, BetMember member)
		{
			try
			{
				await DependencyService.Get<ISocialShare>().ShareAsync(copy, null, SocialShareFilter.Sms);
				return true;
			}
			catch (Exception ex)
			{
				EventLogHelper.Exception(ex);
				return false;
			}
		}

		/// <summary>
		/// Sends the invite copy as a Facebook request to the friend, carrying the invitation id.
		/// </summary>
		public async Task<bool> SendFBRequestAsync(CustomerViewModel potential, string copy, BetMember member, string invitationId)
		{
			try
			{
				var facebook = DependencyService.Get<IFacebookService>();
				var parameters = new System.Collections.Generic.Dictionary<string, string> {
					{ "to", potential.PotentialCustomer.Contact.Id },
					{ "data", invitationId }
				};
				return await facebook.ShowInviteDialogAsync(copy, parameters);
			}
			catch (Exception ex)
			{
				EventLogHelper.Exception(ex);
				return false;
			}
		}

		#endregion

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(string propertyName)
		{
			var handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
