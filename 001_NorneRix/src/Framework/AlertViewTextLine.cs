/*
 * Holds one line of alert text together with a list of formatted spans over it. Each span marks a
 * range of Text by start index and length, and tags it as plain, bold or a link carrying its own
 * URL.
 */
using System.Collections.Generic;


namespace NorneRix.Framework
{
    public class AlertViewTextLine
    {
        public AlertViewTextLine()
        {
            // Formats is created here and has a private setter, so callers add spans to this list
            // rather than replacing it.
            this.Formats = new List<AlertViewTextFormat>();
        }

        public string Text { get; set; }

        public List<AlertViewTextFormat> Formats {  get; private set; }

        public class AlertViewTextFormat
        {
            public enum TextFormat
            {
                None = 0,
                Bold,
                Link
            }

            public AlertViewTextFormat()
            {
                // Until the caller sets them, a new span sits at no position (-1) with zero
                // length.
                this.Start = -1;
                this.Length = 0;
                this.Format = TextFormat.None;
            }

            public int Start { get; set; }

            public int Length { get; set; }

            public TextFormat Format { get; set; }

            public string LinkUrl { get; set; }
        }
    }
}
