/*
 * Loads pages of customers for a friends screen. SearchFor stores the kind, customer and search
 * text, and LoadPageAsync uses the kind to pick a source: suggested followees, a customer's
 * followers, their followees, or a text search over customers. SearchFor sets these fields before
 * awaiting Refresh, so every page loaded afterwards reads the new values. Each branch wraps the
 * returned CustomerLight items in CustomerViewModel objects. It returns an empty collection when
 * the list is null or empty, and null when the request fails.
 */
using NorneRix.Communication;
using NorneRix.DataFilters;
using NorneRix.DataObjects;
using NorneRix.Proxies;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace NorneRix.Framework
{
	public class SearchFriendsPagingVM : AbstractPagingVM<CustomerViewModel>
	{
		#region Constructor

		public SearchFriendsPagingVM ()
		{
		}
		#endregion  

        #region Private Properties
        private CancellationTokenSource cts;
        private bool isFetching;
        /// <summary>
        /// Any value other than SuggestedFriend, Follower or Following falls through to the text
        /// search in LoadPageAsync.
        /// </summary>
        private CustomerKind customersKind;
        /// <summary>
        /// The customer whose followers or followees are listed. When it is null,
        /// AppMain.Customer's id is used; the suggestion and text-search branches ignore it.
        /// </summary>
        private CustomerLight _customer;

        /// <summary>
        /// Used only by the text-search branch, where it becomes the CustomerListFilter criteria.
        /// </summary>
        private string searchString { get; set; }
        #endregion


        #region Public Members

        /// <summary>
        /// Each call replaces all three stored values before reloading. A later call can therefore
        /// switch, for example, from followers to a text search.
        /// </summary>
        public async Task SearchFor (CustomerLight customer, CustomerKind kind, string searchString)
        {
            _customer = customer;
            this.searchString = searchString;
            this.customersKind = kind;

            await Refresh ();
        }

        #endregion 

        #region Overriden Members

        static int kPageSize = 40;
		protected async override Task<GroupedCollection<CustomerViewModel>> LoadPageAsync (int pageNum, int pageSize)
		{

            // Runs before every page request, whichever branch is taken.
            CancelExistingRequest ();
		
			var items = new GroupedCollection<CustomerViewModel> ();

            if (customersKind == CustomerKind.SuggestedFriend) {
                // No customer id is passed for suggestions. Like the other branches, this request
                // asks for "EdgeData" and uses CancellationToken.None.
                var suggestedResponse = await FollowerProxy.GetSuggestedFolloweesAsync (pageNum, pageSize, null, new List<string> () {
                    "EdgeData"
                },CancellationToken.None);

                if (!suggestedResponse.IsSuccessStatusCode) {
                    EventLogHelper.ProxyFailedWarning ("FollowerProxy.GetAsync", suggestedResponse);
                    // Returning null on failure keeps it distinct from a successful but empty
                    // result, which returns the empty collection.
                    return null;
                }

                if (suggestedResponse.Result.Items == null || suggestedResponse.Result.Items.Count == 0) {
                    return items;
                }
            
                foreach (var customerLight in suggestedResponse.Result.Items) {
                    var customer = new CustomerViewModel (customerLight);
                    items.Add (customer);
                }
            } else if(customersKind == CustomerKind.Follower) {

                // Example: after SearchFor(null, CustomerKind.Follower, text), the followers of
                // AppMain.Customer are fetched. If a customer is passed instead, that customer's
                // followers are fetched.
                var followersResponse = await FollowerProxy.GetFollowersAsync ((_customer != null) ? _customer.Id : AppMain.Customer.Id, pageNum, pageSize, null, null, new List<string> () {
                    "EdgeData"
                },CancellationToken.None);

                if (!followersResponse.IsSuccessStatusCode) {
                    EventLogHelper.ProxyFailedWarning ("FollowerProxy.GetAsync", followersResponse);
                    return null;
                }

                if (followersResponse.Result.Items == null || followersResponse.Result.Items.Count == 0) {
                    return items;
                }
            
                foreach (var customerLight in followersResponse.Result.Items) {
                    var customer = new CustomerViewModel (customerLight);
                    items.Add (customer);
                }
            } else if (customersKind == CustomerKind.Following) {

                // Resolves the id the same way as the follower branch, but fetches the customers
                // this one follows.
                var followeesResponse = await FollowerProxy.GetFolloweesAsync ((_customer != null) ? _customer.Id : AppMain.Customer.Id, pageNum, pageSize, null, null, new List<string> () {
                    "EdgeData"
                },CancellationToken.None);

                if (!followeesResponse.IsSuccessStatusCode) {
                    EventLogHelper.ProxyFailedWarning ("FollowerProxy.GetAsync", followeesResponse);
                    return null;
                }

                if (followeesResponse.Result.Items == null || followeesResponse.Result.Items.Count == 0) {
                    return items;
                }

                foreach (var customerLight in followeesResponse.Result.Items) {
                    var customer = new CustomerViewModel (customerLight);
                    items.Add (customer);
                }
            } else {


                // The search text goes into the filter exactly as SearchFor received it, whether
                // or not it is empty.
                var filter = new CustomerListFilter {
                    Criteria = searchString
                };
                var customersResponse = await CustomerProxy.GetAsync (filter, pageNum, pageSize, null, new List<string> () {
                    "EdgeData"
                },CancellationToken.None);

                if (!customersResponse.IsSuccessStatusCode) {
                    EventLogHelper.ProxyFailedWarning ("CustomerProxy.GetAsync", customersResponse);
                    return null;
                }

                // As in the other branches, a null or empty list yields an empty page.
                if (customersResponse.Result.Items == null || customersResponse.Result.Items.Count == 0) {
                    return items;
                }

                foreach (var customerLight in customersResponse.Result.Items) {
                    var customer = new CustomerViewModel (customerLight);
                    items.Add (customer);
                }
            }

			return items;
		}

        /// <summary>
        /// Cancels the stored token source if there is one, then drops it and clears isFetching.
        /// When no source is stored, it only resets the two fields.
        /// </summary>
        private void CancelExistingRequest ()
        {
            if (cts != null) {
                cts.Cancel ();
            }
            cts = null;
            isFetching = false;
        }

		#endregion
	}
}
