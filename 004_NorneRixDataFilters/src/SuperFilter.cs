/*
 * Base of the item filters; IsEmpty returns true unless a subclass overrides it.
 */
namespace NorneRix.DataFilters
{
    public class SuperFilter
    {
        public virtual bool IsEmpty()
        {
            return true;
        }
    }
}
