/*
 * Posts and pages comments on bets and on bet responses through HttpHelper, returning its Response
 * wrappers as they come. Each create method takes the parent id from the post itself, checks it,
 * and POSTs the post as the body to that parent's post collection. The two list methods check the
 * parent id and hand the path to GetListUri, which validates paging and adds
 * ProxySettings.PostIncludeOptions. Creates send no include options, and no state is kept between
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using NorneRix.Communication;
using NorneRix.DataObjects;

namespace NorneRix.Proxies
{
    /// <summary>
    /// Static proxy over the comments (posts) of bets and bet responses. Lists are read with the
    /// include options of ProxySettings.PostIncludeOptions.
    /// </summary>
    public static class PostProxy
    {
        /// <summary>
        /// Posts a comment on the response named by post.BetResponseId.
        /// </summary>
        public static async Task<Response<BetResponsePost>> CreateAsync(BetResponsePost post, CancellationToken token = default(CancellationToken))
        {
            if (null == post)
            {
                throw new ArgumentException("post");
            }
            // Only the response id is needed for the path; no other field of the post is checked.
            if (string.IsNullOrWhiteSpace(post.BetResponseId))
            {
                throw new ArgumentException("post.BetResponseId");
            }

            string url = HttpHelper.GetRequestUri(string.Format("bet/response/{0}/post", post.BetResponseId));

            return await HttpHelper.PostAsync<BetResponsePost>(url, StringContentFactory.Instance, post, token);
        }

        /// <summary>
        /// Posts a comment on the bet named by post.BetId.
        /// </summary>
        public static async Task<Response<BetPost>> CreateAsync(BetPost post, CancellationToken token = default(CancellationToken))
        {
            if (null == post)
            {
                throw new ArgumentException("post");
            }
            if (string.IsNullOrWhiteSpace(post.BetId))
            {
                throw new ArgumentException("post.BetId");
            }

            // This is the same path GetBetPostsAsync reads from, so a created post and the list
            // share bet/{BetId}/post.
            string url = HttpHelper.GetRequestUri(string.Format("bet/{0}/post", post.BetId));

            return await HttpHelper.PostAsync<BetPost>(url, StringContentFactory.Instance, post, token);
        }

        public static async Task<Response<PagedResult<BetPost>>> GetBetPostsAsync
            (string betId, int pageNumber, int pageSize, CancellationToken token = default(CancellationToken))
        {
            // The id is checked before GetListUri checks paging, so a blank id is reported even
            // when the page values are negative too.
            if (string.IsNullOrWhiteSpace(betId))
            {
                throw new ArgumentException("betId");
            }

            string url = GetListUri(string.Format("bet/{0}/post", betId), pageNumber, pageSize);

            return await HttpHelper.GetAsync<PagedResult<BetPost>>(url, token);
        }

        public static async Task<Response<PagedResult<BetResponsePost>>> GetBetResponsePostsAsync
            (string responseId, int pageNumber, int pageSize, CancellationToken token = default(CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(responseId))
            {
                throw new ArgumentException("responseId");
            }

            // Both list paths end in /post; only the parent segment differs.
            string url = GetListUri(string.Format("bet/response/{0}/post", responseId), pageNumber, pageSize);

            return await HttpHelper.GetAsync<PagedResult<BetResponsePost>>(url, token);
        }

        /// <summary>
        /// Zero is accepted for both pageNumber and pageSize; only negative values are rejected.
        /// No sort order is sent.
        /// </summary>
        private static string GetListUri(string resource, int pageNumber, int pageSize)
        {
            if (pageNumber < 0)
            {
                throw new ArgumentException("pageNumber");
            }
            if (pageSize < 0)
            {
                throw new ArgumentException("pageSize");
            }

            // Sort order is always null for post lists.
            var parameters = HttpHelper.GetParams(pageNumber, pageSize, null, ProxySettings.PostIncludeOptions);

            // The resource already carries the parent id; the query is joined to it with a
            // question mark.
            return HttpHelper.GetRequestUri(string.Format("{0}?{1}", resource, HttpHelper.GetQueryString(parameters)));
        }
    }
}
