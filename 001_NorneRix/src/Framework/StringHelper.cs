namespace NorneRix.Framework
{
	using System;
	using System.Collections.Generic;

    public static class StringHelper
    {
        /// <summary>
        /// Returns dictionary of key-value pairs from query string
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public static Dictionary<string, string> GetParams(string query)
        {
            var dictionary = new Dictionary<string, string>();

            if (string.IsNullOrWhiteSpace(query))
                return dictionary;

            // The string is split before unescaping, so an encoded & or = stays part of its
            // key or value.
            var pairs = query.Split('&');

            foreach (var pair in pairs)
            {
                var splitPair = pair.Split('=');

                // Pairs without '=' are skipped; "a=b=c" keeps only "b".
                if (splitPair.Length < 2)
                    continue;

                dictionary[Uri.UnescapeDataString(splitPair[0])] = Uri.UnescapeDataString(splitPair[1]);
            }

            return dictionary;
        }
    }
}
