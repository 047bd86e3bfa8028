/*
 * Creates a photo by posting it to the "photo" path through HttpHelper.PostAsync, along with
 * StringContentFactory.Instance and the caller's cancellation token. It returns the response typed
 * as Photo.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Threading;


using NorneRix.Communication;
using NorneRix.DataFilters;
using NorneRix.DataObjects;


namespace NorneRix.Proxies
{
    public static class PhotoProxy
    {
        public static async Task<Response<Photo>> CreateAsync(Photo photo, CancellationToken token = default(CancellationToken))
        {
            // A null photo throws before any URL is built or request is sent.
            if (photo == null)
            {
                throw new ArgumentException("photo");
            }

            string url = HttpHelper.GetRequestUri("photo");

            return await HttpHelper.PostAsync<Photo>(url, StringContentFactory.Instance, photo, token);
        }
    }
}
