/*
 * Wraps the authenticated user's messaging endpoints as static async calls. Each method checks its
 * required input, builds a relative path under "me/messagethread", turns it into a full URI with
 * HttpHelper.GetRequestUri, and awaits an HttpHelper POST or GET whose Response it returns
 * unchanged. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using NorneRix.Communication;
using NorneRix.DataObjects;
using NorneRix.DataFilters;

namespace NorneRix.Proxies
{
    public class MessageProxy
    {
        #region Authenticated user's message thread Methods.

        public static async Task<Response<MessageThread>> CreateAsync(MessageThread messageThread, CancellationToken token = default(CancellationToken))
        {
            // A null thread is rejected before any request is built.
            if (messageThread == null)
            {
                throw new ArgumentException("messageThread");
            }

            string reqUri = HttpHelper.GetRequestUri("me/messagethread");

            var resp = await HttpHelper.PostAsync<MessageThread>(reqUri, StringContentFactory.Instance, messageThread, token);

            return resp;
        }        

        #endregion

        #region Authenticated user's message Methods.

        /// <summary>
        /// Posts to the thread named by message.ThreadId, so that id must refer to a thread that
        /// already exists on the server.
        /// </summary>
        public static async Task<Response<Message>> CreateAsync(Message message, CancellationToken token = default(CancellationToken))
        {
            if (message == null)
            {
                throw new ArgumentException("message");
            }

            // ThreadId goes into the URL path, so a null, empty or whitespace id is rejected here.
            if (string.IsNullOrWhiteSpace(message.ThreadId))
            {
                throw new ArgumentException("message.MessageThreadId");
            }
            // For example, a ThreadId of "42" gives "me/messagethread/42/message".
            string uri = string.Format("me/messagethread/{0}/message", message.ThreadId);
            string reqUri = HttpHelper.GetRequestUri(uri);

            var resp = await HttpHelper.PostAsync<Message>(reqUri, StringContentFactory.Instance, message, token);

            return resp;
        }

        public static async Task<Response<PagedResult<MessageThread>>> GetMessageThreadsAsync(int pageNumber, int pageSize, string sortOrder, List<string> include, CancellationToken token = default(CancellationToken))
        {
            // GetParams gathers the page number, size, sort order and includes, and GetQueryString
            // turns them into the text placed after "?".
            string queryString = HttpHelper.GetQueryString(HttpHelper.GetParams(pageNumber, pageSize, sortOrder, include));
            string uri = string.Format("me/messagethread?{0}", queryString);
            string reqUri = HttpHelper.GetRequestUri(uri);

            var res = await HttpHelper.GetAsync<PagedResult<MessageThread>>(reqUri, token);

            return res;
        }

        public static async Task<Response<PagedResult<Message>>> GetMessagesAsync(string threadId, int pageNumber, int pageSize, string sortOrder, List<string> include, CancellationToken token = default(CancellationToken))
        {
            string queryString = HttpHelper.GetQueryString(HttpHelper.GetParams(pageNumber, pageSize, sortOrder, include));
            // threadId is not checked here, and string.Format writes null as empty, which gives
            // "me/messagethread//message?...".
            string uri = string.Format("me/messagethread/{0}/message?{1}", threadId, queryString);
            string reqUri = HttpHelper.GetRequestUri(uri);

            var res = await HttpHelper.GetAsync<PagedResult<Message>>(reqUri, token);

            return res;
        }        

        #endregion
    }
}
