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

            // The whole string is unescaped before splitting, so an encoded & or = splits like a
            // literal one.
            var unescapedValue = Uri.UnescapeDataString(query);

            var unescapedPairs = unescapedValue.Split('&');

            foreach (var pair in unescapedPairs)
            {
                var splitPair = pair.Split('=');

                // Pairs without '=' are skipped; "a=b=c" keeps only "b".
                if (splitPair.Length < 2)
                    continue;

                dictionary.Add(splitPair[0], splitPair[1]);
            }

            return dictionary;
        }
    }
}
