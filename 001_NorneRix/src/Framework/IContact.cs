using System.Collections.Generic;
using Xamarin.Forms;

namespace NorneRix.Framework
{
	/// <summary>
	/// A contact of the phone or a Facebook friend.
	/// </summary>
	public interface IContact
	{
		string Id { get; }

		string DisplayName { get; }

		string FirstName { get; }

		string LastName { get; }

		IEnumerable<Phone> Phones { get; }

		IEnumerable<Email> Emails { get; }

		ImageSource GetThumbnail();
	}
}
