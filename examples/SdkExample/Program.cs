// An example of the SDK's library jobs that the app does not use, run on the stand-in Android host
// as the launcher runs the app: it shows the SDK's TestPage and a page of its other controls, drives
// each once by touch (through the phone, or MotionEvents dispatched to the control's native view),
// then converts the video given into an asset, uploads it to a node and serves it through the HLS
// proxy. It prints each job's result as a line.
//   dotnet run --project examples/SdkExample -- <video.mp4>
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Views;
using AndroidLauncher;
using NORDEMEX.SDK.Mobile;
using NORDEMEX.Controls.SL;
using NORDEMEX.Infrastructure.HyperSemantic;
using NORDEMEX.SDK.Mobile.Shared;
using NORDEMEX.SDK.Mobile.Shared.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace SdkExample
{
	[Activity (MainLauncher = true)]
	public class ExampleActivity : FormsApplicationActivity
	{
		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			Forms.Init (this, savedInstanceState);
			LoadApplication (new Xamarin.Forms.Application ());
		}
	}

	public static class Program
	{
		static readonly Phone phone = new Phone ();

		public static int Main (string[] args)
		{
			if (args.Length != 1 || !System.IO.File.Exists (args [0])) {
				Console.WriteLine ("usage: SdkExample <video.mp4>");
				return 2;
			}
			Looper.PrepareMainLooper ();
			ActivityHost.StartMainLauncher (typeof (Program).Assembly);
			Settle ();

			// The SDK's TestPage: a drag on the second slider, a drag of the marker, then Check.
			var testPage = Show (new TestPage ());
			var slider = (VideoSlider) All (testPage).OfType<VideoSlider> ().Last ();
			Drag (slider, 0.5, 0.5, 0.8, 0.5);
			Console.WriteLine ("Slider: " + slider.Value);
			var marker = All (testPage).OfType<MarkerView> ().Single ();
			var editor = All (testPage).OfType<MarkerEditor> ().Single ();
			Drag (editor, marker.Bounds.Center.X / editor.Width, marker.Bounds.Center.Y / editor.Height, 0.25, 0.75);
			Console.Write ("Marker bounds: ");
			phone.Do ("tap Check");

			// The SDK's other controls: tags picked by touch from a tag tree, a tag dragged on a
			// canvas, a menu row touched (its task completed on the task bar), a page turned, a swipe
			// and a pinch.
			TagonomyNode football = new TagonomyNode ("Football"), tennis = new TagonomyNode ("Tennis"), water = new TagonomyNode ("Water");
			var ball = new TagonomyNode ("Ball", new PathNodeElement (football, tennis));
			var sport = new TagonomyNode ("Sport", new PathNodeElement (ball, water));
			var tagonomy = new Tagonomy (sport, ball, football, tennis, water);
			var tags = new VizList { AllTagonomies = new[] { tagonomy }, HeightRequest = 200 };
			tags.Setup (tagonomy);
			tags.ResetManager (true);
			tags.Completed += list => Console.WriteLine ("Tags: " + string.Join (" / ", All (list).OfType<HeaderControl> ().Single ().ItemsSource.Single ().PathElements));
			var canvas = new VizCanvas ();
			var tag = new VizDualStateButton { X = 480, Y = 60, Width = 120, Height = 60 };
			canvas.Add (canvas.Container, tag);
			var vizTag = new VizTag { DataSource = canvas, EditMode = true, HeightRequest = 60 };
			var taskBar = new TaskBarViewModel (3);
			var menu = new SlidebarList { ItemsSource = new[] { new MenuItemsGroup ("Tasks") { Items = { new MenuItem { Text = "First" }, new MenuItem { Text = "Second" } } } }, HeightRequest = 110 };
			menu.ItemTapped += (sender, e) => taskBar.SetTaskState (((MenuItemsGroup) e.Group).Items.IndexOf ((MenuItem) e.Item), TaskState.Completed);
			var pages = new PagingScrollView { HeightRequest = 60, Content = new StackLayout { Spacing = 0 } };
			foreach (var text in new[] { "Page 1", "Page 2", "Page 3" })
				((StackLayout) pages.Content).Children.Add (new Label { Text = text, HeightRequest = 60 });
			var swipes = new GesturesFrame { SwipeGestureEnabled = true, HeightRequest = 40, Content = new Label { Text = "Swipe here" } };
			swipes.Swiped += (sender, e) => Console.WriteLine ("Swipe: " + e.Direction + " with " + e.FingersCount + " finger(s)");
			var zoom = new ZoomPanView { HeightRequest = 60, Content = new TiledImage { ImageSource = "slider_normal_.png" } };
			Show (new ContentPage { Content = new StackLayout { Spacing = 0, Children = { tags, vizTag, menu, new TaskBarControl { DataSource = taskBar, HeightRequest = 20 }, pages, swipes, zoom } } });
			foreach (var row in new[] { "Ball", "Football", "Done" })
				phone.Do ("tap " + row);
			Drag (vizTag, 0.5, 0.5, 0.7, 0.5);
			Console.WriteLine ("VizTag: " + (vizTag.SelectedElement == tag ? "selected" : "not selected") + ", at " + tag.X + ", " + tag.Y);
			phone.Do ("tap Second");
			Console.WriteLine ("Tasks: " + string.Join (", ", Enumerable.Range (0, taskBar.TaskCount).Select (i => taskBar.GetTaskState (i))));
			Drag (pages, 0.5, 0.9, 0.5, 0.2);
			var scrolled = Platform.GetRenderer (pages).View;
			Console.WriteLine ("Page shown: " + (scrolled.ScrollY / scrolled.Height + 1) + " of 3");
			Drag (swipes, 0.9, 0.5, 0.1, 0.5);
			// A pinch: a second finger goes down, the two move twice as far apart, and lift.
			var second = (MotionEventActions) (1 << (int) MotionEventActions.PointerIndexShift);
			(double, double)[] near = { (0.45, 0.5), (0.55, 0.5) }, far = { (0.4, 0.5), (0.6, 0.5) };
			Touch (zoom, (MotionEventActions.Down, near.Take (1).ToArray ()), (MotionEventActions.PointerDown | second, near), (MotionEventActions.Move, far),
				(MotionEventActions.PointerUp | second, far), (MotionEventActions.Up, far.Take (1).ToArray ()));
			Console.WriteLine ("Zoom: " + zoom.ZoomFactor);

			// The convert and upload job, and the HLS proxy serving its result.
			var helper = NORDEMEXHelper.Instance;
			helper.InitializeCacheStore ("http", "127.0.0.1", "4504");
			var job = helper.CreateConvertUploadJob (System.IO.Path.GetFullPath (args [0]), "http", "127.0.0.1", "4505");
			if (!Wait (helper.MovieToAssetAsync (job)) || !Wait (helper.UploadAssetToNodeAsync (job))) {
				Console.WriteLine ("The video could not be converted");
				return 1;
			}
			Console.WriteLine ("Asset: " + job.LocalAsset.Id + " (rotation " + job.StandardRotation + ", uploaded " + job.UploadPercentage + "%)");
			var free = new TcpListener (IPAddress.Loopback, 0);
			free.Start ();
			int port = ((IPEndPoint) free.LocalEndpoint).Port;
			free.Stop ();
			helper.StartHlsProxy (port);
			var playlist = Wait (new HttpClient ().GetStringAsync ("http://127.0.0.1:" + port + "/" + job.LocalAsset.Id + "/asset.m3u8")).Split ('\n');
			var segments = playlist.Select ((line, i) => line.StartsWith ("#EXTINF:") ? playlist [i + 1] + " " + line.Substring (8).TrimEnd (',') + " s" : null);
			Console.WriteLine ("HLS segments: " + string.Join (", ", segments.Where (s => s != null)));
			// The nodes are folders on this machine.
			System.IO.Directory.Delete (helper.test.RootFolder, true);
			System.IO.Directory.Delete (job.RemoteNetHyperStore.RootFolder, true);
			return 0;
		}

		static Page Show (Page page)
		{
			Xamarin.Forms.Application.Current.MainPage = page;
			Settle ();
			return page;
		}

		static void Settle ()
		{
			Looper.MainLooper.RunUntilIdle (TimeSpan.FromMilliseconds (200), TimeSpan.FromSeconds (20));
		}

		static T Wait<T> (Task<T> task)
		{
			Looper.MainLooper.RunUntil (() => task.IsCompleted, TimeSpan.FromMinutes (2));
			return task.Result;
		}

		static System.Collections.Generic.IEnumerable<Element> All (Element element)
		{
			return new[] { element }.Concat (((IElementController) element).LogicalChildren.SelectMany (All));
		}

		// A finger put down on the view, moved and lifted (at fractions of its size).
		static void Drag (VisualElement view, double fromX, double fromY, double toX, double toY)
		{
			Touch (view, (MotionEventActions.Down, new[] { (fromX, fromY) }), (MotionEventActions.Move, new[] { (toX, toY) }), (MotionEventActions.Up, new[] { (toX, toY) }));
		}

		// Touch events of one finger or more (at fractions of the view's size), handed to the view's
		// native view as the window hands them: at points on the screen, offset into the view.
		static void Touch (VisualElement view, params (MotionEventActions action, (double x, double y)[] fingers)[] steps)
		{
			var native = Platform.GetRenderer (view).View;
			var at = new int[2];
			native.GetLocationOnScreen (at);
			long down = System.Environment.TickCount64;
			foreach (var (action, fingers) in steps) {
				var points = fingers.Select (f => new MotionEvent.PointerCoords { X = at [0] + (float) (f.x * native.Width), Y = at [1] + (float) (f.y * native.Height) }).ToArray ();
				var e = MotionEvent.Obtain (down, down += 50, action, points.Length, new[] { 0, 1 }, points, 0, 1, 1, 0, 0, InputSourceType.Touchscreen, 0);
				e.OffsetLocation (-at [0], -at [1]);
				native.DispatchTouchEvent (e);
				Settle ();
			}
		}
	}
}
