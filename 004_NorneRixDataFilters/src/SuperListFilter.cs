/*
 * Abstract base of the list filters, carrying optional CreatedAfter and UpdatedAfter dates.
 */
using System;

namespace NorneRix.DataFilters
{
    public abstract class SuperListFilter
    {
        public DateTime? CreatedAfter { get; set; }
        public DateTime? UpdatedAfter { get; set; }

        /// <summary>
        /// True only when both dates are null; setting either one makes it false.
        /// </summary>
        public virtual bool IsEmpty()
        {
            return !CreatedAfter.HasValue
                        && !UpdatedAfter.HasValue;
        }
    }
}
