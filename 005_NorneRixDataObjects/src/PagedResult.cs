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
        /// A full page suggests that another page follows; a shorter one is the last.
        /// </summary>
        public bool NextPageExists
        {
            get { return Items != null && PageSize > 0 && Items.Count >= PageSize; }
        }

        /// <summary>
        /// Items starts empty so an empty page has no null list.
        /// </summary>
        public PagedResult()
        {
            Items = new List<T>();
        }
    }
}
