/*
 * Builds three lists of people, each item wrapped in a CustomerViewModel: accepted friends ordered
 * by last interaction, phone address-book contacts, and Facebook contacts. RefreshAysnc starts all
 * three loads at once and waits for them. It then merges contacts and Facebook friends into one
 * list sorted by lower-cased name. The two device loaders run on background tasks but reset and
 * append to their collections through callbacks posted to the main thread, locking the collection
 * object while they do so.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NorneRix.DataObjects;
using NorneRix.Proxies;
using Xamarin.Forms;
using System.Collections.ObjectModel;

namespace NorneRix.Framework
{
    public class OpponentsViewModel : ManagedViewModel
    {
        /// <summary>
        /// The property setters below replace these fields and raise a change notification only
        /// when a different instance is assigned.
        /// </summary>
        private ObservableCollection<CustomerViewModel> _contacts;
        private List<CustomerViewModel> _facebookFriends;
        private List<CustomerViewModel> _contactsAndFacebookFriends;
        private ObservableCollection<CustomerViewModel> _recentCustomers;

        public ObservableCollection<CustomerViewModel> Contacts
        {
            get
            {
                return _contacts;
            }
            private set
            {
                if (_contacts == value)
                {
                    return;
                }
                _contacts = value;
                OnPropertyChanged("Contacts");
            }
        }

        public List<CustomerViewModel> FacebookFriends
        {
            get
            {
                return _facebookFriends;
            }
            private set
            {
                if (_facebookFriends == value)
                {
                    return;
                }
                _facebookFriends = value;
                OnPropertyChanged("FacebookFriends");
            }
        }

		public List<CustomerViewModel> ContactsAndFacebookFriends
		{
			get
			{
				return _contactsAndFacebookFriends;
			}
			private set
			{
				if (_contactsAndFacebookFriends == value)
				{
					return;
				}
				_contactsAndFacebookFriends = value;
				OnPropertyChanged("ContactsAndFacebookFriends");
			}
		}

		public ObservableCollection<CustomerViewModel> RecentCustomers
		{
			get
			{
				return _recentCustomers;
			}
			private set
			{
				if (_recentCustomers == value)
				{
					return;
				}
				_recentCustomers = value;
				OnPropertyChanged("RecentCustomers");
			}
		}



		/// <summary>
		/// Both foreground and background refresh run every six hours.
		/// </summary>
		protected override TimeSpan ForgroundRefreshRate { get; set; } = new TimeSpan(0, 6, 0, 0);
		protected override TimeSpan BackgroundRefreshRate { get; set; } = new TimeSpan(0, 6, 0, 0);


		/// <summary>
		/// The constructor sets this to false. Nothing else in this class reads or writes it.
		/// </summary>
		public bool ContactsAddress
		{
			get;
			set;
		}

		public bool ContactsFacebook
		{
			get;
			set;
		}

        /// <summary>
        /// This is static, so all instances share one value, and each new instance resets it to
        /// false.
        /// </summary>
        public static bool ContactsRecent
        {
            get;
            set;
        }


		/// <summary>
		/// Starting with empty collections gives the locks and the Concat in RefreshAysnc non-null
		/// objects, even before the first load.
		/// </summary>
		public OpponentsViewModel()
        {
            Contacts = new ObservableCollection<CustomerViewModel>();
            FacebookFriends = new List<CustomerViewModel>();
			ContactsAndFacebookFriends = new List<CustomerViewModel>();
            RecentCustomers = new ObservableCollection<CustomerViewModel>();
            ContactsAddress = false;
            ContactsFacebook = false;
            ContactsRecent = false;
        }

        protected override async Task RefreshAysnc ()
        {

            // All three tasks are started before the first await, so the server call, the address
            // book and Facebook load concurrently.
            Task recent = RefreshRecentFriends();
            Task contacts = RefreshContacts();
			Task fb = RefreshFacebookFriends();

            await Task.WhenAll(recent, contacts, fb);

            // The locks are taken in the order Contacts, then FacebookFriends.
            lock (Contacts)
            {
                lock (FacebookFriends)
                {
                    ContactsAndFacebookFriends = Contacts.Concat(FacebookFriends).ToList();
                }
            }
            // The sort compares lower-cased names, so "alice" comes before "Bob" regardless of
            // case.
            ContactsAndFacebookFriends.Sort((x, y) => x.Name.ToLowerInvariant().CompareTo(y.Name.ToLowerInvariant()));
            // Success is reported even when one of the loaders has returned early or failed.
            RefreshDidSucceed (true);
        }



        private static int kPageSize = 40;

        /// <summary>
        /// A fresh, empty collection is assigned first, so a failed request leaves RecentCustomers
        /// empty rather than stale.
        /// </summary>
        private async Task RefreshRecentFriends()
        {
            RecentCustomers = new ObservableCollection<CustomerViewModel>();
			int page = 0;
			int pageSize = kPageSize;
			var search = string.Empty;
			string order = "LastInteraction DESC";
			// Only the first page is requested: page 0, 40 items, no search text, most recent
			// interaction first.
			var response = await FriendsProxy.GetAcceptedAsync(page, pageSize,search,order);
            if (!response.IsSuccessStatusCode)
            {
                EventLogHelper.ProxyFailedWarning("FriendsProxy.GetRecentAsync", response);
                return;
            }

			var friends = response.Result.Items;
			foreach (var friend in friends)
				RecentCustomers.Add(new CustomerViewModel(friend));
  
        }

        private Task RefreshContacts()
        {
            // The reset is posted to the main thread and not awaited, and the background task
            // below starts without waiting for it.
            Device.BeginInvokeOnMainThread(() =>
            {
                lock (Contacts)
                {
                    Contacts = new ObservableCollection<CustomerViewModel>();
                }
            });
           

            // phone contacts on background thread
            return Task.Run(async () =>
            {
				var contacts = DependencyService.Get<IAddressBook> ();

				// With no address-book service, or with permission refused, the method returns and
				// nothing is added.
				if (contacts == null)
					return;

				var ok = await contacts.RequestPermission();
				if (!ok) 
					return;

                var list = contacts.ToList();
                if (list.Count == 0)
                    return;
                foreach (var contact in list)
                {
					// Contacts with neither a first nor a last name are skipped, as are contacts
					// with no phones.
					if (String.IsNullOrWhiteSpace (contact.FirstName) && String.IsNullOrWhiteSpace (contact.LastName))
						continue;

                    if (contact.Phones == null || contact.Phones.Count() == 0)
                        continue;

					var potentialCustomer = new PotentialCustomer()
					{
		
						PotentialCustomerType = PotentialCustomerType.Contacts,
						Contact = contact,
						FirstName = contact.FirstName,
						LastName = contact.LastName
					};

					potentialCustomer.Invitee = new Invitee()
					{
						FirstName = potentialCustomer.FirstName,
						LastName = potentialCustomer.LastName,
					};


					// Every number is copied to the invitee, but the contact is listed only if at
					// least one number is Mobile. A contact with just a home number is therefore
					// dropped.
					bool hasPhoneNumber = false;
					foreach (var phone in contact.Phones)
					{
						PhoneInfo item = new PhoneInfo();
						item.Label = (phone.Type == PhoneType.Mobile ? PhoneLabel.Mobile : PhoneLabel.Other);
						item.Value = phone.Number;
						potentialCustomer.Invitee.Phones.Add(item);

						if (phone.Type == PhoneType.Mobile)
						{
							hasPhoneNumber = true;
						}
					}

					if (contact.Emails != null)
					{
						foreach (var email in contact.Emails)
						{
							potentialCustomer.Invitee.Emails.Add(email.Address);
						}
					}

					// Each accepted contact is appended through its own main-thread callback.
					if (hasPhoneNumber == true)
					{
						Device.BeginInvokeOnMainThread (() =>
						{
							lock (Contacts)
							{
								Contacts.Add(new CustomerViewModel(potentialCustomer));
							}
						});
					}
                }

                
            });

        }

		private Task RefreshFacebookFriends()
		{
			return Task.Run(async () =>
			{
				// As with contacts, this reset is posted to the main thread and not awaited.
				Device.BeginInvokeOnMainThread(() =>
				{
					lock (FacebookFriends)
					{
						FacebookFriends = new List<CustomerViewModel>();

					}
				});

                var facebook = DependencyService.Get<IFacebookService>();
			                                   
				// With no Facebook service registered, the list stays empty.
				if (facebook == null)
					return;

                var list = await facebook.GetContacts();
                
                foreach (var contact in list)
                {
					var potentialCustomer = new PotentialCustomer();
					potentialCustomer.PotentialCustomerType = PotentialCustomerType.Facebook;
					potentialCustomer.Contact = contact;
					potentialCustomer.FirstName = contact.FirstName;
					potentialCustomer.LastName = contact.LastName;
					// When both names are blank, the display name is split on spaces. For "Ann
					// Marie Lee" this gives FirstName "Ann" and LastName "Lee", and the middle
					// parts are dropped.
					if (String.IsNullOrWhiteSpace(potentialCustomer.FirstName + potentialCustomer.LastName))
					{
                        // Falls back on FacebookName for facebook contacts
                        var Nameparts = contact.DisplayName.Split(' ');

                        if (Nameparts.Length == 0)
                            break;
                        
                        if (Nameparts.Length == 1)
                        {
                            potentialCustomer.FirstName = Nameparts[0];
                            
                        }
                        else
                        {
                            potentialCustomer.FirstName = Nameparts[0];
                            potentialCustomer.LastName = Nameparts[(Nameparts.Length - 1)];
                            
                        }
                    }

					// The avatar is built after the names are final, and its URL comes from
					// FacebookImageUri.
					potentialCustomer.Avatar = new CachedContent()
					{
						Type = ContentType.FacebookPhoto,
						Id = contact.Id,
						Url = potentialCustomer.FacebookImageUri
					};

					// The invitee keeps the Facebook id alongside the resolved names.
					potentialCustomer.Invitee = new Invitee()
					{
						FirstName = potentialCustomer.FirstName,
						LastName = potentialCustomer.LastName,
						FacebookId = contact.Id
					};

					// Each Facebook contact is appended through its own main-thread callback.
					Device.BeginInvokeOnMainThread(() => 
					{
						lock (FacebookFriends)
						{
                            FacebookFriends.Add(new CustomerViewModel(potentialCustomer));
                        }
					});

                }
                 


			});
		}

    }
}
