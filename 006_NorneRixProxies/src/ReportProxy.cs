using System;
using System.Threading;
using System.Threading.Tasks;
using NorneRix.Communication;
using NorneRix.Communication.Http;
using NorneRix.DataObjects;


namespace NorneRix.Proxies
{
    public static class ReportProxy
    {
        /// <summary>
        /// Create a new Report
        /// </summary>
        /// <param name="report">Report to be created</param>
        /// <param name="token">CancellationToken used to cancel the asynchronous operation</param>
        /// <returns><para>Task that will complete when the response has been returned by the app server.</para>
        /// <para>In case of error the inner HttpResponse instance will contain the error details</para></returns>
        public static async Task<Response<Report>> CreateAsync(Report report, CancellationToken token = default(CancellationToken))
        {
            // A null report is rejected before any request is made.
            if (report == null) throw new ArgumentException("report");

            // The path is relative to the signed-in user ("me"), so no user id is sent and the
            // server resolves the reporter from the request.
            string uri = HttpHelper.GetRequestUri("me/report");

            // The typed Response carries the server's Report on success, or the error details on
            // failure.
            var response = await HttpHelper.PostAsync<Report>(uri, StringContentFactory.Instance, report, token);

            return response;
        }
    }
}
