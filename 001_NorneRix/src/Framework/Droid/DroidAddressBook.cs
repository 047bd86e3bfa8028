using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using NorneRix.Framework.Droid;
using Xamarin.Forms;

[assembly: Dependency(typeof(DroidAddressBook))]
namespace NorneRix.Framework.Droid
{
	/// <summary>
	/// The phone's contacts (the aggregated contacts, read through ContactReader). The app holds
	/// the contacts permission from its manifest, so the request is always granted.
	/// </summary>
	public class DroidAddressBook : IAddressBook
	{
		public Task<bool> RequestPermission()
		{
			return Task.FromResult(true);
		}

		public IEnumerator<IContact> GetEnumerator()
		{
			var context = Forms.Context;
			return new ContactReader(false, null, context.ContentResolver, context.Resources).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
