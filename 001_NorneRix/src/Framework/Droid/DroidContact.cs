using System.Collections.Generic;
using Xamarin.Forms;

namespace NorneRix.Framework.Droid
{
	/// <summary>
	/// A contact read from the phone (or a Facebook friend, by id).
	/// </summary>
	public class DroidContact : IContact
	{
		public string Id { get; set; }
		public string DisplayName { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public List<Phone> PhoneList { get; } = new List<Phone>();
		public List<Email> EmailList { get; } = new List<Email>();

		/// <summary>
		/// The photo's file, null when the contact has none.
		/// </summary>
		public string ThumbnailPath { get; set; }

		public IEnumerable<Phone> Phones
		{
			get { return PhoneList; }
		}

		public IEnumerable<Email> Emails
		{
			get { return EmailList; }
		}

		public ImageSource GetThumbnail()
		{
			return ThumbnailPath == null ? null : ImageSource.FromFile(ThumbnailPath);
		}
	}
}
