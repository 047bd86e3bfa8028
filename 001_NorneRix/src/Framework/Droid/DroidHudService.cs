/*
 * Drives an AndHUD progress overlay from shared code, posting every UI call to the main thread. A
 * flag records whether the overlay is meant to be visible: ShowHud sets it and HideHud clears it.
 * SetProgress and SetText do nothing while the flag is false, and ResumeAnimation shows the
 * overlay again with the default text while it is true. Because the flag changes inside the
 * main-thread callbacks, a SetProgress or SetText issued before a queued ShowHud has run is
 * dropped.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Graphics;
using Xamarin.Forms;
using XLabs.Forms.Controls;
using Android.Content.PM;
using AndroidHUD;
using Android.Graphics.Drawables;
using System.Runtime.CompilerServices;
using Java.Lang;
using Android.Net;

[assembly: Xamarin.Forms.Dependency(typeof(NorneRix.Framework.Droid.DroidHudService))]
namespace NorneRix.Framework.Droid
{
    public class DroidHudService : IHudService
    {
        Android.Views.View _load;
        bool isHudVisible = false;

        public void ShowHud (string ProgressText = "Loading...")
        {
            Device.BeginInvokeOnMainThread (() => {
                AndHUD.Shared.Show (Xamarin.Forms.Forms.Context, ProgressText, -1, MaskType.Black, null, null, true);
                isHudVisible = true;
                try {
                    // The custom view is created and set as the dialog content only on the first
                    // ShowHud; later calls reuse it and skip this step, and a failure here is only
                    // written to the console.
                    if (_load == null) {
                        _load = CustomLoadingView (ProgressText);
                        AndHUD.Shared.CurrentDialog.SetContentView (_load);
                    }
                } catch (System.Exception e) {
                    System.Console.WriteLine ("DroidHudService.cs - SetText() " + e.Message);
                }
            });

        }

        public void ResumeAnimation ()
        {
            if (isHudVisible)
                this.ShowHud ();
        }

        public void HideHud ()
        {
            
            Device.BeginInvokeOnMainThread (() => {
                AndHUD.Shared.Dismiss (Xamarin.Forms.Forms.Context);
                if (_load != null)
                    _load.Visibility = ViewStates.Gone;
                isHudVisible = false;
            });

        }

        public void SetProgress (double Progress, string ProgressText = "")
        {
            if (!isHudVisible)
                return;
            Device.BeginInvokeOnMainThread (() => {
                // Progress is a fraction scaled to whole percent by truncation: 0.456 gives 45,
                // shown as the text followed by "45%".
                int progress = (int)(Progress * 100);
                AndHUD.Shared.Show (Xamarin.Forms.Forms.Context, ProgressText + progress + "%", progress, MaskType.Black, null, null, true);
            });
        }

        public void SetText (string Text)
        {
            if (!isHudVisible)
                return;
            Device.BeginInvokeOnMainThread (() => {
                AndHUD.Shared.Show (Xamarin.Forms.Forms.Context, Text, -1, MaskType.Black, null, null, true);

            });
        }

        Android.Views.View CustomLoadingView (string ProgressText)
        {
            Android.Views.View v = new Android.Views.View(Xamarin.Forms.Forms.Context);
            return v;
        }
    }
}
