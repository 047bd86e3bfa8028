/*
 * Binds the Java nested interface ExoPlayer$ExoPlayerComponent, whose single method receives an
 * int and a Java object. IExoPlayer.SendMessage and BlockingSendMessage take this interface as
 * their first argument.
 */
using System;
using Android.Runtime;

namespace Xamarin.Exoplayer {
	[global::Android.Runtime.Register ("com/google/android/exoplayer/ExoPlayer$ExoPlayerComponent", "", "Xamarin.Exoplayer.IExoPlayerExoPlayerComponentInvoker")]
	public interface IExoPlayerExoPlayerComponent : IJavaObject {

		[Register ("handleMessage", "(ILjava/lang/Object;)V", "GetHandleMessage_ILjava_lang_Object_Handler:Xamarin.Exoplayer.IExoPlayerExoPlayerComponentInvoker, XamarinExoPlayer")]
		void HandleMessage (int p0, Java.Lang.Object p1);

	}
}
