/*
 * Wraps Newtonsoft.Json with default settings, turning objects into JSON and JSON strings back
 * into plain items, lists or Response envelopes. Every reading method treats null, empty or
 * whitespace-only input as absent and returns default or null instead of calling the parser, but
 * non-blank malformed JSON still goes to JsonConvert and can throw.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace NorneRix.Communication
{
    public static class JsonHelper
    {
        static JsonHelper()
        {
        }

        public static string ToJson<T>(T item)
        {
            return JsonConvert.SerializeObject(item);
        }

        public static T ToItem<T>(string json)
        {
            // For a reference type this yields null, but for a value type such as int it yields 0,
            // so a caller cannot tell blank input from a real zero.
            if (string.IsNullOrWhiteSpace(json))
            {
                return default(T);
            }
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static List<T> ToList<T>(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return null;
            }
            return JsonConvert.DeserializeObject<List<T>>(json);
        }

        public static Response ToResponse(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return null;
            }
            return JsonConvert.DeserializeObject<Response>(json);
        }

        /// <summary>
        /// Response&lt;T&gt; carries the typed Result alongside the metadata, so one call decodes
        /// both the status and the payload.
        /// </summary>
        public static Response<T> ToItemResponse<T>(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return null;
            }
            return JsonConvert.DeserializeObject<Response<T>>(json);
        }

        public static Response<List<T>> ToListResponse<T>(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return null;
            }
            return JsonConvert.DeserializeObject<Response<List<T>>>(json);
        }
    }
}
