namespace NorneRix.DataFilters
{
    /// <summary>
    /// News feed list filter scoped by customer with search text.
    /// </summary>
    public class NewsFeedStoryListFilter : SuperListFilter
    {
        public string CustomerId { get; set; }
        public string Criteria { get; set; }
    }
}
