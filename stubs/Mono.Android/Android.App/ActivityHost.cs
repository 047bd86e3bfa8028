// Stands in for the Android system's part in running the app (the activity manager and the
// broadcasts it sends; no class of Mono.Android): the app's task (its stack of activities), the
// Application, the app's resources, assets, package and content providers. Each request runs on
// the main looper, as Android does it: an intent that names an activity of the app makes it and
// runs its lifecycle over the one before (ClearTop/SingleTop bring an existing one back with the
// new intent, a NoHistory one ends once left); Finish ends one and resumes the one below, giving
// the result to the one that asked for it; any other intent (the home screen, a chooser, a web
// page) goes to the system, which leaves the app in the background until the user comes back.
// Whoever plays the phone (the launcher, the tests) starts the MainLauncher activity, pumps
// Looper.MainLooper, reads the current activity and its dialogs, presses Back, comes back to the
// app, sends system broadcasts and installs content providers (the media store is there from the
// start) through this class.
// The app's own data folder (DataDirectory, its files folder on Android) is made for the run when
// the app first starts: the .NET folders that Mono on Android puts there (Personal, MyDocuments,
// LocalApplicationData, MyPictures) point into it, and it goes when the phone is switched off.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Util;

namespace Android.App
{
	public static class ActivityHost
	{
		sealed class Receiver
		{
			public Context Owner;
			public BroadcastReceiver Target;
			public IntentFilter Filter;
		}

		// What the app handed to the system while it is in the background.
		sealed class Away
		{
			public Intent Intent;
			public Activity Caller;
			public int RequestCode;
		}

		static readonly List<Activity> task = new List<Activity> ();
		static readonly List<Receiver> receivers = new List<Receiver> ();
		static readonly List<Intent> outsideIntents = new List<Intent> ();
		static readonly HashSet<Assembly> appAssemblies = new HashSet<Assembly> ();
		static readonly Dictionary<string, ContentProvider> providers = new Dictionary<string, ContentProvider> { { Android.Provider.MediaStore.Authority, new Android.Provider.MediaStoreProvider () } };
		static readonly Dictionary<Type, Service> services = new Dictionary<Type, Service> ();
		static int serviceStarts;
		static Application application;
		static string packageName;
		static Away away;

		internal static readonly Resources AppResources = new Resources (DisplayMetrics.Device);
		internal static readonly AssetManager AppAssets = new AssetManager ();
		internal static readonly ContentResolver AppContentResolver = new ContentResolver (providers);

		// The app's package: as for any context here, the assembly that declares its (first) activity.
		public static string PackageName {
			get { return packageName ?? Assembly.GetEntryAssembly ()?.GetName ().Name; }
		}

		// The app's Application, made (and its OnCreate run) when first needed.
		public static Application Application {
			get {
				if (application == null) {
					application = new Application ();
					application.Attach (new ContextImpl (application));
					application.OnCreate ();
				}
				return application;
			}
		}

		public static Activity CurrentActivity {
			get { return task.Count == 0 ? null : task [task.Count - 1]; }
		}

		// The dialogs showing over the current activity, the top one last.
		public static IReadOnlyList<Dialog> Dialogs {
			get { return CurrentActivity?.Dialogs.AsReadOnly () ?? new List<Dialog> ().AsReadOnly (); }
		}

		// The intents the app handed to the system (home screen, choosers, other apps), oldest first.
		public static IReadOnlyList<Intent> OutsideIntents {
			get { return outsideIntents.AsReadOnly (); }
		}

		// Whether the app is in the background, behind the home screen or another app.
		public static bool IsAway {
			get { return away != null; }
		}

		// Starts the app as the home screen does: the activity that the assembly declares MainLauncher.
		public static void StartMainLauncher (Assembly app)
		{
			MakeDataDirectory ();
			var launcher = app.GetTypes ().First (t => t.GetCustomAttribute<ActivityAttribute> ()?.MainLauncher == true);
			Start (new Intent (Intent.ActionMain) { Component = launcher }.AddCategory (Intent.CategoryLauncher).AddFlags (ActivityFlags.NewTask));
		}

		// The app's own data folder, once the app has started.
		public static string DataDirectory { get; private set; }

