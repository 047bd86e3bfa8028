using System;
using Stopwatch = System.Diagnostics.Stopwatch;
using Android.App;
using Android.Content;
using Android.OS;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace NorneRix.Tests.Sdk
{
	[CollectionDefinition ("Android host")]
	public class AndroidHostCollection : ICollectionFixture<AndroidHost>
	{
	}

	/// <summary>
	/// The Android host for the SDK's controls: an activity that starts Xamarin.Forms, as the app's
	/// activity does, on the main looper that the tests pump on their own thread; a control is shown
	/// on a page of its own through the Forms platform, which makes its renderer.
	/// </summary>
	public sealed class AndroidHost
	{
		public class TestActivity : FormsApplicationActivity
		{
			internal static Page Waiting;

			protected override void OnCreate (Bundle savedInstanceState)
			{
				base.OnCreate (savedInstanceState);
				Forms.Init (this, savedInstanceState);
				if (Waiting != null)
					LoadApplication (new Xamarin.Forms.Application { MainPage = Waiting });
			}
		}

		public AndroidHost ()
		{
			ActivityHost.Start (new Intent { Component = typeof (TestActivity) });
			Run (() => Forms.IsInitialized && ActivityHost.CurrentActivity is TestActivity);
		}

		// Makes the calling (test) thread the main thread, before it makes any control.
		public static void Enter ()
		{
			Looper.PrepareMainLooper ();
		}

		public static void Run (Func<bool> until, int seconds = 60)
		{
			Assert.True (Looper.MainLooper.RunUntil (until, TimeSpan.FromSeconds (seconds)), "timed out");
		}

		public static void Pump (TimeSpan time)
		{
			var clock = Stopwatch.StartNew ();
			Looper.MainLooper.RunUntil (() => clock.Elapsed >= time, time + TimeSpan.FromSeconds (1));
		}

		/// <summary>
		/// Shows the view on a page of its own, in an activity started over the others, until
		/// disposed: the platform makes the view's renderer as the page comes on screen, and
		/// disposes it when the activity ends.
		/// </summary>
		public static IDisposable Show (View view)
		{
			var application = Xamarin.Forms.Application.Current;
			TestActivity.Waiting = new ContentPage { Content = view };
			ActivityHost.Start (new Intent { Component = typeof (TestActivity) });
			Run (() => Platform.GetRenderer (view) != null);
			TestActivity.Waiting = null;
			return new Shown (ActivityHost.CurrentActivity, application);
		}

		sealed class Shown : IDisposable
		{
			readonly Activity activity;
			readonly Xamarin.Forms.Application application;

			public Shown (Activity activity, Xamarin.Forms.Application application)
			{
				this.activity = activity;
				this.application = application;
			}

			// The activity ends; the application shown before is the current one again.
			public void Dispose ()
			{
				activity.Finish ();
				Run (() => activity.IsDestroyed);
				Xamarin.Forms.Application.Current = application;
			}
		}
	}
}
