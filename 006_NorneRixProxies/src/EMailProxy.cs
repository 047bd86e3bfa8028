/*
 * Asks the server to resend the e-mail confirmation by posting to the "email/confirmation/send"
 * path, which HttpHelper turns into the request URI.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

using NorneRix.Communication;

namespace NorneRix.Proxies
{
    public class EMailProxy
    {
        public static async Task<Response> ResendConfirmationAsync(CancellationToken token = default(CancellationToken))
        {
            var uri = HttpHelper.GetRequestUri("email/confirmation/send");
            // The caller's token is passed on to the POST, and the Response comes back unchanged,
            // with no check of its outcome here.
            var response = await HttpHelper.PostAsync(uri, token);
            return response;
        }
    }
}
