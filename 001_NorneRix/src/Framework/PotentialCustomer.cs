namespace NorneRix.Framework
{
	using DataObjects;
	using Xamarin.Forms;
    using Newtonsoft.Json;

    public enum PotentialCustomerType
    {
        Facebook, Contacts, Quickchallenge
    }

    public class PotentialCustomer : CustomerLight
    {
        /// <summary>
        /// These members are excluded from JSON, so only the CustomerLight data is serialized.
        /// </summary>
        [JsonIgnore]
        public PotentialCustomerType PotentialCustomerType;

        [JsonIgnore]
        public IContact Contact;

        [JsonIgnore]
        public Invitee Invitee;

        [JsonIgnore]
        public string FacebookImageUri
        {
            get
            {
                // Null unless this is a Facebook customer. For Facebook customers, Contact must be
                // set.
                if (this.PotentialCustomerType != PotentialCustomerType.Facebook)
                {
                    return null;
                }

                string uri = "https://graph.facebook.com/" + this.Contact.Id + "/picture";

                return uri;
            }
        }

        [JsonIgnore]
        public StreamImageSource ContactImageSource
        {
            get
            {
                // Null for non-contact types, and also when the thumbnail is not a
                // StreamImageSource.
                if (this.PotentialCustomerType != PotentialCustomerType.Contacts)
                {
                    return null;
                }

                var source = this.Contact.GetThumbnail() as StreamImageSource;

                return source;
            }
        }
    }
}
