/*
 * Declares two criteria kinds, Regex and Keywords, with the default enum values zero and one.
 */
namespace NorneRix.DataFilters
{
    public enum CriteriaType
    {
        Regex,
        Keywords
    }
}
