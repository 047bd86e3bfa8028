using System;

namespace NORDEMEX.SDK.Mobile.Shared
{
    public static class StringExtensions
    {
        /// <summary>
        /// True for a file path (or file: URI), false for a URL such as http://host/a.m3u8.
        /// </summary>
        public static bool IsLocalPath(this string path)
        {
            Uri uri;
            return Uri.TryCreate(path, UriKind.Absolute, out uri) && uri.IsFile;
        }
    }
}
