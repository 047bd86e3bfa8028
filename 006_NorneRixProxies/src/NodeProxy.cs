/*
 * Requests the "node" resource with a GET through HttpHelper and returns it as a NodeLight, taking
 * no input beyond the optional cancellation token.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using NorneRix.Communication;
using NorneRix.DataObjects;
using NorneRix.Proxies;

namespace NorneRix.Proxies
{
    public static class NodeProxy
    {
        public static async Task<Response<NodeLight>> GetAsync(CancellationToken token = default(CancellationToken))
        {
            string requestUri = HttpHelper.GetRequestUri("node");
            return await HttpHelper.GetAsync<NodeLight>(requestUri, token);
        }
    }
}
