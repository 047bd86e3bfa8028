// Stands in for Mono.Android's Android.Media.MediaFormat and Android.Media.AudioTrack
// (android.media.MediaFormat, android.media.AudioTrack), named in binding signatures.
using System;
using Android.Runtime;

namespace Android.Media
{
	[Register ("android/media/MediaFormat", DoNotGenerateAcw = true)]
	public sealed class MediaFormat : Java.Lang.Object
	{
		internal MediaFormat (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	[Register ("android/media/AudioTrack", DoNotGenerateAcw = true)]
	public class AudioTrack : Java.Lang.Object
	{
		protected AudioTrack (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
