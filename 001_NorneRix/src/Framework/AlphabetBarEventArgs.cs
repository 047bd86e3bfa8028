/*
 * Event data carrying one letter, set by the raiser after construction.
 */
namespace NorneRix.Framework
{
    public class AlphabetBarEventArgs
    {
        public AlphabetBarEventArgs()
        {
        }

        public char Letter { get; set; }
    }
}
