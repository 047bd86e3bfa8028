/*
 * Holds optional activity list criteria: a customer id, nullable component and method types and a
 * criteria string, plus the inherited dates.
 */
using NorneRix.DataObjects;

namespace NorneRix.DataFilters
{
    public class ActivityListFilter : SuperListFilter
    {
        public string CustomerId { get; set; }
        public ActivityComponentType? ComponentType { get; set; }
        public ActivityMethodType? MethodType { get; set; }
        public string Criteria { get; set; }
    }
}
