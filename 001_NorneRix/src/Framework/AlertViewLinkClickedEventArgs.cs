/*
 * Event data holding one Url string, set after construction.
 */
using System;
namespace NorneRix.Framework
{
    public class AlertViewLinkClickedEventArgs : EventArgs
    {
        public AlertViewLinkClickedEventArgs()
        {
        }

        public string Url { get; set; }
    }
}
