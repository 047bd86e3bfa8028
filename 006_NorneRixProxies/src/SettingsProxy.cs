using System;
using System.Threading;
using System.Threading.Tasks;
using NorneRix.Communication;
using NorneRix.Communication.Http;
using NorneRix.DataObjects;

namespace NorneRix.Proxies
{
    /// <summary>
    /// Abstraction for the app server settings
    /// </summary>
    public class SettingsProxy
    {
        /// <summary>
        /// Get the app server settings
        /// </summary>
        /// <param name="token">CancellationToken used to cancel the asynchronous operation</param>
        /// <returns>Task that will complete when the response has been returned from the app server</returns>
        public static async Task<Response<ClientSettings>> GetAsync(CancellationToken token = default(CancellationToken))
        {
            // Takes no arguments and sends no body; every client receives the same server-wide
            // settings.
            string uri = HttpHelper.GetRequestUri("settings");

            // Unlike the other proxies this uses a GET, so no content factory is passed.
            Response<ClientSettings> response = await HttpHelper.GetAsync<ClientSettings>(uri, token);

            return response;
        }
    }
}
