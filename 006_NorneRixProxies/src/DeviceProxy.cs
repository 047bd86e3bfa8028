using System;
using System.Threading.Tasks;

using System.Threading;

namespace NorneRix.Proxies
{
    using NorneRix.Communication;
    using NorneRix.DataObjects;

    /// <summary>
    /// Provides device operations.
    /// </summary>
    public static class DeviceProxy
    {
        #region Methods

        /// <summary>
        /// Sets the Android device information asynchronously.
        /// </summary>
        /// <param name="device">The device to set.</param>
        /// <param name="token">A cancellation token.</param>
        /// <returns>The async operation.</returns>
        public static async Task<Response<DeviceAndroid>> SetAsync(DeviceAndroid device, CancellationToken token = default(CancellationToken))
        {
            // A null device is rejected before any request is built, so no HTTP call is made; this
            // is an ArgumentException, not ArgumentNullException, so callers catching the latter
            // will miss it.
            if (device == null)
            {
                throw new ArgumentException("device");
            }

            // The path segment selects the Android endpoint; it must stay distinct from the iOS
            // overload's path.
            var uri = HttpHelper.GetRequestUri("device/android");
            return await HttpHelper.PutAsync<DeviceAndroid>(uri, StringContentFactory.Instance, device, token);
        }

        /// <summary>
        /// Sets the iOS device information asynchronously.
        /// </summary>
        /// <param name="device">The device to set.</param>
        /// <param name="token">A cancellation token.</param>
        /// <returns>The async operation.</returns>
        public static async Task<Response<DeviceiOS>> SetAsync(DeviceiOS device, CancellationToken token = default(CancellationToken))
        {
            if (device == null)
            {
                throw new ArgumentException("device");
            }

            // The iOS path is cased "iOS"; changing its case may not reach the same endpoint if
            // the service matches paths case-sensitively.
            var uri = HttpHelper.GetRequestUri("device/iOS");
            // The token is passed through, so cancelling it ends the PUT and the returned task.
            return await HttpHelper.PutAsync<DeviceiOS>(uri, StringContentFactory.Instance, device, token);
        }

        #endregion
    }
}
