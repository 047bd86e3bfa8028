/*
 * Posts one non-empty byte chunk of an upload, addressed by upload id and zero-based index, and
 * returns the server's response.
 */
using System;
using NorneRix.Communication;
using System.Threading.Tasks;
using System.Threading;

namespace NorneRix.Proxies
{
    public static class UploadProxy
    {
        public static async Task<Response> CreateAsync(string uploadId, int index, byte[] data, CancellationToken token = default(CancellationToken))
        {
            // Because the method is async, these ArgumentExceptions fault the returned task, and
            // no request is sent.
            if (string.IsNullOrWhiteSpace(uploadId)) { throw new ArgumentException("uploadId"); }
            if (index < 0) { throw new ArgumentException("index"); }
            if (data == null || data.Length == 0) { throw new ArgumentException("data"); }
            
            // For example, id "abc" and index 0 give the path "upload/abc/0".
            var uri = HttpHelper.GetRequestUri(string.Format("upload/{0}/{1}", uploadId, index), null);
            
            var resp = await HttpHelper.PostAsync(uri, ByteArrayContentFactory.Instance, data, token);

            return resp;
        }
    }
}
