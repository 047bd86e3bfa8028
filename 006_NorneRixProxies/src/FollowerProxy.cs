/*
 * Wraps the follow-related web endpoints in stateless static async methods, so callers can use
 * them in any order. Each public method checks its arguments, builds a relative path with
 * HttpHelper.GetRequestUri, and awaits a single HttpHelper POST, DELETE or GET whose Response it
 * returns unchanged. The paged listing methods share GetQueryString, which combines paging, sort
 * and include values from HttpHelper.GetParams with an optional criteria pair.
 */
using NorneRix.Communication;
using NorneRix.DataObjects;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace NorneRix.Proxies
{
  public static class FollowerProxy
  {
    public static async Task<Response> FollowCustomerAsync(string customerId, CancellationToken token = default(CancellationToken))
    {
      // A null, empty or whitespace-only id is rejected before any request is sent.
      if (String.IsNullOrWhiteSpace(customerId)) throw new ArgumentException(customerId);
      var uri = HttpHelper.GetRequestUri("me/followees");
      // Unlike unfollowing, the customer id is not placed in the path; it is handed to PostAsync
      // together with FormUrlEncodedContentFactory.Instance.
      return await HttpHelper.PostAsync(uri, FormUrlEncodedContentFactory.Instance, customerId, token);
    }
    public static async Task<Response> UnfollowCustomerAsync(string customerId, CancellationToken token = default(CancellationToken))
    {
      if (String.IsNullOrWhiteSpace(customerId)) throw new ArgumentException(customerId);
      // The followee is named by the path segment, so the DELETE needs no body.
      var uri = HttpHelper.GetRequestUri(String.Format("me/followees/{0}", customerId));
      return await HttpHelper.DeleteAsync(uri, token);
    }
    /// <summary>
    /// Lists accounts the current user follows. A pageNumber of 0 is accepted, since only negatives
    /// are rejected, while pageSize must be at least 1; for example, (0, 20) passes and (0, 0)
    /// throws before any request is made.
    /// </summary>
    public static async Task<Response<PagedResult<CustomerLight>>> GetFolloweesAsync(
      int pageNumber,
      int pageSize,
      string criteria = null,
      string sortOrder = null,
      List<string> include = null,
      CancellationToken token = default(CancellationToken))
    {
      if (pageNumber < 0) throw new ArgumentException("pageNumber");
      if (pageSize <= 0) throw new ArgumentException("pageSize");
      var query = GetQueryString(criteria, pageNumber, pageSize, sortOrder, include);
      var uri = HttpHelper.GetRequestUri(String.Format("me/followees?{0}", query));
      return await HttpHelper.GetAsync<PagedResult<CustomerLight>>(uri, token);
    }
    /// <summary>
    /// Same paging rules as the overload above, but for another customer's followees, addressed
    /// under customer/{id}.
    /// </summary>
    public static async Task<Response<PagedResult<CustomerLight>>> GetFolloweesAsync(
      string customerId,
      int pageNumber,
      int pageSize,
      string criteria = null,
      string sortOrder = null,
      List<string> include = null,
      CancellationToken token = default(CancellationToken))
    {
      if (String.IsNullOrWhiteSpace(customerId)) throw new ArgumentException(customerId);
      if (pageNumber < 0) throw new ArgumentException("pageNumber");
      if (pageSize <= 0) throw new ArgumentException("pageSize");
      var query = GetQueryString(criteria, pageNumber, pageSize, sortOrder, include);
      var uri = HttpHelper.GetRequestUri(String.Format("customer/{0}/followees?{1}", customerId, query));
      return await HttpHelper.GetAsync<PagedResult<CustomerLight>>(uri, token);
    }
    /// <summary>
    /// There is no criteria parameter; null is passed so GetQueryString adds no criteria pair.
    /// </summary>
    public static async Task<Response<PagedResult<CustomerLight>>> GetSuggestedFolloweesAsync(
      int pageNumber,
      int pageSize,
      string sortOrder = null,
      List<string> include = null, 
      CancellationToken token = default(CancellationToken))
    {
      if (pageNumber < 0) throw new ArgumentException("pageNumber");
      if (pageSize <= 0) throw new ArgumentException("pageSize");
      var query = GetQueryString(null, pageNumber, pageSize, sortOrder, include);
      var uri = HttpHelper.GetRequestUri(String.Format("me/suggestedfollowees?{0}", query));
      return await HttpHelper.GetAsync<PagedResult<CustomerLight>>(uri, token);
    }
    /// <summary>
    /// Mirror of GetFolloweesAsync for the current user's followers, with the same paging checks.
    /// </summary>
    public static async Task<Response<PagedResult<CustomerLight>>> GetFollowersAsync(
      int pageNumber,
      int pageSize,
      string criteria = null,
      string sortOrder = null,
      List<string> include = null,
      CancellationToken token = default(CancellationToken))
    {
      if (pageNumber < 0) throw new ArgumentException("pageNumber");
      if (pageSize <= 0) throw new ArgumentException("pageSize");
      var query = GetQueryString(criteria, pageNumber, pageSize, sortOrder, include);
      var uri = HttpHelper.GetRequestUri(String.Format("me/followers?{0}", query));
      return await HttpHelper.GetAsync<PagedResult<CustomerLight>>(uri, token);
    }
    /// <summary>
    /// Followers of another customer; the id is checked before the paging values, so a blank id
    /// throws first even when the paging values are also invalid.
    /// </summary>
    public static async Task<Response<PagedResult<CustomerLight>>> GetFollowersAsync(
      string customerId,
      int pageNumber,
      int pageSize,
      string criteria = null,
      string sortOrder = null,
      List<string> include = null,
      CancellationToken token = default(CancellationToken))
    {
      if (String.IsNullOrWhiteSpace(customerId)) throw new ArgumentException(customerId);
      if (pageNumber < 0) throw new ArgumentException("pageNumber");
      if (pageSize <= 0) throw new ArgumentException("pageSize");
      var query = GetQueryString(criteria, pageNumber, pageSize, sortOrder, include);
      var uri = HttpHelper.GetRequestUri(String.Format("customer/{0}/followers?{1}", customerId, query));
      return await HttpHelper.GetAsync<PagedResult<CustomerLight>>(uri, token);
    }
    /// <summary>
    /// POSTs with no body; the same bet/{id}/follower path is used for unfollowing, and only the
    /// HTTP method tells the two apart.
    /// </summary>
    public static async Task<Response> FollowBetAsync(string betId, CancellationToken token = default(CancellationToken))
    {
      if (String.IsNullOrWhiteSpace(betId)) throw new ArgumentException("betId");
      var uri = HttpHelper.GetRequestUri(String.Format("bet/{0}/follower", betId));
      return await HttpHelper.PostAsync(uri, token);
    }
    public static async Task<Response> UnfollowBetAsync(string betId, CancellationToken token = default(CancellationToken))
    {
      if (String.IsNullOrWhiteSpace(betId)) throw new ArgumentException("betId");
      var uri = HttpHelper.GetRequestUri(String.Format("bet/{0}/follower", betId));
      return await HttpHelper.DeleteAsync(uri, token);
    }
    /// <summary>
    /// Shared by all paged listing methods, so a change here affects every followee, follower and
    /// suggestion query.
    /// </summary>
    private static string GetQueryString(
      string criteria,
      int pageNumber,
      int pageSize,
      string sortOrder,
      List<string> include)
    {
      var queryParams = HttpHelper.GetParams(pageNumber, pageSize, sortOrder, include);
      // Whitespace-only criteria are treated as absent; for example, "  " adds nothing, while
      // "ann" appends ("criteria", "ann") after the paging, sort and include pairs.
      if (!String.IsNullOrWhiteSpace(criteria))
      {
        queryParams.Add(new Tuple<string, string>("criteria", criteria));
      }
      // The pair list, with criteria last when present, is turned into the text placed after "?"
      // by the callers.
      return HttpHelper.GetQueryString(queryParams);
    }
  }
}
