/*
 * Models a response envelope in which the status code and message live in a MetaData object that
 * the constructor creates. The top-level properties read and write through to it, and the generic
 * subclass adds a typed Result.
 */
using System.Collections.Generic;
using System.Net;

namespace NorneRix.Communication
{
    public class MetaData
    {
        public HttpStatusCode StatusCode { get; set; }
        public string Message { get; set; }
    }

    /// <summary>
    /// Cannot return a Generic type, so Result can be null and casted after retrived.
    /// </summary>
    public class Response
    {
        public MetaData Meta { get; private set; }
        /// <summary>
        /// Meta is only assigned in the constructor, so these pass-throughs never hit a null Meta;
        /// JSON keys StatusCode and Message also land in Meta through these setters.
        /// </summary>
        public HttpStatusCode StatusCode
        {
            get { return Meta.StatusCode; }
            set { Meta.StatusCode = value; }
        }
        public string Message
        {
            get { return Meta.Message; }
            set { Meta.Message = value; }
        }
        public Dictionary<string, object> Context { get; set; }
        public Response()
        {
            Meta = new MetaData();
        }

        /// <summary>
        /// Set independently; nothing here derives it from StatusCode, so the two can disagree.
        /// </summary>
        public bool IsSuccessStatusCode { get; set; }
    }

    public class Response<T> : Response
    {
        public T Result { get; set; }
    }
}
