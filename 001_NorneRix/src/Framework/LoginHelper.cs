/*
 * Logs in with a fixed development account when no token is stored, saves the returned token in
 * the shared AppMain.Token, then fetches the customer to check that the login worked, logging a
 * warning for each failed call.
 */
using System;
using System.Threading.Tasks;
using NorneRix.Communication;
using NorneRix.DataObjects;
using NorneRix.Proxies;


namespace NorneRix.Framework
{
    public class LoginHelper
    {
        /// <summary>
        /// Performs login during development.
        /// </summary>
        public async static Task<bool> PerformDevelopmentLogin()
        {
            // Runs the whole sequence on a thread-pool thread; the result is true only when
            // customer retrieval succeeds.
            var result = await Task.Run(async () =>
            {
                // An existing token skips login, so repeated calls reuse it.
                if (string.IsNullOrEmpty(AppMain.Token))
                {
                    //Log in with Development account
                    var loginResponse = await MembershipProxy.LogInWithPasswordAsync("dev@test.example", "DEV_PASSWORD_PLACEHOLDER");
                    if (!loginResponse.IsSuccessStatusCode)
                        EventLogHelper.ProxyFailedWarning("MembershipProxy.LogInWithPasswordAsync", loginResponse, "dev@test.example");

                    // Only a successful response sets the token; on failure the previous value
                    // stays.
                    if (loginResponse.IsSuccessStatusCode) AppMain.Token = loginResponse.Result;
                }

                if (AppMain.Token != null)
                {
                    var retrieveResponse = await CustomerProxy.GetAsync();
                    if (retrieveResponse.IsSuccessStatusCode)
                    {
                        return true;
                    }
                    
                    EventLogHelper.ProxyFailedWarning("CustomerProxy.GetAsync", retrieveResponse);
                }

                // Reached when no token is set or customer retrieval fails.
                return false;
            });

            return result;
        }
    }
}
