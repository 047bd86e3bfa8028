using System.Collections.Generic;


namespace NorneRix.DataObjects
{
    /// <summary>
    /// One page of results; PageNumber and PageSize describe the page, Items its contents.
    /// </summary>
    public class PagedResult<T>
    {
        public int PageNumber { get; set; }

        public int PageSize { get; set; }

        public List<T> Items { get; set; }

        /// <summary>
        /// Items starts empty so an empty page has no null list.
        /// </summary>
        public PagedResult()
        {
            Items = new List<T>();
        }
    }
}
