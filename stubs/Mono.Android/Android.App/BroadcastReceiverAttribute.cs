// Stands in for Mono.Android's Android.App.BroadcastReceiverAttribute: declares a receiver in the manifest
// (enabled unless it says not). The host delivers the broadcasts its [IntentFilter]s take to an enabled one.
using System;

namespace Android.App
{
	[AttributeUsage (AttributeTargets.Class)]
	public sealed class BroadcastReceiverAttribute : Attribute
	{
		public BroadcastReceiverAttribute ()
		{
			Enabled = true;
		}

		public bool Enabled { get; set; }
		public string Permission { get; set; }
	}
}
