using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using NorneRix.Communication;
using NorneRix.DataObjects;

// ReSharper disable once CheckNamespace
namespace NorneRix.Proxies {
  /// <summary>
  /// Class for the friends proxy
  /// </summary>
  public static class FriendsProxy {
    #region Methods

    /// <summary>
    /// Sends a friend request
    /// </summary>
    /// <param name="customerId">The customer Id</param>
    /// <param name="token">The cancellation token</param>
    /// <returns>The response</returns>
    public static async Task<Response> AddFriendAsync(string customerId, CancellationToken token = default(CancellationToken)) {
      // A null, empty or whitespace-only id is rejected here, so no request is ever sent for it.
      if (string.IsNullOrWhiteSpace(customerId)) {
        // The exception message is set to the parameter name.
        throw new ArgumentException("customerId");
      }

      // Get the request URI
      string requestUri = HttpHelper.GetRequestUri("me/friends");

      // Do the request
      return await HttpHelper.PostAsync(requestUri, FormUrlEncodedContentFactory.Instance, customerId, token).ConfigureAwait(false);
    }

    /// <summary>
    /// Removes a friend
    /// </summary>
    /// <param name="customerId">The customer Id</param>
    /// <param name="token">The cancellation token</param>
    /// <returns>The response</returns>
    public static async Task<Response> RemoveFriendAsync(string customerId, CancellationToken token = default(CancellationToken)) {
      // The id is formatted into the path "me/friends/{id}". Without this check a blank id would
      // target "me/friends/" itself instead of a single friend.
      if (string.IsNullOrWhiteSpace(customerId)) {
        throw new ArgumentException("customerId");
      }

      // Get the request URI
      string requestUri = HttpHelper.GetRequestUri(string.Format("me/friends/{0}", customerId));

      // Do the request
      return await HttpHelper.DeleteAsync(requestUri, token).ConfigureAwait(false);
    }

    /// <summary>
    /// Gets all the friends
    /// </summary>
    /// <param name="pageNumber">The page</param>
    /// <param name="pageSize">The page size</param>
    /// <param name="criteria">The filter criteria</param>
    /// <param name="sortOrder">The sort order</param>
    /// <param name="include">The relationships to include</param>
    /// <param name="token">The cancellation token</param>
    /// <returns>The result</returns>
    public static async Task<Response<PagedResult<CustomerLight>>> GetAsync(int pageNumber, int pageSize, string criteria = null, string sortOrder = null, List<string> include = null, CancellationToken token = default(CancellationToken)) {
      // Zero is accepted as a page number. Only negative numbers are rejected.
      if (pageNumber < 0) {
        throw new ArgumentException("pageNumber");
      }
      // The page size must be at least one. Zero and negative sizes are rejected.
      if (pageSize <= 0) {
        throw new ArgumentException("pageSize");
      }

      // Validation runs first, so an invalid page number or size throws before any query string is
      // built or any request is made.
      string queryString = GetQueryString(criteria, pageNumber, pageSize, sortOrder, include);

      // Get the request URI
      string requestUri = HttpHelper.GetRequestUri(string.Format("me/friends?{0}", queryString));

      // Do the request
      return await HttpHelper.GetAsync<PagedResult<CustomerLight>>(requestUri, token).ConfigureAwait(false);
    }

    /// <summary>
    /// Gets the accepted friends
    /// </summary>
    /// <param name="pageNumber">The page</param>
    /// <param name="pageSize">The page size</param>
    /// <param name="criteria">The filter criteria</param>
    /// <param name="sortOrder">The sort order</param>
    /// <param name="include">The relationships to include</param>
    /// <param name="token">The cancellation token</param>
    /// <returns>The result</returns>
    public static async Task<Response<PagedResult<CustomerLight>>> GetAcceptedAsync(int pageNumber, int pageSize, string criteria = null, string sortOrder = null, List<string> include = null, CancellationToken token = default(CancellationToken)) {
      // The same paging rules apply as for the full friends list.
      if (pageNumber < 0) {
        throw new ArgumentException("pageNumber");
      }
      // A page size of zero is rejected here as well.
      if (pageSize <= 0) {
        throw new ArgumentException("pageSize");
      }

      // Shares the query builder with the other list methods. Only the "accepted" route differs.
      string queryString = GetQueryString(criteria, pageNumber, pageSize, sortOrder, include);

      // Get the request URI
      string requestUri = HttpHelper.GetRequestUri(string.Format("me/friends/accepted?{0}", queryString));

      // Do the request
      return await HttpHelper.GetAsync<PagedResult<CustomerLight>>(requestUri, token).ConfigureAwait(false);
    }

