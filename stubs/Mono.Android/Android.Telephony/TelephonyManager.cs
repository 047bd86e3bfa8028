// Stands in for Mono.Android's Android.Telephony.TelephonyManager (android.telephony.TelephonyManager):
// the phone's telephony facts. The stand-in phone's SIM is from the host's region (its culture's
// country), as an ISO code in lower case; none when the host names no region.
using System.Globalization;
using Android.Runtime;

namespace Android.Telephony
{
	[Register ("android/telephony/TelephonyManager", DoNotGenerateAcw = true)]
	public class TelephonyManager : Java.Lang.Object
	{
		internal TelephonyManager ()
		{
		}

		public string SimCountryIso {
			get {
				var culture = CultureInfo.CurrentCulture;
				return culture.IsNeutralCulture || culture.Name.Length == 0 ? string.Empty : new RegionInfo (culture.Name).TwoLetterISORegionName.ToLowerInvariant ();
			}
		}
	}
}
