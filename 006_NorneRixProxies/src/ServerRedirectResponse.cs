namespace NorneRix.Proxies
{
    /// <summary>
    /// Body of a 302 reply: the server to use instead (BaseUri) and the path and query to request
    /// there (RequestUri, directory included). Either may be blank to keep the current one.
    /// </summary>
    internal class ServerRedirectResponse
    {
        public string BaseUri { get; set; }
        public string RequestUri { get; set; }
    }
}
