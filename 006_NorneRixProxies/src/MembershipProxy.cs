/*
 * Wraps the membership endpoints of a remote service as static async calls. Each method checks its
 * required arguments, throwing ArgumentException for null, empty or whitespace values before any
 * request is made, then builds an address with HttpHelper.GetRequestUri and hands it, a content
 * factory and a payload to HttpHelper. All four log-in methods post to the same "session" resource
 * and differ only in the field names placed in the dictionary. The class keeps no state; each call
 * is independent and passes its cancellation token straight through.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using NorneRix.Communication;
using NorneRix.DataObjects;

namespace NorneRix.Proxies
{
    public static class MembershipProxy
    {
        #region Session

        /// <summary>
        /// Pairs a user name or email with an installation value instead of a password; the string
        /// result comes from PostAsync&lt;string&gt; with StringContentFactory.
        /// </summary>
        public static async Task<Response<string>> LogInWithInstallationAsync(string usernameOrEmail, string installation, CancellationToken token = default(CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(usernameOrEmail))
            {
                throw new ArgumentException("usernameOrEmail");
            }

            if (string.IsNullOrWhiteSpace(installation))
            {
                throw new ArgumentException("installation");
            }

            string uri = HttpHelper.GetRequestUri("session");
            var parameters = new Dictionary<string, string>
            {
                { "usernameOrEmail", usernameOrEmail },
                { "installation", installation }
            };

            Response<string> response = await HttpHelper.PostAsync<string>(uri, StringContentFactory.Instance, parameters, token);

            return response;
        }

        public static async Task<Response<string>> LogInWithPasswordAsync(string usernameOrEmail, string password, CancellationToken token = default(CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(usernameOrEmail))
            {
                throw new ArgumentException("usernameOrEmail");
            }

            if (string.IsNullOrWhiteSpace(password))
            {
                throw new ArgumentException("password");
            }

            string uri = HttpHelper.GetRequestUri("session");
            var parameters = new Dictionary<string, string>
            {
                { "usernameOrEmail", usernameOrEmail },
                { "password", password }
            };

            Response<string> response = await HttpHelper.PostAsync<string>(uri, StringContentFactory.Instance, parameters, token);

            return response;
        }

        /// <summary>
        /// Sends only the facebookToken field, so no user name is checked or posted.
        /// </summary>
        public static async Task<Response<string>> LogInWithFacebookAsync(string facebookToken, CancellationToken token = default(CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(facebookToken))
            {
                throw new ArgumentException("facebookToken");
            }

            string uri = HttpHelper.GetRequestUri("session");
            var parameters = new Dictionary<string, string>
            {
                { "facebookToken", facebookToken },
            };

            Response<string> response = await HttpHelper.PostAsync<string>(uri, StringContentFactory.Instance, parameters, token);

            return response;
        }

        /// <summary>
        /// Same shape as the password log-in, with a code field in place of password.
        /// </summary>
        public static async Task<Response<string>> LogInWithCodeAsync(string usernameOrEmail, string code, CancellationToken token = default(CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(usernameOrEmail))
            {
                throw new ArgumentException("usernameOrEmail");
            }

            if (string.IsNullOrWhiteSpace(code))
            {
                throw new ArgumentException("code");
            }

            string uri = HttpHelper.GetRequestUri("session");
            var parameters = new Dictionary<string, string>
            {
                { "usernameOrEmail", usernameOrEmail },
                { "code", code }
            };

            Response<string> response = await HttpHelper.PostAsync<string>(uri, StringContentFactory.Instance, parameters, token);

            return response;
        }

        #endregion

        #region Account

        /// <summary>
        /// Only the new password is checked; current may be null or blank.
        /// </summary>
        public static async Task<Response> ChangePasswordAsync(string current, string @new, CancellationToken token = default(CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(@new))
            {
                throw new ArgumentException("new");
            }

            // A null current becomes an empty string, and escaping keeps characters such as & or =
            // from splitting the query, so "a&b" is sent as current=a%26b.
            string uri = HttpHelper.GetRequestUri(string.Format("me/password?current={0}", Uri.EscapeDataString(current ?? string.Empty)));

            // The new password goes in the PUT body, encoded by FormUrlEncodedContentFactory,
            // while the current one travels in the query string.
            Response response = await HttpHelper.PutAsync(uri, FormUrlEncodedContentFactory.Instance, @new, token);

            return response;
        }

        /// <summary>
        /// Posts the identifier as the whole body to the "password" resource; the plain Response
        /// carries no typed value.
        /// </summary>
        public static async Task<Response> ResetPasswordAsync(string identifier, CancellationToken token = default(CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(identifier))
            {
                throw new ArgumentException("identifier");
            }

            string uri = HttpHelper.GetRequestUri("password");

            Response response = await HttpHelper.PostAsync(uri, FormUrlEncodedContentFactory.Instance, identifier, token);

            return response;
        }

        #endregion
    }
}
