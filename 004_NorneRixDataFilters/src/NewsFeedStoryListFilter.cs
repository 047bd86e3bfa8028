namespace NorneRix.DataFilters
{
    /// <summary>
    /// News feed list filter scoped by customer with search text.
    /// </summary>
    public class NewsFeedStoryListFilter : SuperListFilter
    {
        public string CustomerId { get; set; }
        public string Criteria { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }

        public NewsFeedStoryListFilter()
        {
        }

        /// <summary>
        /// A filter that also names the page to fetch.
        /// </summary>
        public NewsFeedStoryListFilter(int pageNumber, int pageSize)
        {
            PageNumber = pageNumber;
            PageSize = pageSize;
        }
    }
}
