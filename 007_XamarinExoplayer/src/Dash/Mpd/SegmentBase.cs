/*
 * Managed base for the Java SegmentBase class; it wraps existing Java objects through the internal
 * constructor, which takes a JNI reference and its ownership.
 */
using System;

namespace Xamarin.Exoplayer.Dash.Mpd {
	
	/// <java-name>
	/// com/google/android/exoplayer/dash/mpd/SegmentBase
	/// </java-name>
	[global::Android.Runtime.Register ("com/google/android/exoplayer/dash/mpd/SegmentBase", DoNotGenerateAcw=true)]
	public abstract partial class SegmentBase : Java.Lang.Object {
		internal SegmentBase (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
