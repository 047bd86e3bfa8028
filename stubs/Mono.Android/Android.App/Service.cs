// Stands in for Mono.Android's Android.App.Service, IntentService and StartCommandResult, and the
// manifest attributes ServiceAttribute, PermissionAttribute and UsesPermissionAttribute: a
// component of the app that runs without a screen, started by intents (ActivityHost makes it once
// and hands it each start), and the app's declared permissions. An intent service handles its
// intents one at a time on a worker thread.
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Runtime;

namespace Android.App
{
	[Register ("android/app/Service", DoNotGenerateAcw = true)]
	public abstract class Service : ContextWrapper
	{
		protected Service () : base (null)
		{
		}

		public virtual void OnCreate ()
		{
		}

		public virtual StartCommandResult OnStartCommand (Intent intent, StartCommandFlags flags, int startId)
		{
			return StartCommandResult.Sticky;
		}
	}

	[Register ("android/app/IntentService", DoNotGenerateAcw = true)]
	public abstract class IntentService : Service
	{
		readonly object gate = new object ();
		Task queue = Task.CompletedTask;

		protected IntentService ()
		{
		}

		protected IntentService (string name)
		{
		}

		protected abstract void OnHandleIntent (Intent intent);

		public override StartCommandResult OnStartCommand (Intent intent, StartCommandFlags flags, int startId)
		{
			lock (gate)
				queue = queue.ContinueWith (_ => OnHandleIntent (intent), TaskScheduler.Default);
			return StartCommandResult.NotSticky;
		}
	}

	public enum StartCommandResult
	{
		NotSticky = 2,
		Sticky = 1,
	}

	[Flags]
	public enum StartCommandFlags
	{
		None = 0,
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class ServiceAttribute : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class PermissionAttribute : Attribute
	{
		public string Name { get; set; }
	}

	[AttributeUsage (AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class UsesPermissionAttribute : Attribute
	{
		public string Name { get; set; }
	}
}
