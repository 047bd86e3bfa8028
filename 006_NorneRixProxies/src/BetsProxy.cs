using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using NorneRix.Communication;
using NorneRix.DataObjects;

namespace NorneRix.Proxies
{
    /// <summary>
    /// The batch read of bets by id, taking the caller's tracking handle; the request is the one
    /// of BetProxy.GetAsync(betIds).
    /// </summary>
    public static class BetsProxy
    {
        public static async Task<Response<List<Bet>>> GetAsync(List<string> betIds, object trackHandle, CancellationToken token = default(CancellationToken))
        {
            return await BetProxy.GetAsync(betIds, token);
        }
    }
}
