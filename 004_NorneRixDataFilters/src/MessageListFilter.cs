/*
 * Holds the thread id whose messages are listed.
 */
namespace NorneRix.DataFilters
{
    public class MessageListFilter : SuperListFilter
    {
        public string ThreadId { get; set; }
    }
}
