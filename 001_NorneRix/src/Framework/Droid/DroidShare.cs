/*
 * Shares a text message through the system chooser. Both overloads build a plain-text send intent
 * on a thread-pool task and then start the chooser on the main thread. The returned task therefore
 * completes once that start is queued, not when the user finishes sharing.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using System.Threading.Tasks;
using Android.Graphics;
using Android.Net;
using NorneRix.App;
using Xamarin.Forms;
using Android.Telephony;

[assembly: Xamarin.Forms.Dependency(typeof(NorneRix.Framework.Droid.DroidShare))]
namespace NorneRix.Framework.Droid
{
    public class DroidShare : ISocialShare
    {
        public async Task ShareAsync(string message, SocialShareFilter filter = SocialShareFilter.None)
        {
            // Forwards an empty video URL, so the Facebook and Default filters share the message
            // with the fixed link.
            await ShareAsync(message, string.Empty, filter).ConfigureAwait(false);
        }

        public Task ShareAsync(string message, string videoUrl, SocialShareFilter filter = SocialShareFilter.None)
        {
            // Facebook and Default share the message with the video link when one is given;
            // every other filter shares it with the fixed link and a subject.
            if (filter == SocialShareFilter.Facebook || filter == SocialShareFilter.Default)
            {
                return Task.Run(() =>
                {
                    Intent myIntent = new Intent(Intent.ActionSend);
                    myIntent.SetType("text/plain");
                    if (!string.IsNullOrEmpty(videoUrl))
                    {
                        // The message and video URL are joined with one space into the shared
                        // text.
                        myIntent.PutExtra(Intent.ExtraText, message + " " + videoUrl);
                    }
                    else
                    {
                        myIntent.PutExtra(Intent.ExtraText, message + " http://www.app.example");
                    }
                    // Starting the activity is posted back to the main thread because this code
                    // runs on a pool thread.
                    Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                    {
                        Forms.Context.StartActivity(Intent.CreateChooser(myIntent, "Choose an App"));
                    });
                });
            }
            else
            {
                // Any other filter, None included, ignores the video URL and adds a fixed subject
                // line alongside the message and the fixed link.
                return Task.Run(() =>
                {
                    Intent myIntent = new Intent(Intent.ActionSend);
                    myIntent.SetType("text/plain");
                    myIntent.PutExtra(Intent.ExtraSubject, "Checkout the Challenge App!");
                    myIntent.PutExtra(Intent.ExtraText, message + " http://www.app.example");
                    Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                    {
                        Forms.Context.StartActivity(Intent.CreateChooser(myIntent, "Choose an App"));
                    });
                });
                   
            }
        }
    }
}
