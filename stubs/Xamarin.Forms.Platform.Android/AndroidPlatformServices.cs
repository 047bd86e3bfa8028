// Stands in for Xamarin.Forms' Android platform's AndroidPlatformServices: what Forms core asks of
// the platform. The main thread is the main looper's: BeginInvokeOnMainThread posts to it, timers
// and the animation ticker (a frame every 16 ms) run on it. Sizes are Android's text sizes; a view's
// native size is what its renderer measures. The app's storage is AppStore; a URI opens through an
// ACTION_VIEW intent, as on the phone.
using System;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
	sealed class AndroidPlatformServices : IPlatformServices
	{
		static readonly Handler mainHandler = new Handler (Looper.MainLooper);

		public bool IsInvokeRequired {
			get { return !Looper.MainLooper.IsCurrentThread; }
		}

		public string RuntimePlatform {
			get { return Device.Android; }
		}

		public OSAppTheme RequestedTheme {
			get { return OSAppTheme.Light; }
		}

		public void BeginInvokeOnMainThread (Action action)
		{
			mainHandler.Post (action);
		}

		public void StartTimer (TimeSpan interval, Func<bool> callback)
		{
			Action tick = null;
			tick = () => {
				if (callback ())
					mainHandler.PostDelayed (tick, (long) interval.TotalMilliseconds);
			};
			mainHandler.PostDelayed (tick, (long) interval.TotalMilliseconds);
		}

		public Ticker CreateTicker ()
		{
			return new LooperTicker ();
		}

		public Assembly[] GetAssemblies ()
		{
			return AppDomain.CurrentDomain.GetAssemblies ();
		}

		public string GetMD5Hash (string input)
		{
			using (var md5 = MD5.Create ()) {
				var hex = new StringBuilder ();
				foreach (var b in md5.ComputeHash (Encoding.UTF8.GetBytes (input)))
					hex.Append (b.ToString ("x2"));
				return hex.ToString ();
			}
		}

		public string GetHash (string input)
		{
			return GetMD5Hash (input);
		}

		// Android's text sizes (sp) for each named size.
		public double GetNamedSize (NamedSize size, Type targetElementType, bool useOldSizes)
		{
			switch (size) {
			case NamedSize.Micro: return 10;
			case NamedSize.Small: return 14;
			case NamedSize.Medium: return 17;
			case NamedSize.Large: return 22;
			case NamedSize.Caption: return 12;
			case NamedSize.Title: return 24;
			case NamedSize.Subtitle: return 16;
			case NamedSize.Body: return 16;
			default:
				return typeof (Entry).IsAssignableFrom (targetElementType) || typeof (Editor).IsAssignableFrom (targetElementType) ? 18 : 14;
			}
		}

		// No system colour has a name on the stand-in phone.
		public Color GetNamedColor (string name)
		{
			return Color.Default;
		}

		// The size the view's renderer wants for its native view (unconstrained), in dp.
		public SizeRequest GetNativeSize (VisualElement view, double widthConstraint, double heightConstraint)
		{
			var native = Platform.GetRenderer (view)?.View;
			if (native == null)
				return new SizeRequest (Size.Zero);
			int unspecified = global::Android.Views.View.MeasureSpec.MakeMeasureSpec (0, global::Android.Views.MeasureSpecMode.Unspecified);
			native.Measure (unspecified, unspecified);
			var density = native.Resources.DisplayMetrics.Density;
			return new SizeRequest (new Size (native.MeasuredWidth / density, native.MeasuredHeight / density));
		}

		public async Task<Stream> GetStreamAsync (Uri uri, CancellationToken cancellationToken)
		{
			using (var client = new HttpClient ()) {
				var response = await client.GetAsync (uri, cancellationToken).ConfigureAwait (false);
				if (!response.IsSuccessStatusCode) {
					Log.Warning ("HTTP Request", $"Could not retrieve {uri}, status code {response.StatusCode}");
					return null;
				}
				return new MemoryStream (await response.Content.ReadAsByteArrayAsync ().ConfigureAwait (false));
			}
		}

		public IIsolatedStorageFile GetUserStoreForApplication ()
		{
			return new AppStore ();
		}

		public void OpenUriAction (Uri uri)
		{
			var intent = new Intent (Intent.ActionView, global::Android.Net.Uri.Parse (uri.AbsoluteUri));
			intent.SetFlags (ActivityFlags.ClearTop | ActivityFlags.NewTask);
			Forms.Context.StartActivity (intent);
		}

		public void QuitApplication ()
		{
			Log.Warning (nameof (AndroidPlatformServices), "Platform doesn't implement QuitApp");
		}

		sealed class LooperTicker : Ticker
		{
			readonly Action frame;
			bool enabled;

			public LooperTicker ()
			{
				frame = Frame;
			}

			protected override void EnableTimer ()
			{
				if (enabled)
					return;
				enabled = true;
				mainHandler.PostDelayed (frame, 16);
			}

			protected override void DisableTimer ()
			{
				enabled = false;
				mainHandler.RemoveCallbacks (frame);
			}

			void Frame ()
			{
				if (!enabled)
					return;
				SendSignals ();
				if (enabled)
					mainHandler.PostDelayed (frame, 16);
			}
		}
	}
}
