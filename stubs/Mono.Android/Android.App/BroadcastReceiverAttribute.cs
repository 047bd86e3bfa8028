// Stands in for Mono.Android's Android.App.BroadcastReceiverAttribute: declares a receiver in the manifest.
using System;

namespace Android.App
{
	[AttributeUsage (AttributeTargets.Class)]
	public sealed class BroadcastReceiverAttribute : Attribute
	{
		public bool Enabled { get; set; }
	}
}
