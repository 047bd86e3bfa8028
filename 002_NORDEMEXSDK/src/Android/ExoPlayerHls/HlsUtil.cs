/*
 * Collects static helpers for the HLS player code: content-type constants, a User-Agent string
 * built from the app version and OS release, a blocking HTTP POST that returns the whole response
 * body, and a setter for the process-wide cookie handler. ExecutePost writes the optional body,
 * reads the response through ConvertInputStreamToByteArray, and disconnects in every case.
 */
using System;
using Android.Content;
using Android.Content.PM;
using Android.Media;
using Android.OS;
using System.Collections.Generic;
using Java.Net;
using Java.IO;
using Java.Util.Regex;

namespace NORDEMEX.SDK.Android.ExoPlayerHls
{
    public class HlsUtil
    {
        public static string CONTENT_TYPE_EXTRA = "content_type";
        public static string CONTENT_ID_EXTRA = "content_id";
        public static Java.Util.UUID WIDEVINE_UUID;


        public static int TYPE_SS = 1;
        public static int TYPE_DASH;
        /// <summary>
        /// TYPE_HLS is a const, unlike the other type fields, so it can serve as a switch case
        /// label; TYPE_DASH has no initializer and is 0.
        /// </summary>
        public const int TYPE_HLS = 3;
        public static int TYPE_OTHER = 2;

        public static bool EXPOSE_EXPERIMENTAL_FEATURES = false;
        public static CookieManager DefaultCookieManager;


        /// <summary>
        /// When the package cannot be found the version shows as "?". The result joins the version,
        /// the OS release and a fixed library tag.
        /// </summary>
        public static string GetUserAgent(Context context)
        {
            string versionName;
            try
            {
                string packageName = context.PackageName;
                PackageInfo info = context.PackageManager.GetPackageInfo(packageName, 0);
                versionName = info.VersionName;
            }
            catch (PackageManager.NameNotFoundException)
            {
                versionName = "?";
            }
            return "NORDEMEXExoPlayer/" + versionName + " (Linux;Android " + global::Android.OS.Build.VERSION.Release
                    + ") " + "ExoPlayerLib/1.4.2";
        }
        /// <summary>
        /// Blocks until the full response has been read, so on Android it must not run on the main
        /// thread.
        /// </summary>
        public static Byte[] ExecutePost(string url, byte[] data, Dictionary<string, string> requestProperties)
        {
            HttpURLConnection urlConnection = null;
            try
            {
                urlConnection = (HttpURLConnection)new URL(url).OpenConnection();
                urlConnection.RequestMethod = "POST";
                // Output is enabled only when there is a body to send.
                urlConnection.DoOutput = (data != null);
                urlConnection.DoInput = true;
                if (requestProperties != null)
                {
                    foreach (KeyValuePair<string, string> requestProperty in requestProperties)
                    {
                        urlConnection.SetRequestProperty(requestProperty.Key, requestProperty.Value);
                    }
                }
                if (data != null)
                {
                    OutputStream outputStream = new BufferedOutputStream(urlConnection.OutputStream);
                    outputStream.Write(data);
                    outputStream.Close();
                }
                InputStream inputStream = new BufferedInputStream(urlConnection.InputStream);
                return ConvertInputStreamToByteArray(inputStream);
            }
            catch (Exception)
            {
                
                // Any failure, including HTTP and I/O errors and the IOException from reading the
                // body, is rethrown as MalformedURLException with an empty message.
                throw new Java.Net.MalformedURLException(string.Empty);
            }
            finally
            {
                // Runs on success and failure alike, so the connection is released whatever
                // happened.
                if (urlConnection != null)
                {
                    urlConnection.Disconnect();
                }
            }
        }

        /// <summary>
        /// Reads in 1024-byte chunks until Read returns -1; for example, a 2500-byte body may
        /// arrive as 1024, 1024 and 452 bytes. The input stream is closed here, and any failure
        /// becomes an IOException with an empty message.
        /// </summary>
        private static byte[] ConvertInputStreamToByteArray(InputStream inputStream)
        {
            try
            {
                byte[] bytes = null;
                ByteArrayOutputStream bos = new ByteArrayOutputStream();
                byte[] data = new byte[1024];
                int count;
                while ((count = inputStream.Read(data)) != -1)
                {
                    bos.Write(data, 0, count);
                }
                bos.Flush();
                bos.Close();
                inputStream.Close();
                bytes = bos.ToByteArray();
                return bytes;
            }
            catch (Exception)
            {

                throw new Java.IO.IOException(string.Empty);
            }
        }

        /// <summary>
        /// Installs DefaultCookieManager as the process-wide handler only when a different one is
        /// set. This class gives the field no value, so whatever it holds at call time, null
        /// included, is installed.
        /// </summary>
        public static void setDefaultCookieManager()
        {
            var currentCookieManager = CookieHandler.Default;
            if (currentCookieManager != DefaultCookieManager)
                CookieHandler.Default = DefaultCookieManager;
        }
    }
}
