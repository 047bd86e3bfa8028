/*
 * Plain holder of an id, display text and a URI string.
 */
using System;

namespace NorneRix.Framework
{
    public class QuickSelectionItem
    {
        public string Id { get; set; }

        public string Text { get; set; }

        public string Uri { get; set; }
    }
}
