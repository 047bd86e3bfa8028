/*
 * Holds an upload's identifier together with its progress value, both as plain settable
 * properties.
 */
using System;

namespace NorneRix.Proxies
{
    public class ProgressReport
    {
        public ProgressReport()
        {
        }

        public String UploadId
        {
            get;
            set;
        }

        public float Progress
        {
            get;
            set;
        }
    }
}
