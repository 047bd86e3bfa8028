/*
 * Builds a list of customer entries from one of two sources: one page of followees or followers
 * from the server, or every contact in the device address book. Each constructor creates _Contacts
 * and starts a background load of the address book into it, then queues Refresh on the main
 * thread. LoadPageAsync picks the source from IsFriendSelected and customerKind. Contacts are
 * added asynchronously, so a page built from _Contacts holds only the contacts added so far.
 */
using NorneRix.DataObjects;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using NorneRix.Proxies;
using Xamarin.Forms;
using NorneRix.Communication;

namespace NorneRix.Framework
{
    public class FollowersViewPagingVM : AbstractPagingVM<CustomerViewModel>
    {
        /// <summary>
        /// Filled by LoadContacts on the main thread and read in full by the contact branch of
        /// LoadPageAsync.
        /// </summary>
        public ObservableCollection<CustomerViewModel> _Contacts;

        /// <summary>
        /// Sets Friend and IsFriendSelected, so the first refresh goes to the server. Because
        /// Friend is not Following, it calls GetFollowersAsync.
        /// </summary>
        public FollowersViewPagingVM ()
        {

            _Contacts = new ObservableCollection<CustomerViewModel> ();

            // LoadContacts reads _Contacts, so the collection must be created on the line above
            // before this call.
            LoadContacts ();

            customerKind = CustomerKind.Friend;

            IsFriendSelected = true;

            Device.BeginInvokeOnMainThread (async () => {

                     await this.Refresh ();

                });
            
        }

        /// <summary>
        /// IsFriendSelected stays false here, so the refresh queued below pages _Contacts unless
        /// the caller sets the flag first.
        /// </summary>
        public FollowersViewPagingVM (CustomerKind kind)
        {
            this.customerKind = kind;

            _Contacts = new ObservableCollection<CustomerViewModel> ();

            LoadContacts ();

            // A constructor cannot await, so the refresh is queued on the main thread instead.
            Device.BeginInvokeOnMainThread (async () => {
                await this.Refresh ();
            });

        }

        public bool IsFriendSelected { get; set; }
        public Page Page { get; set; }

        private CustomerKind customerKind;


        /// <summary>
        /// The Count check means that a call made once contacts have been added does nothing. The
        /// permission request and the reading of the address book run on a worker thread. Only the
        /// building of view models runs on the main thread.
        /// </summary>
        protected void LoadContacts ()
        {

            if (_Contacts.Count == 0) {
                
                    var hud = DependencyService.Get<IHudService> ();

                    var book = DependencyService.Get<IAddressBook>();

                    Task.Run ( async () => {

                        var l = await book.RequestPermission();

                        // When permission is refused, the HUD is hidden and an error is shown, and
                        // _Contacts stays empty.
                        if(!l)
                        {
                            Device.BeginInvokeOnMainThread(() => {
                            
                                hud.HideHud();
                                
                                Device.BeginInvokeOnMainThread( async () => {

                                    AppMain.ShowError("Permission denied\n\nUnable to access contacts");

                                });
                            
                            });
                        }

                        else 
                        {

                            try{

                                    // Keeps only the contacts that have at least one phone, sorted
                                    // by display name. For example, Bo with one phone, Al with two
                                    // and Cy with none gives [Al, Bo].
                                    var sortedcontacts = book.Where(x =>  ((IContact)x).Phones.ToList().Count > 0 ).OrderBy(c => c.DisplayName).ToList();

                                    // Adding to an ObservableCollection raises change
                                    // notifications that the UI observes, so the additions are
                                    // moved to the main thread.
                                    Device.BeginInvokeOnMainThread (() => {

                                        foreach( var item in sortedcontacts )
                                        {
                                            lock(_Contacts){

                                                bool hasMobile = false;

                                                // Each contact is wrapped as a PotentialCustomer of
                                                // the Contacts type, and its Invitee copies the
                                                // first and last names.
                                                var potentialCustomer = new PotentialCustomer(){ PotentialCustomerType = PotentialCustomerType.Contacts, Contact = item, FirstName = item.FirstName, LastName = item.LastName };

                                                potentialCustomer.Invitee = new Invitee() { FirstName = potentialCustomer.FirstName, LastName = potentialCustomer.LastName };

                                                foreach( var p in item.Phones )
                                                {
                                                    var phone = new PhoneInfo();

                                                    // Any phone type other than Mobile is labelled
                                                    // Other.
                                                    phone.Label = p.Type == PhoneType.Mobile ? PhoneLabel.Mobile : PhoneLabel.Other;
                                                    phone.Value = p.Number;

                                                    potentialCustomer.Invitee.Phones.Add(phone); 

                                                    if( p.Type == PhoneType.Mobile )
                                                    {
                                                        hasMobile = true;
                                                    }
                                                }

                                                // Emails is checked for null before it is read,
                                                // while Phones is read directly.
                                                if( item.Emails != null )
                                                {
                                                    foreach( var p in item.Emails )
                                                    {
                                                        potentialCustomer.Invitee.Emails.Add(p.Address); 
                                                    }
                                                }
                                                    
                                                _Contacts.Add( new CustomerViewModel(potentialCustomer) ); 

                                            }

                                        }
                                    });
                            }

                            catch(Exception e)
                            {
                             
                            }

                        }


                    });
                    
             } 
           
        }

        /// <summary>
        /// Returns null when the server call reports a failed status or an exception is thrown. For
        /// the server branch, pageNum and pageSize go directly to FollowerProxy.
        /// </summary>
        protected override async Task<GroupedCollection<CustomerViewModel>> LoadPageAsync (int pageNum, int pageSize)
        {
            try {
                if( IsFriendSelected )
                {
                    if( customerKind == CustomerKind.Following )
                    {
                        var r = await FollowerProxy.GetFolloweesAsync(pageNum, pageSize);

                        if( !r.IsSuccessStatusCode )
                        {
                            EventLogHelper.ProxyFailedWarning( "FollowerProxy.GetFollowersAsync", r );

                            return null;
                        }

                        var gp = new GroupedCollection<CustomerViewModel>();

                        // Each server item becomes one CustomerViewModel, kept in the order the
                        // server returned them.
                        foreach( var d in r.Result.Items )
                        {

                            gp.Add( new CustomerViewModel(d));
                        }

                        return gp;
                    }
                    else
                    {
                        var r = await FollowerProxy.GetFollowersAsync(pageNum, pageSize);

                        if( !r.IsSuccessStatusCode )
                        {
                            EventLogHelper.ProxyFailedWarning( "FollowerProxy.GetFollowersAsync", r );

                            return null;
                        }

                        var gp = new GroupedCollection<CustomerViewModel>();

                        foreach( var d in r.Result.Items )
                        {

                            gp.Add( new CustomerViewModel(d));
                        }

                        return gp;
                    }
                }
                else
                {
                     // Copies every entry currently in _Contacts and ignores pageNum and pageSize,
                     // so each call returns the same full set.
                     var dataV = new GroupedCollection<CustomerViewModel>();

                    foreach (var contact in _Contacts)
                    {
                        
                        dataV.Add (contact);
                    }

                    return dataV;

                }
                    
            }
            catch(Exception e) {

            }

            // Reached only when the try block throws, because every branch inside it returns.
            return null;

        }
    }
}
