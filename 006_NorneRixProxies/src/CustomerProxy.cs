/*
 * Exposes customer-related REST calls as static async methods that return the `Response` wrapper
 * produced by `HttpHelper`. Each method checks its arguments, builds a relative path with
 * `HttpHelper.GetRequestUri` and passes it to `HttpHelper`'s GET, POST or PUT helper. The class
 * keeps no state of its own, so calls can be made in any order. Query strings are built as a list
 * of name/value tuples, then turned into text by `HttpHelper.GetQueryString`. The two
 * `RefreshAsync` methods fetch a record and copy it onto the caller's object.
 */
using NorneRix.Communication;
using NorneRix.DataFilters;
using NorneRix.DataObjects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace NorneRix.Proxies
{
    public static class CustomerProxy
    {
        /// <summary>
        /// Reads the "me" resource as a full `Customer`, with no include options or query string.
        /// </summary>
        public static async Task<Response<Customer>> GetAsync(CancellationToken token = default(CancellationToken))
        {
            var requestUri = HttpHelper.GetRequestUri("me");
            return await HttpHelper.GetAsync<Customer>(requestUri, token);
        }
        /// <summary>
        /// Ignores the passed customer's identity and always reloads "me". The copy into `customer`
        /// happens only when the status is a success and a body came back. On failure the object is
        /// left untouched, and the response is still returned so the caller can inspect it.
        /// </summary>
        public static async Task<Response<Customer>> RefreshAsync(Customer customer, CancellationToken token = default(CancellationToken))
        {
            if (customer == null) throw new ArgumentException("customer");
            if (customer == null) throw new ArgumentException("customer.Id");
            var response = await GetAsync(token);
            if (response.IsSuccessStatusCode && response.Result != null)
                response.Result.CopyTo(customer);
            return response;
        }

        /// <summary>
        /// Falls back to `ProxySettings.CustomerIncludeOptions` as the include list, so callers who
        /// pass no list still get the configured related data.
        /// </summary>
        public static async Task<Response<CustomerLight>> GetAsync(string id, CancellationToken token = default(CancellationToken))
        {
            var response = await DoGetAsync(id, ProxySettings.CustomerIncludeOptions, token);
            return response;
        }

        /// <summary>
        /// An explicit include list must have at least one entry. Null or empty throws rather than
        /// falling back to the defaults used by the overload above.
        /// </summary>
        public static async Task<Response<CustomerLight>> GetAsync(string id, List<string> include, CancellationToken token = default(CancellationToken))
        {
            if (include == null || !include.Any())
                throw new ArgumentException("include");
            var response = await DoGetAsync(id, include, token);
            return response;
        }

        /// <summary>
        /// Shared by both id-based `GetAsync` overloads and by `RefreshAsync(CustomerLight)`. The
        /// include list is turned into query parameters and appended after "?". For example, id
        /// "42" gives "customer/42?" followed by those parameters.
        /// </summary>
        private static async Task<Response<CustomerLight>> DoGetAsync(string customerId, List<string> include, CancellationToken token = default(CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(customerId))
                throw new ArgumentException("customerId");
            var queryString = HttpHelper.GetQueryString(HttpHelper.GetParams(include));
            var requestUri = HttpHelper.GetRequestUri(string.Format("customer/{0}?{1}", customerId, queryString));
            var response = await HttpHelper.GetAsync<CustomerLight>(requestUri, token);
            return response;
        }

        /// <summary>
        /// Unlike `GetAsync(id, include)`, this passes `include` straight through without checking
        /// it is non-empty. A blank `customer.Id` throws `ArgumentException` from `DoGetAsync`
        /// before any request is sent.
        /// </summary>
        public static async Task<Response<CustomerLight>> RefreshAsync(CustomerLight customer, List<string> include, CancellationToken token = default(CancellationToken))
        {
            if (customer == null) throw new ArgumentException("customer");
            if (customer == null) throw new ArgumentException("customer.Id");
            var response = await DoGetAsync(customer.Id, include, token);
            if (response.IsSuccessStatusCode && response.Result != null)
                response.Result.CopyTo(customer);
            return response;
        }

        /// <summary>
        /// POSTs to the customer collection. `customer` is not checked here, so a null goes
        /// straight to the serializer through `StringContentFactory.Instance`.
        /// </summary>
        public static async Task<Response<Customer>> CreateAsync(Customer customer, CancellationToken token = default(CancellationToken))
        {
            var requestUri = HttpHelper.GetRequestUri("customer");
            return await HttpHelper.PostAsync<Customer>(requestUri, StringContentFactory.Instance, customer, token);
        }

        /// <summary>
        /// `customer.Id` is not checked. A null `Id` formats as an empty string, giving the path
        /// "customer/".
        /// </summary>
        public static async Task<Response<Customer>> UpdateAsync(Customer customer, CancellationToken token = default(CancellationToken))
        {
            if (customer == null)
                throw new ArgumentException("customer");

            var requestUri = HttpHelper.GetRequestUri(string.Format("customer/{0}", customer.Id));
            return await HttpHelper.PutAsync<Customer>(requestUri, StringContentFactory.Instance, customer, token);
        }

        /// <summary>
        /// Only negative values are rejected, so a page number or page size of zero is passed on to
        /// the server.
        /// </summary>
        public static async Task<Response<PagedResult<CustomerLight>>> GetAsync(
            CustomerListFilter filter,
            int pageNumber,
            int pageSize,
            string sortOrder = null,
            List<string> include = null,
            CancellationToken token = default(CancellationToken))
        {
            if (filter == null)
                throw new ArgumentException("filter");
            if (pageNumber < 0)
                throw new ArgumentException("pageNumber");
            if (pageSize < 0)
                throw new ArgumentException("pageSize");

            var queryString = GetQueryString(filter, pageNumber, pageSize, sortOrder, include);
            var requestUri = HttpHelper.GetRequestUri(string.Format("customer?{0}", queryString));
            return await HttpHelper.GetAsync<PagedResult<CustomerLight>>(requestUri, token);
        }

        /// <summary>
        /// Searches the same "customer" endpoint as the paged overload, but without page number,
        /// page size or sort order.
        /// </summary>
        public static async Task<Response<PagedResult<CustomerLight>>> GetAsync(
            ContactListFilter filter,
            List<string> include = null,
            CancellationToken token = default(CancellationToken))
        {
            if (filter == null) throw new ArgumentException("filter");
            var queryString = GetQueryString(filter, include);
            var requestUri = HttpHelper.GetRequestUri(string.Format("customer?{0}", queryString));
            return await HttpHelper.GetAsync<PagedResult<CustomerLight>>(requestUri, token);
        }

        /// <summary>
        /// Replaces the Facebook link on "me" with a PUT and returns the server's version of the
        /// network object.
        /// </summary>
        public static async Task<Response<SocialNetworkFacebook>> SetSocialNetworkAsync(
            SocialNetworkFacebook network,
            CancellationToken token = default(CancellationToken)
            )
        {
            if (network == null)
                throw new ArgumentException("network");

            var requestUri = HttpHelper.GetRequestUri("me/facebook");
            return await HttpHelper.PutAsync<SocialNetworkFacebook>(requestUri, StringContentFactory.Instance, network, token);
        }

        /// <summary>
        /// Same pattern as the Facebook overload, sending to "me/twitter".
        /// </summary>
        public static async Task<Response<SocialNetworkTwitter>> SetSocialNetworkAsync(
            SocialNetworkTwitter network,
            CancellationToken token = default(CancellationToken)
            )
        {
            if (network == null)
                throw new ArgumentException("network");

            var requestUri = HttpHelper.GetRequestUri("me/twitter");
            return await HttpHelper.PutAsync<SocialNetworkTwitter>(requestUri, StringContentFactory.Instance, network, token);
        }

        /// <summary>
        /// A blank or whitespace id throws before any request is made.
        /// </summary>
        public static async Task<Response<CustomerStats>> GetStatsAsync(string customerId, CancellationToken token = default(CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(customerId))
                throw new ArgumentException("customerId");
            var requestUri = HttpHelper.GetRequestUri(string.Format("customer/{0}/stats", customerId));
            return await HttpHelper.GetAsync<CustomerStats>(requestUri, token);
        }

        // Helper method to get string from criteria
        private static string GetQueryString(
            CustomerListFilter filter,
            int pageNumber,
            int pageSize,
            string sortOrder = null,
            List<string> include = null
            )
        {
            // `criteria` is added only when it is non-blank, so an empty search does not send an
            // empty `criteria` parameter.
            var parameters = HttpHelper.GetParams(filter, pageNumber, pageSize, sortOrder, include);
            if (filter != null && !String.IsNullOrWhiteSpace(filter.Criteria))
                parameters.Add(new Tuple<string, string>("criteria", filter.Criteria));
            return HttpHelper.GetQueryString(parameters);
        }

        private static string GetQueryString(ContactListFilter filter, List<string> include)
        {
            // Each list entry becomes its own pair with a repeated key. For example, `Emails`
            // ["a","b"] adds ("emails","a") and ("emails","b"). Null lists are skipped, and empty
            // lists add nothing.
            var parameters = HttpHelper.GetParams(filter, include);
            if (filter != null)
            {
                if (filter.Emails != null)
                    parameters.AddRange(filter.Emails.Select(email => new Tuple<string, string>("emails", email)));
                if (filter.Phones != null)
                    parameters.AddRange(filter.Phones.Select(phone => new Tuple<string, string>("phones", phone)));
                if (filter.FacebookIds != null)
                    parameters.AddRange(filter.FacebookIds.Select(facebookId => new Tuple<string, string>("facebookIds", facebookId)));
            }
            return HttpHelper.GetQueryString(parameters);
        }
    }
}
