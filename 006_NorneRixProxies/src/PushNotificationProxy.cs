using NorneRix.Communication;
using NorneRix.Communication.Http;
using NorneRix.DataObjects;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace NorneRix.Proxies
{
    public class PushNotificationProxy
    {
        /// <summary>
        /// Sets the current device as a target of push notifications from the app server
        /// </summary>
        /// <param name="notification">Data identifying the target device (FCM token)</param>
        /// <param name="token">CancellationToken used to cancel the asynchronous operation</param>
        /// <returns>Task that will complete when the response has been returned from the app server
        /// <para>In case of network error or invalid data, the HttpResponse of the Response Task will contain an 
        /// error message that can be presented to the user</para>
        /// </returns>
        public static async Task<Response> SetAndroidAsync(PushNotification notification, CancellationToken token = default(CancellationToken))
        {
            // A null notification is rejected before any URI is built or request is sent, so no
            // network call happens for missing data.
            if (notification == null) throw new ArgumentException("notification");

            // Android and iOS register through separate server paths but send the same
            // PushNotification body; only the path segment differs.
            string uri = HttpHelper.GetRequestUri("pushnotification/android");
            // Network and server errors come back inside the Response rather than as exceptions,
            // so callers must check it instead of relying on a catch.
            Response response = await HttpHelper.PostAsync(uri, StringContentFactory.Instance, notification, token);

            return response;
        }

        /// <summary>
        /// Sets the current device as a target of push notifications from the app server
        /// </summary>
        /// <param name="notification">Data identifying the target device (APNS token)</param>
        /// <param name="token">CancellationToken used to cancel the asynchronous operation</param>
        /// <returns>Task that will complete when the response has been returned from the app server
        /// <para>In case of network error or invalid data, the HttpResponse of the Response Task will contain an 
        /// error message that can be presented to the user</para>
        /// </returns>
        public static async Task<Response> SetiOSAsync(PushNotification notification, CancellationToken token = default(CancellationToken))
        {
            // As on Android, null is refused up front; the exception is ArgumentException rather
            // than ArgumentNullException.
            if (notification == null) throw new ArgumentException("notification");

            // The "iOS" casing in the path is kept exactly as written, since the server may match
            // the route by case.
            string uri = HttpHelper.GetRequestUri("pushnotification/iOS");
            Response response = await HttpHelper.PostAsync(uri, StringContentFactory.Instance, notification, token);

            return response;
        }
     }
}
