using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using NorneRix.App;
using NorneRix.DataObjects;
using NorneRix.Proxies;
using Xamarin.Forms;

namespace NorneRix.Framework
{
	/// <summary>
	/// A customer, or a phone or Facebook contact who is not one yet (a PotentialCustomer), as the
	/// profile, the people lists and the team pickers show it. RefreshAsync reloads the customer
	/// and counts the followers and followees; Follow toggles following it.
	/// </summary>
	public class CustomerViewModel : INotifyPropertyChanged
	{
		const int CountPageSize = 100;

		bool isFollowing;
		int followersCount;
		int followingCount;
		bool inviteFriend;

		public CustomerViewModel(CustomerLight customer)
		{
			Customer = customer;
			// The people lists ask for the edge data: whether the signed-in customer follows this one.
			isFollowing = customer?.EdgeData?.FollowerStatus == FollowerStatus.Follow;
			FollowCommand = new Command(async () => await Follow());
		}

		public CustomerLight Customer { get; private set; }

		public string Id
		{
			get { return Customer.Id; }
		}

		public string Name
		{
			get { return string.IsNullOrWhiteSpace(Customer.Name) ? (Customer.FirstName + " " + Customer.LastName).Trim() : Customer.Name; }
		}

		public bool ShowVerified
		{
			get { return Customer.Verified; }
		}

		public bool IsPotentialCustomer
		{
			get { return Customer is PotentialCustomer; }
		}

		public PotentialCustomer PotentialCustomer
		{
			get { return Customer as PotentialCustomer; }
		}

		public bool HasWebsite
		{
			get { return !string.IsNullOrWhiteSpace(Website); }
		}

		public string Website
		{
			get { return Customer.Link; }
		}

		public ImageSource AvatarSource
		{
			get
			{
				var potential = PotentialCustomer;
				if (potential != null)
				{
					if (potential.PotentialCustomerType == PotentialCustomerType.Facebook)
						return ImageSource.FromUri(new System.Uri(potential.FacebookImageUri));
					if (potential.PotentialCustomerType == PotentialCustomerType.Contacts && potential.ContactImageSource != null)
						return potential.ContactImageSource;
				}
				var url = Customer.Avatar?.GenerateUrl(80);
				return string.IsNullOrWhiteSpace(url) ? ImageSource.FromFile("profile_blankimage.png") : ImageSource.FromUri(new System.Uri(url));
			}
		}

		/// <summary>
		/// Marks a contact to be invited (the team and friend pickers).
		/// </summary>
		public bool InviteFriend
		{
			get { return inviteFriend; }
			set
			{
				inviteFriend = value;
				OnPropertyChanged("InviteFriend");
			}
		}

		public string FollowText
		{
			get { return isFollowing ? "Unfollow" : "Follow"; }
		}

		/// <summary>
		/// The follow button's icon: the add icon while not followed, none once followed.
		/// </summary>
		public ImageSource ShowImage
		{
			get { return isFollowing ? null : (ImageSource)ResourceHelper.GetImageName("signinsignup", "pic_add_button", ".png"); }
		}

		public FormattedString FollowersString
		{
			get { return CountString(followersCount, " Followers"); }
		}

		public FormattedString FollowingString
		{
			get { return CountString(followingCount, " Following"); }
		}

		static FormattedString CountString(int count, string label)
		{
			var text = new FormattedString();
			text.Spans.Add(new Span { Text = count.ToString(), ForegroundColor = AppMasterStyle.ProfileFollowersCountColor, Font = AppMasterStyle.ProfileFollowersCountFont });
			text.Spans.Add(new Span { Text = label, ForegroundColor = AppMasterStyle.ProfileFollowersColor, Font = AppMasterStyle.ProfileFollowersFont });
			return text;
		}

		public Command FollowCommand { get; private set; }

		/// <summary>
		/// Follows the customer, or unfollows when already following.
		/// </summary>
		public async Task Follow()
		{
			if (IsPotentialCustomer)
				return;
			var follow = !isFollowing;
			var result = follow ? await FollowerProxy.FollowCustomerAsync(Id) : await FollowerProxy.UnfollowCustomerAsync(Id);
			if (!result.IsSuccessStatusCode)
			{
				EventLogHelper.ProxyFailedWarning(follow ? "FollowerProxy.FollowCustomerAsync" : "FollowerProxy.UnfollowCustomerAsync", result, Id);
				return;
			}
			isFollowing = follow;
			followersCount += follow ? 1 : -1;
			OnFollowChanged();
		}

		/// <summary>
		/// Reloads the customer, then counts its followers (noting whether the signed-in customer is
		/// one of them) and its followees.
		/// </summary>
		public async Task RefreshAsync()
		{
			if (IsPotentialCustomer)
				return;

			var response = await CustomerProxy.GetAsync(Id);
			if (!response.IsSuccessStatusCode)
			{
				EventLogHelper.ProxyFailedWarning("CustomerProxy.GetAsync", response, Id);
				return;
			}
			response.Result.CopyTo(Customer);
			OnPropertyChanged(null);

			var followers = 0;
			var following = false;
			for (var page = 0; ; page++)
			{
				var r = await FollowerProxy.GetFollowersAsync(Id, page, CountPageSize);
				if (!r.IsSuccessStatusCode)
				{
					EventLogHelper.ProxyFailedWarning("FollowerProxy.GetFollowersAsync", r, Id);
					return;
				}
				followers += r.Result.Items.Count;
				following |= AppMain.Customer != null && r.Result.Items.Any(c => c.Id == AppMain.Customer.Id);
				if (!r.Result.NextPageExists)
					break;
			}

			var followees = 0;
			for (var page = 0; ; page++)
			{
				var r = await FollowerProxy.GetFolloweesAsync(Id, page, CountPageSize);
				if (!r.IsSuccessStatusCode)
				{
					EventLogHelper.ProxyFailedWarning("FollowerProxy.GetFolloweesAsync", r, Id);
					return;
				}
				followees += r.Result.Items.Count;
				if (!r.Result.NextPageExists)
					break;
			}

			followersCount = followers;
			followingCount = followees;
			isFollowing = following;
			OnFollowChanged();
		}

		void OnFollowChanged()
		{
			OnPropertyChanged("FollowText");
			OnPropertyChanged("ShowImage");
			OnPropertyChanged("FollowersString");
			OnPropertyChanged("FollowingString");
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(string propertyName)
		{
			var handler = PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
