/*
 * Creates an installation by posting it as string content to the installation request URI and
 * returning the helper's response unchanged.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using NorneRix.DataObjects;
using NorneRix.Communication;

namespace NorneRix.Proxies
{
    /// Proxy class to interact with device installation operations
    public static class InstallationProxy
    {
        public static async Task<Response<Installation>> CreateAsync(Installation installation, CancellationToken token = default(CancellationToken))
        {
            if (installation == null) throw new ArgumentException("installation");

            var requestUri = HttpHelper.GetRequestUri("installation");

            // A null installation has already been rejected, so only a non-null object reaches
            // this request.
            Response<Installation> response = await HttpHelper.PostAsync<Installation>(requestUri, StringContentFactory.Instance, installation, token);

            return response;
        }
    }
}
