/*
 * Holds a thread id and an optional LastMessageLessThan time for selecting one message thread.
 */
using System;

namespace NorneRix.DataFilters
{
    public class MessageThreadItemFilter : SuperFilter
    {
        public string Id { get; set; }
        public DateTime? LastMessageLessThan { get; set; }
    }
}
