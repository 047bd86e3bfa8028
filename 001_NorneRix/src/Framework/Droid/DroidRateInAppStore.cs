/*
 * Opens the configured Google Play link with a view intent from the Forms context, letting the
 * system pick the app that handles that URI.
 */
using System;
using Android.Content;
using Android.Net;
using NorneRix.App;
using Xamarin.Forms;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

[assembly: Xamarin.Forms.Dependency(typeof(NorneRix.Framework.Droid.DroidRateInAppStore))]
namespace NorneRix.Framework.Droid
{
    public class DroidRateInAppStore : IRateInAppStore
    {
        public void RateApp()
        {
            string url = AppSettings.GooglePlayLink;
            var intent = new Intent(Intent.ActionView);
            intent.SetData(Android.Net.Uri.Parse(url));
            Forms.Context.StartActivity(intent); 
        }
    }
}
