/*
 * Represents a possible customer found through Facebook, the phone's contacts or a Quickchallenge,
 * adding display and contact details on top of the CustomerLight base. Every added member is
 * JsonIgnore, so serialization sees only the base data. The type field decides which image member
 * returns anything: Facebook entries get a picture URL and contact entries get a thumbnail.
 */
namespace NorneRix.Framework
{
	using DataObjects;
	using Xamarin.Forms;
    using Newtonsoft.Json;
    using System.Linq;

    public enum PotentialCustomerType
    {
        Facebook, Contacts, Quickchallenge
    }

    public class PotentialCustomer : CustomerLight
    {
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
                // Only Facebook entries get a URL, and it is built from the contact's id, so
                // Contact must be set for them.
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
                if (this.PotentialCustomerType != PotentialCustomerType.Contacts)
                {
                    return null;
                }

                // The as cast yields null when the thumbnail is not a StreamImageSource.
                var source = this.Contact.GetThumbnail() as StreamImageSource;

                return source;
            }
        }

        /// <summary>
        /// The first e-mail of the invitee, which an invitation is sent to.
        /// </summary>
        [JsonIgnore]
        public string Email
        {
            // Null when there is no invitee or no e-mail list.
            get { return this.Invitee?.Emails?.FirstOrDefault(); }
        }

        /// <summary>
        /// The invitee's mobile number, else the first number it has.
        /// </summary>
        [JsonIgnore]
        public string PhoneNumber
        {
            get
            {
                var phones = this.Invitee?.Phones;
                // Example: phones [Home 111, Mobile 222] give 222, [Work 333] gives 333, and no
                // invitee or an empty list gives null.
                return (phones?.FirstOrDefault(p => p.Label == PhoneLabel.Mobile) ?? phones?.FirstOrDefault())?.Value;
            }
        }

        /// <summary>
        /// Facebook for a Facebook friend; a phone contact comes from no social network.
        /// </summary>
        [JsonIgnore]
        public SocialNetworkType? SourceNetwork
        {
            get { return this.PotentialCustomerType == PotentialCustomerType.Facebook ? SocialNetworkType.Facebook : (SocialNetworkType?)null; }
        }
    }
}
