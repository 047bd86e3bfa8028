/*
 * Plain holder of one filter option's type, label, selection and enabled state.
 */
namespace NorneRix.Framework
{
    public class BetViewFilter
    {
        public BetViewFilterType Type;

        public string Label;

        public bool IsSelected;

        public bool IsEnabled;
    }
}
