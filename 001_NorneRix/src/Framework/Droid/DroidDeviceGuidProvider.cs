/*
 * Registers with the Xamarin.Forms DependencyService and returns the Android secure setting
 * AndroidId, read through Forms.Context on every access.
 */
using NorneRix.Framework.Droid;
using Xamarin.Forms;

[assembly: Dependency(typeof(DroidDeviceGuidProvider))]
namespace NorneRix.Framework.Droid
{
	/// <summary>
	/// The phone's Android id.
	/// </summary>
	public class DroidDeviceGuidProvider : IDeviceGuidProvider
	{
		public string UniqueDeviceIdentifier
		{
			get { return Android.Provider.Settings.Secure.GetString(Forms.Context.ContentResolver, Android.Provider.Settings.Secure.AndroidId); }
		}
	}
}
