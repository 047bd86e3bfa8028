/*
 * Binds the Java callback interface ExoPlayer$Listener, made up of three void methods. This is the
 * type IExoPlayer.AddListener accepts, and its connector strings name the handlers on
 * IExoPlayerListenerInvoker.
 */
using Android.Runtime;

namespace Xamarin.Exoplayer {
	[global::Android.Runtime.Register ("com/google/android/exoplayer/ExoPlayer$Listener", "", "Xamarin.Exoplayer.IExoPlayerListenerInvoker")]
	public interface IExoPlayerListener : IJavaObject {

		[Register ("onPlayWhenReadyCommitted", "()V", "GetOnPlayWhenReadyCommittedHandler:Xamarin.Exoplayer.IExoPlayerListenerInvoker, XamarinExoPlayer")]
		void OnPlayWhenReadyCommitted ();

		/// <summary>
		/// The argument is the bound ExoPlaybackException class, passed as the single parameter of
		/// a void method.
		/// </summary>
		[Register ("onPlayerError", "(Lcom/google/android/exoplayer/ExoPlaybackException;)V", "GetOnPlayerError_Lcom_google_android_exoplayer_ExoPlaybackException_Handler:Xamarin.Exoplayer.IExoPlayerListenerInvoker, XamarinExoPlayer")]
		void OnPlayerError (ExoPlaybackException p0);

		/// <summary>
		/// (ZI)V delivers a boolean and then an int, as p0 and p1.
		/// </summary>
		[Register ("onPlayerStateChanged", "(ZI)V", "GetOnPlayerStateChanged_ZIHandler:Xamarin.Exoplayer.IExoPlayerListenerInvoker, XamarinExoPlayer")]
		void OnPlayerStateChanged (bool p0, int p1);

	}
}
