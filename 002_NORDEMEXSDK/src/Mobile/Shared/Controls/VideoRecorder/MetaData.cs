/*
 * Plain holder pairing an HTTP status code with a message, with no behavior beyond its settable
 * properties.
 */
using System;
using System.Net;

namespace NORDEMEX.SDK.Mobile.Shared.Controls.VideoRecorder
{
    public class MetaData
    {
        public MetaData()
        {
            
        }

        public HttpStatusCode StatusCode
        {
            get;
            set;
        }

        public String Message
        {
            get;
            set;
        }

    }
}
