/*
 * Holds a URI string and a method string for one request log item.
 */
namespace NorneRix.DataFilters
{
    public class UriRequestLogItemFilter : SuperFilter
    {
        public string Uri { get; set; }
        public string Method { get; set; }
    }
}
