using System;

namespace NorneRix.Framework
{
    /// <summary>
    /// Contains a PageId value
    /// </summary>
    public class MenuOptionEventArgs : EventArgs
    {
        /// <summary>
        /// Identifies the item in the Menu that was selected.
        /// </summary>
        public PageId Option { get; private set; }

        /// <summary>
        /// Creates an instance of this class with the specified option
        /// </summary>
        /// <param name="option">The PageId representing the MenuOption</param>
        public MenuOptionEventArgs(PageId option)
        {
            // Option is set only here, so its value stays fixed for the life of the instance.
            Option = option;
        }
    }
}
