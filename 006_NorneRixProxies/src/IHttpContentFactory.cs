using System.Net.Http;

namespace NorneRix.Proxies
{
    /// <summary>
    /// Builds the body of a request from the object to send.
    /// </summary>
    internal interface IHttpContentFactory
    {
        HttpContent GetContent(object input);
    }
}