		static void MakeDataDirectory ()
		{
			if (DataDirectory != null)
				return;
			DataDirectory = System.IO.Directory.CreateTempSubdirectory ("android-data-").FullName;
			foreach (var folder in new[] { "Documents", ".local/share", "Pictures" })
				System.IO.Directory.CreateDirectory (System.IO.Path.Combine (DataDirectory, folder));
			System.Environment.SetEnvironmentVariable ("HOME", DataDirectory);
			System.Environment.SetEnvironmentVariable ("XDG_DATA_HOME", null);
			System.Environment.SetEnvironmentVariable ("XDG_CONFIG_HOME", null);
			AppDomain.CurrentDomain.ProcessExit += (sender, e) => {
				try {
					System.IO.Directory.Delete (DataDirectory, true);
				} catch (System.IO.IOException) {
				} catch (UnauthorizedAccessException) {
				}
			};
		}

		public static void Start (Intent intent)
		{
			StartActivity (null, intent, -1);
		}

		// The Back key: to the top dialog, else to the current activity; from another app, back to
		// this one (on the home screen it does nothing).
		public static void PressBack ()
		{
			Looper.MainLooper.Post (() => {
				if (away != null) {
					if (!away.Intent.HasCategory (Intent.CategoryHome))
						ComeBack (Result.Canceled, null);
					return;
				}
				var top = CurrentActivity;
				if (top == null)
					return;
				if (top.Dialogs.Count > 0)
					top.Dialogs [top.Dialogs.Count - 1].OnBackPressed ();
				else
					top.OnBackPressed ();
			});
		}

		// The user comes back to the app from where it went (with that result for the activity that
		// started the other one for a result).
		public static void ReturnToApp (Result resultCode = Result.Canceled, Intent data = null)
		{
			Looper.MainLooper.Post (() => ComeBack (resultCode, data));
		}

		// A broadcast from the system: to the receivers registered for it, and to the receivers the
		// app declares for it.
		public static void SendBroadcast (Intent intent)
		{
			Looper.MainLooper.Post (() => {
				foreach (var receiver in receivers.ToList ())
					if (receiver.Filter.Matches (intent))
						receiver.Target.OnReceive (receiver.Owner, intent);
				foreach (var type in appAssemblies.SelectMany (a => a.GetTypes ()))
					if (type.GetCustomAttribute<BroadcastReceiverAttribute> ()?.Enabled == true && typeof (BroadcastReceiver).IsAssignableFrom (type)
						&& type.GetCustomAttributes<IntentFilterAttribute> ().Any (f => Declares (f, intent)))
						((BroadcastReceiver) Activator.CreateInstance (type)).OnReceive (Application, intent);
			});
		}

		public static void InstallProvider (string authority, ContentProvider provider)
		{
			lock (providers)
				providers [authority] = provider;
		}

		static bool Declares (IntentFilterAttribute filter, Intent intent)
		{
			var categories = (filter.Categories ?? new string[0]).Select (c => c.Replace ("@PACKAGE_NAME@", PackageName));
			return filter.Actions.Contains (intent.Action) && (intent.Categories ?? new string[0]).All (categories.Contains);
		}

		// Starts the app's service that the intent names (made and created on its first start) with
		// the intent.
		internal static void StartService (Intent intent)
		{
			var start = new Intent (intent);
			Looper.MainLooper.Post (() => {
				Service service;
				if (!services.TryGetValue (start.Component, out service)) {
					services [start.Component] = service = (Service) Activator.CreateInstance (start.Component);
					appAssemblies.Add (start.Component.Assembly);
					service.Attach (new ContextImpl (service));
					service.OnCreate ();
				}
				service.OnStartCommand (start, StartCommandFlags.None, ++serviceStarts);
			});
		}

		internal static void RegisterReceiver (Context owner, BroadcastReceiver receiver, IntentFilter filter)
		{
			Looper.MainLooper.Post (() => receivers.Add (new Receiver { Owner = owner, Target = receiver, Filter = filter }));
		}

		internal static void UnregisterReceiver (BroadcastReceiver receiver)
		{
			Looper.MainLooper.Post (() => receivers.RemoveAll (r => r.Target == receiver));
		}

		internal static void StartActivity (Activity caller, Intent intent, int requestCode)
		{
			Looper.MainLooper.Post (() => Launch (caller, new Intent (intent), requestCode));
		}

