/*
 * Title-cases text in the current culture, lowercasing it first so all-caps input such as "HELLO
 * WORLD" becomes "Hello World".
 */
using System;
using System.Globalization;
using System.Threading;

namespace NorneRix.Framework.Droid
{
    public class DroidTextFormatter : ITextFormatter
    {
        public String ToTitleCase(String text)
        {
            var myTI = Thread.CurrentThread.CurrentCulture.TextInfo;
            return myTI.ToTitleCase(text.ToLower());
        }
    }
}
