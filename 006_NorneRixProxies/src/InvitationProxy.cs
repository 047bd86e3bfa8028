/*
 * Calls the invitation endpoint of the current user. Both send overloads post a list to the same
 * me/invitation path, and GetAsync reads that path. The single send wraps its invitation in a list
 * and unwraps the reply into a single-item response. No method keeps state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NorneRix.Communication;
using NorneRix.DataObjects;

namespace NorneRix.Proxies
{
    /// Proxy class to interact with invitation operations
    public static class InvitationProxy
    {
        /// Sends an invitation
        public static async Task<Response<Invitation>> SendAsync(Invitation invitation, CancellationToken token = default(CancellationToken))
        {
            if (invitation == null) throw new ArgumentException("invitation");

            var requestUri = HttpHelper.GetRequestUri("me/invitation");

            // Posted as a one-element list, the same body shape the list overload sends.
            List<Invitation> invitations = new List<Invitation>() { invitation };

            Response<List<Invitation>> invitedUsersListResponse = await HttpHelper.PostAsync<List<Invitation>>(requestUri, StringContentFactory.Instance, invitations, token);

            // Status code, message and success flag are copied before any check, so each return
            // below carries them even when Result is left unset.
            Response<Invitation> response = new Response<Invitation>()
            {
                StatusCode = invitedUsersListResponse.StatusCode,
                Message = invitedUsersListResponse.Message,
                IsSuccessStatusCode = invitedUsersListResponse.IsSuccessStatusCode
            };

            if (!invitedUsersListResponse.IsSuccessStatusCode) return response;

            // A successful reply with a null or empty list returns the copied status without a
            // Result, instead of indexing into the list.
            if (invitedUsersListResponse.Result == null || invitedUsersListResponse.Result.Count == 0) return response;

            // Only the first returned entry is kept, and any further entries are dropped.
            response.Result = invitedUsersListResponse.Result[0];

            return response;
        }

        /// Sends an invitations
        public static async Task<Response<List<Invitation>>> SendAsync(List<Invitation> invitations, CancellationToken token = default(CancellationToken))
        {
            if (invitations == null && !invitations.Any()) throw new ArgumentException("invitations");

            var requestUri = HttpHelper.GetRequestUri("me/invitation");

            // The whole list goes in one request body, and the helper's response is returned as
            // is.
            Response<List<Invitation>> response = await HttpHelper.PostAsync<List<Invitation>>(requestUri, StringContentFactory.Instance, invitations, token);

            return response;
        }

        /// <summary>
        ///  Gets all invitations of the current user
        /// </summary>
        public static async Task<Response<List<Invitation>>> GetAsync(CancellationToken token = default(CancellationToken))
        {
            var requestUri = HttpHelper.GetRequestUri("me/invitation");

            // Reads the same path with GET and returns the list response without unwrapping it.
            var response = await HttpHelper.GetAsync<List<Invitation>>(requestUri, token);

            return response;
        }
    }
}