		internal static void Finish (Activity activity)
		{
			Looper.MainLooper.Post (() => End (activity));
		}

		static void Launch (Activity caller, Intent intent, int requestCode)
		{
			var type = intent.Component;
			var top = CurrentActivity;
			if (type == null || !typeof (Activity).IsAssignableFrom (type)) {
				// For the system or another app: it covers the app.
				outsideIntents.Add (intent);
				if (top != null)
					Stop (top);
				away = new Away { Intent = intent, Caller = caller, RequestCode = requestCode };
				return;
			}
			away = null;
			appAssemblies.Add (type.Assembly);
			packageName = packageName ?? type.Assembly.GetName ().Name;
			var existing = task.LastOrDefault (a => a.GetType () == type && !a.IsFinishing);
			bool clearTop = (intent.Flags & ActivityFlags.ClearTop) != 0, singleTop = (intent.Flags & ActivityFlags.SingleTop) != 0;
			if (existing != null && (clearTop || (singleTop && existing == top))) {
				foreach (var above in task.Skip (task.IndexOf (existing) + 1).Reverse ().ToList ())
					End (above, false);
				if (singleTop) {
					Pause (existing);
					Resume (existing, () => existing.PerformNewIntent (intent));
					return;
				}
				End (existing, false);
				top = CurrentActivity;
			}
			if (top != null)
				Pause (top);
			var activity = (Activity) Activator.CreateInstance (type);
			if (requestCode >= 0) {
				activity.ResultTo = caller;
				activity.RequestCode = requestCode;
			}
			activity.Attach (new ContextImpl (activity));
			activity.Intent = intent;
			task.Add (activity);
			activity.PerformCreate (null);
			activity.State = Activity.LifeState.Created;
			if (activity.IsFinishing)
				return;
			Resume (activity, null);
			if (top != null && top != CurrentActivity) {
				Stop (top);
				if (top.GetType ().GetCustomAttribute<ActivityAttribute> ()?.NoHistory == true)
					End (top);
			}
		}

		// Ends the activity: if it was on top, the one below comes back (with its result, if it asked)
		// unless another comes in its place.
		static void End (Activity activity, bool resumeNext = true)
		{
			if (activity.State == Activity.LifeState.Destroyed)
				return;
			bool wasTop = activity == CurrentActivity;
			Pause (activity);
			task.Remove (activity);
			var next = CurrentActivity;
			if (wasTop && resumeNext && next != null && away == null)
				Resume (next, () => {
					if (activity.ResultTo == next)
						next.PerformActivityResult (activity.RequestCode, activity.ResultCode, activity.ResultData);
				});
			Stop (activity);
			activity.PerformDestroy ();
			activity.State = Activity.LifeState.Destroyed;
			activity.Dialogs.Clear ();
			receivers.RemoveAll (r => r.Owner == activity);
		}

		static void ComeBack (Result resultCode, Intent data)
		{
			var left = away;
			away = null;
			var top = CurrentActivity;
			if (left == null || top == null)
				return;
			Resume (top, () => {
				if (left.Caller == top && left.RequestCode >= 0)
					top.PerformActivityResult (left.RequestCode, resultCode, data);
			});
		}

		static void Pause (Activity activity)
		{
			if (activity.State == Activity.LifeState.Resumed) {
				activity.PerformPause ();
				activity.State = Activity.LifeState.Paused;
			}
		}

		static void Stop (Activity activity)
		{
			Pause (activity);
			if (activity.State == Activity.LifeState.Started || activity.State == Activity.LifeState.Paused) {
				activity.PerformStop ();
				activity.State = Activity.LifeState.Stopped;
			}
		}

		// Brings the activity to the front: restarted if it was stopped, started, then (after what
		// comes before it: a new intent, a result) resumed.
		static void Resume (Activity activity, Action beforeResume)
		{
			if (activity.State == Activity.LifeState.Stopped)
				activity.PerformRestart ();
			if (activity.State == Activity.LifeState.Stopped || activity.State == Activity.LifeState.Created) {
				activity.PerformStart ();
				activity.State = Activity.LifeState.Started;
			}
			beforeResume?.Invoke ();
			if (activity.State != Activity.LifeState.Resumed && !activity.IsFinishing) {
				activity.PerformResume ();
				activity.State = Activity.LifeState.Resumed;
			}
		}
	}
}
