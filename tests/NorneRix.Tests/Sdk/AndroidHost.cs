using System;
using Stopwatch = System.Diagnostics.Stopwatch;
using Android.App;
using Android.Content;
using Android.OS;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace NorneRix.Tests.Sdk
{
	[CollectionDefinition ("Android host")]
	public class AndroidHostCollection : ICollectionFixture<AndroidHost>
	{
	}

	/// <summary>
	/// The Android host for the SDK's controls: one activity that starts Xamarin.Forms, as the app's
	/// activity does, on the main looper that the tests pump on their own thread.
	/// </summary>
	public sealed class AndroidHost
	{
		public class TestActivity : Activity
		{
			protected override void OnCreate (Bundle savedInstanceState)
			{
				base.OnCreate (savedInstanceState);
				Forms.Init (this, savedInstanceState);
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

		// The element's renderer, found and handed the element as the platform does.
		public static TRenderer Render<TRenderer> (VisualElement element) where TRenderer : IVisualElementRenderer
		{
			var renderer = Registrar.Registered.GetHandlerForObject<IVisualElementRenderer> (element);
			renderer.SetElement (element);
			return Assert.IsType<TRenderer> (renderer);
		}
	}
}
