// Stands in for Mono.Android's Android.Content.ComponentName (android.content.ComponentName): a
// component of the app (here, by its class).
using System;
using Android.Runtime;

namespace Android.Content
{
	[Register ("android/content/ComponentName", DoNotGenerateAcw = true)]
	public sealed class ComponentName : Java.Lang.Object
	{
		public ComponentName (Type type)
		{
			Type = type;
		}

		public Type Type { get; private set; }
	}
}
