/*
 * Returns the SIM's country ISO code from the telephony service, or null when that service cannot
 * be obtained as a TelephonyManager.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Telephony;


[assembly: Xamarin.Forms.Dependency(typeof(NorneRix.Framework.Droid.DroidTelephonyNetworkInfo))]
namespace NorneRix.Framework.Droid
{
    public class DroidTelephonyNetworkInfo : ITelephonyNetworkInfo
    {
        public string GetCountryCode ()
        {
            // The "phone" name is the telephony system service.
            var telManager = Android.App.Application.Context.GetSystemService ("phone") as TelephonyManager;
            if (telManager == null)
                return null;
                
            return telManager.SimCountryIso;
        }
    }
}
