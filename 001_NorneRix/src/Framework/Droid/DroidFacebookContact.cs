/*
 * Holds classes shaped like a JSON result with a data list of name/id items, a paging object with
 * a next link and a summary holding total_count. It also holds a contact type tied to the Facebook
 * service that created it.
 */
using System.Collections.Generic;
using Xamarin.Facebook;
using Android.Graphics.Drawables;
using Newtonsoft.Json;
using NorneRix.Framework;

namespace NorneRix.Framework.Droid
{
    public class Datum
    {
        public Datum()
        {
        }

        public string name { get; set; }
        public string id { get; set; }
    }

    public class Paging
    {
        public Paging()
        {
        }

        public string next { get; set; }
    }

    public class Summary
    {
        public Summary()
        {
        }

        public int total_count { get; set; }
    }

    public class FacebookContact
    {
        public FacebookContact()
        {
        }

        public List<Datum> data { get; set; }
        public Paging paging { get; set; }
        public Summary summary { get; set; }
    }

    public class DroidFacebookContact : DroidContact
    {
        /// <summary>
        /// Sets the inherited Id and keeps the creating service in the private Parent property.
        /// </summary>
        public DroidFacebookContact(string id, DroidFacebookService parent)
        {
            Id = id;
            Parent = parent;
        }

        DroidFacebookService Parent { get; set; }
    }
}
