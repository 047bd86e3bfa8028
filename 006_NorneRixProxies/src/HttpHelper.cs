/*
 * Provides HTTP helpers that send requests to a JSON service and report failures as values rather
 * than exceptions. Each public Get, Post, Put or Delete method goes through ExecuteAsync to
 * DoExecuteAsync. That method builds a fresh HttpClient from ProxySettings, sends the request and
 * may repeat it after timeouts, 503 replies or server-directed 302 moves. The resulting
 * HttpResponseMessage is mapped into a Response or Response<T>, with a successful body parsed by
 * JsonHelper. GetParams and GetQueryString assemble the query part from filter, paging and include
 * options, and GetRequestUri builds the path under a directory.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using NorneRix.Communication;
using NorneRix.DataFilters;
using NorneRix.DataObjects;

namespace NorneRix.Proxies
{
    /// <summary>
    /// Keeps no state of its own; every call reads ProxySettings afresh, so a settings change takes
    /// effect on the next request.
    /// </summary>
    internal static class HttpHelper
    {
        /// <summary>
        /// Builds a new client per request rather than sharing one, so headers and base address
        /// always reflect the current ProxySettings; the caller owns it and must dispose it.
        /// </summary>
        private static HttpClient GetClient(string baseUri = null)
        {
            var httpClient = new HttpClient
            {
                BaseAddress = new Uri(baseUri ?? ProxySettings.BaseUri),
            };

            // Zero or a negative value leaves the HttpClient default timeout of 100 seconds in
            // place.
            if (ProxySettings.Timeout > 0)
            {
                httpClient.Timeout = TimeSpan.FromSeconds(ProxySettings.Timeout);
            }

            httpClient.DefaultRequestHeaders.Accept.Add(
                new MediaTypeWithQualityHeaderValue("application/json"));

            if (!string.IsNullOrWhiteSpace(ProxySettings.AppName) && !string.IsNullOrWhiteSpace(ProxySettings.AppVersion))
            {
                // Product tokens may not contain spaces and ProductInfoHeaderValue rejects them
                // with a FormatException, so spaces become underscores; "My App" and "1.0 beta"
                // give "My_App/1.0_beta". A pair is added only when both name and version are
                // non-blank.
                httpClient.DefaultRequestHeaders.UserAgent.Add(new ProductInfoHeaderValue(ProxySettings.AppName.Replace(" ", "_"), ProxySettings.AppVersion.Replace(" ", "_")));
            }

            if (!string.IsNullOrWhiteSpace(ProxySettings.OSName) && !string.IsNullOrWhiteSpace(ProxySettings.OSVersion))
            {
                httpClient.DefaultRequestHeaders.UserAgent.Add(new ProductInfoHeaderValue(ProxySettings.OSName.Replace(" ", "_"), ProxySettings.OSVersion.Replace(" ", "_")));
            }

            if (!string.IsNullOrWhiteSpace(ProxySettings.DeviceName) && !string.IsNullOrWhiteSpace(ProxySettings.DeviceVersion))
            {
                httpClient.DefaultRequestHeaders.UserAgent.Add(new ProductInfoHeaderValue(ProxySettings.DeviceName.Replace(" ", "_"), ProxySettings.DeviceVersion.Replace(" ", "_")));
            }

            // Only null skips the header. The header is sent on every attempt this client makes,
            // and again by the client rebuilt after a redirect, because that one also comes from
            // this method.
            if (ProxySettings.AccessToken != null)
            {
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Token", ProxySettings.AccessToken);
            }

            return httpClient;
        }

        /// <summary>
        /// Builds a path rooted at "/", so it resolves against the host root rather than any path
        /// in the base address; resourceUri "items/5" with directory "v1" gives "/v1/items/5".
        /// </summary>
        public static string GetRequestUri(string resourceUri, string directory = null)
        {
            return string.Format("/{0}/{1}", directory ?? ProxySettings.Directory, resourceUri);
        }

        /// <summary>
        /// Uses the default ResponseContentRead, so the body is buffered before DoExecuteAsync
        /// disposes the client and can still be read here. Result keeps its default value unless
        /// the status is a success.
        /// </summary>
        public static async Task<Response<T>> GetAsync<T>(string requestUri, CancellationToken cancellationToken)
        {
            var output = new Response<T>();
            try
            {
                var response = await ExecuteAsync(null, HttpMethod.Get, requestUri, ProxySettings.RetryCount, cancellationToken: cancellationToken);

                output.StatusCode = response.StatusCode;
                output.IsSuccessStatusCode = response.IsSuccessStatusCode;

                if (response.IsSuccessStatusCode)
                {
                    var responseString = await response.Content.ReadAsStringAsync();
                    output.Result = JsonHelper.ToItem<T>(responseString);
                }
                else
                {
                    output.Message = response.ReasonPhrase;
                }
            }
            catch (Exception exc)
            {
                // StatusCode is not set on this path and keeps whatever default Response<T> starts
                // with, so callers should test IsSuccessStatusCode and Message.
                output.IsSuccessStatusCode = false;
                output.Message = exc.Message;
            }

            return output;
        }

        /// <summary>
        /// Same as the overload above, but against the given base address instead of
        /// ProxySettings.BaseUri; a null baseUri falls back to the setting.
        /// </summary>
        public static async Task<Response<T>> GetAsync<T>(string baseUri, string requestUri, CancellationToken cancellationToken)
        {
            var output = new Response<T>();
            try
            {
                var response = await ExecuteAsync(baseUri, HttpMethod.Get, requestUri, ProxySettings.RetryCount, cancellationToken: cancellationToken);

                output.StatusCode = response.StatusCode;
                output.IsSuccessStatusCode = response.IsSuccessStatusCode;

                if (response.IsSuccessStatusCode)
                {
                    var responseString = await response.Content.ReadAsStringAsync();
                    output.Result = JsonHelper.ToItem<T>(responseString);
                }
                else
                {
                    output.Message = response.ReasonPhrase;
                }
            }
            catch (Exception exc)
            {
                output.IsSuccessStatusCode = false;
                output.Message = exc.Message;
            }

            return output;
        }

        /// <summary>
        /// Sends a POST with no body, since a null factory and input make DoExecuteAsync skip
        /// request content.
        /// </summary>
        public static async Task<Response> PostAsync(string requestUri, CancellationToken cancellationToken)
        {
            return await DoPostAsync(null, requestUri, null, null, cancellationToken);
        }

        public static async Task<Response> PostAsync(string requestUri, IHttpContentFactory contentFactory, object input, CancellationToken cancellationToken)
        {
            return await DoPostAsync(null, requestUri, contentFactory, input, cancellationToken);
        }

        public static async Task<Response> PostAsync(string baseUri, string requestUri, IHttpContentFactory contentFactory, object input, CancellationToken cancellationToken)
        {
            return await DoPostAsync(baseUri, requestUri, contentFactory, input, cancellationToken);
        }

        /// <summary>
        /// Shared body of the non-generic POST overloads; only the status and reason phrase are
        /// kept.
        /// </summary>
        private static async Task<Response> DoPostAsync(string baseUri, string requestUri, IHttpContentFactory contentFactory, object input, CancellationToken cancellationToken)
        {
            var output = new Response();
            try
            {
                // A retry count of 0 means a POST is sent exactly once: timeouts, 503 replies and
                // 302 moves are never repeated. ResponseHeadersRead suffices because the body is
                // never read.
                var response = await ExecuteAsync(baseUri, HttpMethod.Post, requestUri, contentFactory, input, 0, HttpCompletionOption.ResponseHeadersRead, cancellationToken);

                output.StatusCode = response.StatusCode;
                output.IsSuccessStatusCode = response.IsSuccessStatusCode;

                if (!response.IsSuccessStatusCode)
                {
                    output.Message = response.ReasonPhrase;
                }
            }
            catch (Exception exc)
            {
                output.IsSuccessStatusCode = false;
                output.Message = exc.Message;
            }

            return output;
        }

        public static async Task<Response<T>> PostAsync<T>(string requestUri, IHttpContentFactory contentFactory, object input, CancellationToken cancellationToken)
        {
            return await DoPostAsync<T>(null, requestUri, contentFactory, input, cancellationToken);
        }

        public static async Task<Response<T>> PostAsync<T>(string baseUri, string requestUri, IHttpContentFactory contentFactory, object input, CancellationToken cancellationToken)
        {
            return await DoPostAsync<T>(baseUri, requestUri, contentFactory, input, cancellationToken);
        }

        private static async Task<Response<T>> DoPostAsync<T>(string baseUri, string requestUri, IHttpContentFactory contentFactory, object input, CancellationToken cancellationToken)
        {
            var output = new Response<T>();
            try
            {
                // ResponseContentRead buffers the body while the client is still alive, which is
                // what lets the read below succeed after DoExecuteAsync has disposed the client.
                var response = await ExecuteAsync(baseUri, HttpMethod.Post, requestUri, contentFactory, input, 0, HttpCompletionOption.ResponseContentRead, cancellationToken);

                output.StatusCode = response.StatusCode;
                output.IsSuccessStatusCode = response.IsSuccessStatusCode;

                if (response.IsSuccessStatusCode)
                {
                    var responseString = await response.Content.ReadAsStringAsync();
                    output.Result = JsonHelper.ToItem<T>(responseString);
                }
                else
                {
                    output.Message = response.ReasonPhrase;
                }
            }
            catch (Exception exc)
            {
                output.IsSuccessStatusCode = false;
                output.Message = exc.Message;
            }

            return output;
        }

        /// <summary>
        /// Unlike POST, PUT passes ProxySettings.RetryCount and can therefore be sent more than
        /// once.
        /// </summary>
        public static async Task<Response> PutAsync(string requestUri, CancellationToken cancellationToken)
        {
            var output = new Response();
            try
            {
                var response = await ExecuteAsync(null, HttpMethod.Put, requestUri, ProxySettings.RetryCount, HttpCompletionOption.ResponseHeadersRead, cancellationToken);

                output.StatusCode = response.StatusCode;
                output.IsSuccessStatusCode = response.IsSuccessStatusCode;

                if (!response.IsSuccessStatusCode)
                {
                    output.Message = response.ReasonPhrase;
                }
            }
            catch (Exception exc)
            {
                output.IsSuccessStatusCode = false;
                output.Message = exc.Message;
            }

            return output;
        }

        public static async Task<Response> PutAsync(string requestUri, IHttpContentFactory contentFactory, object input, CancellationToken cancellationToken)
        {
            var output = new Response();
            try
            {
                // A body is attached only when both contentFactory and input are non-null;
                // otherwise the PUT goes out empty.
                var response = await ExecuteAsync(null, HttpMethod.Put, requestUri, contentFactory, input, ProxySettings.RetryCount, HttpCompletionOption.ResponseHeadersRead, cancellationToken);

                output.StatusCode = response.StatusCode;
                output.IsSuccessStatusCode = response.IsSuccessStatusCode;

                if (!response.IsSuccessStatusCode)
                {
                    output.Message = response.ReasonPhrase;
                }
            }
            catch (Exception exc)
            {
                output.IsSuccessStatusCode = false;
                output.Message = exc.Message;
            }

            return output;
        }

        public static async Task<Response<T>> PutAsync<T>(string requestUri, IHttpContentFactory contentFactory, object input, CancellationToken cancellationToken)
        {
            var output = new Response<T>();
            try
            {
                var response = await ExecuteAsync(null, HttpMethod.Put, requestUri, contentFactory, input, ProxySettings.RetryCount, HttpCompletionOption.ResponseContentRead, cancellationToken);

                output.StatusCode = response.StatusCode;
                output.IsSuccessStatusCode = response.IsSuccessStatusCode;

                if (response.IsSuccessStatusCode)
                {
                    var responseString = await response.Content.ReadAsStringAsync();
                    output.Result = JsonHelper.ToItem<T>(responseString);
                }
                else
                {
                    output.Message = response.ReasonPhrase;
                }
            }
            catch (Exception exc)
            {
                output.IsSuccessStatusCode = false;
                output.Message = exc.Message;
            }

            return output;
        }

        /// <summary>
        /// Status-only DELETE; headers-only completion is enough because the body is ignored.
        /// </summary>
        public static async Task<Response> DeleteAsync(string requestUri, CancellationToken cancellationToken)
        {
            var output = new Response();
            try
            {
                var response = await ExecuteAsync(null, HttpMethod.Delete, requestUri, ProxySettings.RetryCount, HttpCompletionOption.ResponseHeadersRead, cancellationToken);

                output.StatusCode = response.StatusCode;
                output.IsSuccessStatusCode = response.IsSuccessStatusCode;

                if (!response.IsSuccessStatusCode)
                {
                    output.Message = response.ReasonPhrase;
                }
            }
            catch (Exception exc)
            {
                output.IsSuccessStatusCode = false;
                output.Message = exc.Message;
            }

            return output;
        }

        /// <summary>
        /// Uses the default ResponseContentRead so the body can be parsed into Result after the
        /// client is gone.
        /// </summary>
        public static async Task<Response<T>> DeleteAsync<T>(string requestUri, CancellationToken cancellationToken)
        {
            var output = new Response<T>();
            try
            {
                var response = await ExecuteAsync(null, HttpMethod.Delete, requestUri, ProxySettings.RetryCount, cancellationToken: cancellationToken);

                output.StatusCode = response.StatusCode;
                output.IsSuccessStatusCode = response.IsSuccessStatusCode;

                if (response.IsSuccessStatusCode)
                {
                    var responseString = await response.Content.ReadAsStringAsync();
                    output.Result = JsonHelper.ToItem<T>(responseString);
                }
                else
                {
                    output.Message = response.ReasonPhrase;
                }
            }
            catch (Exception exc)
            {
                output.IsSuccessStatusCode = false;
                output.Message = exc.Message;
            }

            return output;
        }

        /// <summary>
        /// Adds each date bound only when it has a value, in invariant culture so the text does not
        /// depend on the machine's locale. A null filter throws NullReferenceException.
        /// </summary>
        public static List<Tuple<string, string>> GetParams(SuperListFilter filter)
        {
            var @params = new List<Tuple<string, string>>();
            if (filter.CreatedAfter != null)
            {
                @params.Add(new Tuple<string, string>("createdAfter", filter.CreatedAfter.Value.ToString(CultureInfo.InvariantCulture)));
            }

            if (filter.UpdatedAfter != null)
            {
                @params.Add(new Tuple<string, string>("updatedAfter", filter.UpdatedAfter.Value.ToString(CultureInfo.InvariantCulture)));
            }

            return @params;
        }

        /// <summary>
        /// pageNumber and pageSize are always sent, in that order; the values are not
        /// range-checked, so 0 or negatives pass through as written.
        /// </summary>
        public static List<Tuple<string, string>> GetParams(int pageNumber, int pageSize, string sortOrder)
        {
            var @params = new List<Tuple<string, string>>
            {
                new Tuple<string, string>("pageNumber", pageNumber.ToString(CultureInfo.InvariantCulture)),
                new Tuple<string, string>("pageSize", pageSize.ToString(CultureInfo.InvariantCulture))
            };

            // Blank or whitespace sortOrder is left out entirely rather than sent empty.
            if (!string.IsNullOrWhiteSpace(sortOrder))
            {
                @params.Add(new Tuple<string, string>("sortOrder", sortOrder));
            }

            return @params;
        }

        /// <summary>
        /// Repeats the "include" key once per item, so ["a","b"] yields include=a and include=b. A
        /// null or empty list gives no pairs, and a null element throws on ToString.
        /// </summary>
        public static List<Tuple<string, string>> GetParams(List<string> include)
        {
            var @params = new List<Tuple<string, string>>();
            if (include == null || include.Count == 0)
            {
                return @params;
            }

            @params.AddRange(include.Select(it => new Tuple<string, string>("include", it.ToString())));
            return @params;
        }

        /// <summary>
        /// General form of the include overload with a caller-chosen key, following the same empty
        /// and null rules.
        /// </summary>
        public static List<Tuple<string, string>> GetParams(string name, List<string> list)
        {
            var @params = new List<Tuple<string, string>>();
            if (list == null || list.Count == 0)
            {
                return @params;
            }

            @params.AddRange(list.Select(it => new Tuple<string, string>(name, it.ToString())));
            return @params;
        }

        /// <summary>
        /// The combined overloads append groups in a fixed order: filter, then paging, then
        /// include.
        /// </summary>
        public static List<Tuple<string, string>> GetParams(SuperListFilter filter, List<string> include)
        {
            var @params = new List<Tuple<string, string>>();
            @params.AddRange(GetParams(filter));
            @params.AddRange(GetParams(include));
            return @params;
        }

        public static List<Tuple<string, string>> GetParams(int pageNumber, int pageSize, string sortOrder, List<string> include)
        {
            var @params = GetParams(pageNumber, pageSize, sortOrder);
            @params.AddRange(GetParams(include));
            return @params;
        }

        public static List<Tuple<string, string>> GetParams(SuperListFilter filter, int pageNumber, int pageSize, string sortOrder)
        {
            var @params = new List<Tuple<string, string>>();
            @params.AddRange(GetParams(filter));
            @params.AddRange(GetParams(pageNumber, pageSize, sortOrder));
            return @params;
        }

        public static List<Tuple<string, string>> GetParams(SuperListFilter filter, int pageNumber, int pageSize, string sortOrder, List<string> include)
        {
            var @params = new List<Tuple<string, string>>();
            @params.AddRange(GetParams(filter));
            @params.AddRange(GetParams(pageNumber, pageSize, sortOrder));
            @params.AddRange(GetParams(include));
            return @params;
        }

        /// <summary>
        /// Joins pairs as key=value separated by "&amp;"; [("pageNumber","1"),("pageSize","20")]
        /// gives "pageNumber=1&amp;pageSize=20", and an empty list gives "".
        /// </summary>
        public static string GetQueryString(List<Tuple<string, string>> @params)
        {
            var list = new StringBuilder();
            foreach (var @param in @params)
            {
                // Keys and values are inserted as given without escaping, so callers pass text
                // already fit for a query string.
                list.AppendFormat("&{0}={1}", @param.Item1, @param.Item2);
            }

            if (list.Length > 0)
            {
                // Every pair was written with a leading "&", so removing the first character drops
                // only the one before the first key.
                list.Remove(0, 1);
            }

            return list.ToString();
        }

        /// <summary>
        /// Overload for requests without a body; the defaults let GET and generic DELETE callers
        /// omit the completion option and token.
        /// </summary>
        private static async Task<HttpResponseMessage> ExecuteAsync(string baseUri, HttpMethod method, string requestUri, int retryCount, HttpCompletionOption completionOption = HttpCompletionOption.ResponseContentRead, CancellationToken cancellationToken = default(CancellationToken))
        {
            return await DoExecuteAsync(baseUri, method, requestUri, null, null, retryCount, completionOption, cancellationToken);
        }

        private static async Task<HttpResponseMessage> ExecuteAsync(string baseUri, HttpMethod method, string requestUri, IHttpContentFactory contentFactory, object input, int retryCount, HttpCompletionOption completionOption, CancellationToken cancellationToken)
        {
            return await DoExecuteAsync(baseUri, method, requestUri, contentFactory, input, retryCount, completionOption, cancellationToken);
        }

        /// <summary>
        /// Sends the request, repeating it when a pass ends in a timeout, a 503 or a 302 move. The
        /// loop stops once a pass sets none of these or the attempt cap is reached. Any other
        /// exception is rethrown after the client is disposed, and the public callers turn it into
        /// a Message.
        /// </summary>
        private static async Task<HttpResponseMessage> DoExecuteAsync(string baseUri, HttpMethod method, string requestUri, IHttpContentFactory contentFactory, object input, int retryCount, HttpCompletionOption completionOption, CancellationToken cancellationToken)
        {
            var client = GetClient(baseUri);
            var i = 0;
            var doRetry = false;
            var addForbidden = false;
            var hasRedirect = false;
            HttpResponseMessage response = null;

            // The first pass always runs; later passes need a flag from the previous pass and i
            // below retryCount, so retryCount caps total attempts. With retryCount 3 and a 503
            // each time, passes run at i=0, 1 and 2 and the third 503 is returned; 0 or 1 means a
            // single attempt.
            while (i == 0 || ((doRetry || addForbidden || hasRedirect) && i < retryCount))
            {
                // Flags are cleared each pass, so only the latest outcome decides whether to go
                // round again.
                doRetry = false;
                addForbidden = false;
                hasRedirect = false;
                try
                {
                    // A fresh request message and fresh content are built every pass, because an
                    // HttpRequestMessage cannot be sent twice.
                    var request = new HttpRequestMessage(method, requestUri);
                    if (contentFactory != null && input != null)
                    {
                        request.Content = contentFactory.GetContent(input);
                    }

                    response = await client.SendAsync(request, completionOption, cancellationToken).ConfigureAwait(false);
                    // A 503 is retried immediately with no delay between attempts.
                    if ((int)response.StatusCode == 503) //Service Unavailable
                    {
                        addForbidden = true;
                    }
                    else if ((int)response.StatusCode == 302) //Redirect
                    {
                        // A 302 is expected to carry a ServerRedirectResponse body naming a new
                        // base address, a new request path, or both.
                        var responseString = await response.Content.ReadAsStringAsync();
                        var responseModel = JsonHelper.ToItem<ServerRedirectResponse>(responseString);
                        if (!string.IsNullOrWhiteSpace(responseModel.BaseUri))
                        {
                            // A new base address requires a new client, since BaseAddress is fixed
                            // per client; the old one is disposed first so it is not leaked.
                            client.Dispose();
                            client = GetClient(responseModel.BaseUri);
                        }

                        if (!string.IsNullOrWhiteSpace(responseModel.RequestUri))
                        {
                            // The new path replaces requestUri for all later passes, including any
                            // retry after a later 503 or timeout.
                            requestUri = responseModel.RequestUri;
                        }

                        // Marks the pass for another attempt, but only while i stays under
                        // retryCount; otherwise the 302 response itself is returned.
                        hasRedirect = true;
                    }
                }
                catch (TaskCanceledException)
                {
                    // Timeouts surface as TaskCanceledException and are retried. Cancellation
                    // through the token raises the same exception and is handled the same way, and
                    // response keeps the value from any earlier pass.
                    doRetry = true;
                }
                catch
                {
                    client.Dispose();
                    throw;
                }

                i++;
            }

            // The client is disposed before the response is returned, which is why body-reading
            // callers request ResponseContentRead.
            client.Dispose();

            // Response is still null only when every pass threw TaskCanceledException. A 503
            // followed by a timeout instead returns the 503, so callers get a synthetic status and
            // reason from ProxySettings only when no reply arrived at all.
            if (response == null)
            {
                response = new HttpResponseMessage(ProxySettings.ServerNotReachableCode)
                {
                    ReasonPhrase = ProxySettings.ServerNotReachableMessage
                };
            }

            return response;
        }
    }
}