    /// <summary>
    /// Gets the requests sent by the user
    /// </summary>
    /// <param name="pageNumber">The page</param>
    /// <param name="pageSize">The page size</param>
    /// <param name="criteria">The filter criteria</param>
    /// <param name="sortOrder">The sort order</param>
    /// <param name="include">The relationships to include</param>
    /// <param name="token">The cancellation token</param>
    /// <returns>The result</returns>
    public static async Task<Response<PagedResult<CustomerLight>>> GetSentAsync(int pageNumber, int pageSize, string criteria = null, string sortOrder = null, List<string> include = null, CancellationToken token = default(CancellationToken)) {
      // The same paging rules apply to sent requests.
      if (pageNumber < 0) {
        throw new ArgumentException("pageNumber");
      }
      // A page size of zero or less is rejected.
      if (pageSize <= 0) {
        throw new ArgumentException("pageSize");
      }

      // The query string is built only after both paging checks have passed.
      string queryString = GetQueryString(criteria, pageNumber, pageSize, sortOrder, include);

      // Get the request URI
      string requestUri = HttpHelper.GetRequestUri(string.Format("me/friends/sent?{0}", queryString));

      // Do the request
      return await HttpHelper.GetAsync<PagedResult<CustomerLight>>(requestUri, token).ConfigureAwait(false);
    }

    /// <summary>
    /// Gets the requests sent to the user
    /// </summary>
    /// <param name="pageNumber">The page</param>
    /// <param name="pageSize">The page size</param>
    /// <param name="criteria">The filter criteria</param>
    /// <param name="sortOrder">The sort order</param>
    /// <param name="include">The relationships to include</param>
    /// <param name="token">The cancellation token</param>
    /// <returns>The result</returns>
    public static async Task<Response<PagedResult<CustomerLight>>> GetReceivedAsync(int pageNumber, int pageSize, string criteria = null, string sortOrder = null, List<string> include = null, CancellationToken token = default(CancellationToken)) {
      // The same paging rules apply to received requests.
      if (pageNumber < 0) {
        throw new ArgumentException("pageNumber");
      }
      // A page size of zero or less is rejected.
      if (pageSize <= 0) {
        throw new ArgumentException("pageSize");
      }

      // The query string is built only after both paging checks have passed.
      string queryString = GetQueryString(criteria, pageNumber, pageSize, sortOrder, include);

      // Get the request URI
      string requestUri = HttpHelper.GetRequestUri(string.Format("me/friends/received?{0}", queryString));

      // Do the request
      return await HttpHelper.GetAsync<PagedResult<CustomerLight>>(requestUri, token).ConfigureAwait(false);
    }

    /// <summary>
    /// Gets the friends of another customer
    /// </summary>
    /// <param name="customerId">The customer Id</param>
    /// <param name="pageNumber">The page</param>
    /// <param name="pageSize">The page size</param>
    /// <param name="criteria">The filter criteria</param>
    /// <param name="sortOrder">The sort order</param>
    /// <param name="include">The relationships to include</param>
    /// <param name="token">The cancellation token</param>
    /// <returns>The result</returns>
    public static async Task<Response<PagedResult<CustomerLight>>> GetAcceptedAsync(string customerId, int pageNumber, int pageSize, string criteria = null, string sortOrder = null, List<string> include = null, CancellationToken token = default(CancellationToken)) {
      // The id becomes a path segment of the route. An empty or whitespace-only id would leave
      // "customer//friends/accepted", so it is rejected before any request is built.
      if (string.IsNullOrWhiteSpace(customerId)) {
        throw new ArgumentException("customerId");
      }
      // The id is checked before the paging values, so a blank id is reported first even when the
      // paging values are also invalid.
      if (pageNumber < 0) {
        throw new ArgumentException("pageNumber");
      }
      // A page size of zero or less is rejected.
      if (pageSize <= 0) {
        throw new ArgumentException("pageSize");
      }

      // Builds the same query as the "me/friends" lists. This overload differs only in the route,
      // which names the other customer.
      string queryString = GetQueryString(criteria, pageNumber, pageSize, sortOrder, include);

      // Get the request URI
      string requestUri = HttpHelper.GetRequestUri(string.Format("customer/{0}/friends/accepted?{1}", customerId, queryString));

      // Do the request
      return await HttpHelper.GetAsync<PagedResult<CustomerLight>>(requestUri, token).ConfigureAwait(false);
    }

    /// <summary>
    /// Gets the friends list query string
    /// </summary>
    /// <param name="criteria">The filter criteria</param>
    /// <param name="pageNumber">The page number</param>
    /// <param name="pageSize">The page size</param>
    /// <param name="sortOrder">The sort order</param>
    /// <param name="include">The relationships to include</param>
    /// <returns>The query string</returns>
    private static string GetQueryString(string criteria, int pageNumber, int pageSize, string sortOrder, List<string> include) {
      // The paging, sort and include parameters come first. The criteria pair is added only
      // afterwards, so it always ends up after them in the list.
      List<Tuple<string, string>> queryParams = HttpHelper.GetParams(pageNumber, pageSize, sortOrder, include);
      // A null, empty or whitespace-only criteria adds no "criteria" parameter at all, rather than
      // an empty one. An unfiltered list is therefore requested exactly as if no criteria had been
      // given.
      if (!string.IsNullOrWhiteSpace(criteria)) {
        queryParams.Add(new Tuple<string, string>("criteria", criteria));
      }

      // All five list methods build their query here, so a change to this step changes every
      // friends list request at once.
      return HttpHelper.GetQueryString(queryParams);
    }
    #endregion
  }
}
