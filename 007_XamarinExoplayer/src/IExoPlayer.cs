/*
 * Exposes the Java player type com/google/android/exoplayer/ExoPlayer to managed code as an
 * interface. Each property accessor and method carries a Register attribute with three parts: the
 * Java member name, its JNI signature, and a connector naming a handler on IExoPlayerInvoker.
 * Managed calls go through that invoker to the underlying Java object. The listener and component
 * interfaces declared alongside are the types passed back into Java for callbacks and messages.
 */
using System;
using Android.Runtime;

namespace Xamarin.Exoplayer {
	/// <summary>
	/// The third argument names the managed invoker type used to wrap Java instances of this
	/// interface when they reach managed code.
	/// </summary>
	[global::Android.Runtime.Register ("com/google/android/exoplayer/ExoPlayer", "", "Xamarin.Exoplayer.IExoPlayerInvoker")]
	public interface IExoPlayer : IJavaObject {

		int BufferedPercentage {
			[Register ("getBufferedPercentage", "()I", "GetGetBufferedPercentageHandler:Xamarin.Exoplayer.IExoPlayerInvoker, XamarinExoPlayer")]
			get;
		}
		/// <summary>
		/// ()J returns a Java long, which maps directly onto C# long.
		/// </summary>
		long BufferedPosition {
			[Register ("getBufferedPosition", "()J", "GetGetBufferedPositionHandler:Xamarin.Exoplayer.IExoPlayerInvoker, XamarinExoPlayer")]
			get;
		}
		long CurrentPosition {
			[Register ("getCurrentPosition", "()J", "GetGetCurrentPositionHandler:Xamarin.Exoplayer.IExoPlayerInvoker, XamarinExoPlayer")]
			get;
		}
		long Duration {
			[Register ("getDuration", "()J", "GetGetDurationHandler:Xamarin.Exoplayer.IExoPlayerInvoker, XamarinExoPlayer")]
			get;
		}
		bool IsPlayWhenReadyCommitted {
			[Register ("isPlayWhenReadyCommitted", "()Z", "GetIsPlayWhenReadyCommittedHandler:Xamarin.Exoplayer.IExoPlayerInvoker, XamarinExoPlayer")]
			get;
		}
		/// <summary>
		/// The getter and setter are registered separately, as getPlayWhenReady ()Z and
		/// setPlayWhenReady (Z)V, so each accessor binds to its own Java method.
		/// </summary>
		bool PlayWhenReady {
			[Register ("getPlayWhenReady", "()Z", "GetGetPlayWhenReadyHandler:Xamarin.Exoplayer.IExoPlayerInvoker, XamarinExoPlayer")]
			get;
			[Register ("setPlayWhenReady", "(Z)V", "GetSetPlayWhenReady_ZHandler:Xamarin.Exoplayer.IExoPlayerInvoker, XamarinExoPlayer")]
			set;
		}
		/// <summary>
		/// In the signature, the L...; form names a Java class, here android/os/Looper, which the
		/// binding surfaces as Android.OS.Looper.
		/// </summary>
		Android.OS.Looper PlaybackLooper {
			[Register ("getPlaybackLooper", "()Landroid/os/Looper;", "GetGetPlaybackLooperHandler:Xamarin.Exoplayer.IExoPlayerInvoker, XamarinExoPlayer")]
			get;
		}
		int PlaybackState {
			[Register ("getPlaybackState", "()I", "GetGetPlaybackStateHandler:Xamarin.Exoplayer.IExoPlayerInvoker, XamarinExoPlayer")]
			get;
		}

		/// <summary>
		/// AddListener and RemoveListener both take the Java type ExoPlayer$Listener, where $ marks
		/// a nested Java type. It is bound here as IExoPlayerListener.
		/// </summary>
		[Register ("addListener", "(Lcom/google/android/exoplayer/ExoPlayer$Listener;)V", "GetAddListener_Lcom_google_android_exoplayer_ExoPlayer_Listener_Handler:Xamarin.Exoplayer.IExoPlayerInvoker, XamarinExoPlayer")]
		void AddListener (IExoPlayerListener p0);

		/// <summary>
		/// BlockingSendMessage and SendMessage share one JNI signature, taking a component, an int
		/// and a Java Object and returning void. They differ only in the Java method each binds to.
		/// </summary>
		[Register ("blockingSendMessage", "(Lcom/google/android/exoplayer/ExoPlayer$ExoPlayerComponent;ILjava/lang/Object;)V", "GetBlockingSendMessage_Lcom_google_android_exoplayer_ExoPlayer_ExoPlayerComponent_ILjava_lang_Object_Handler:Xamarin.Exoplayer.IExoPlayerInvoker, XamarinExoPlayer")]
		void BlockingSendMessage (IExoPlayerExoPlayerComponent p0, int p1, Java.Lang.Object p2);

		[Register ("getRendererEnabled", "(I)Z", "GetGetRendererEnabled_IHandler:Xamarin.Exoplayer.IExoPlayerInvoker, XamarinExoPlayer")]
		bool GetRendererEnabled (int p0);

		[Register ("getRendererHasMedia", "(I)Z", "GetGetRendererHasMedia_IHandler:Xamarin.Exoplayer.IExoPlayerInvoker, XamarinExoPlayer")]
		bool GetRendererHasMedia (int p0);

		/// <summary>
		/// The [ prefix in the signature marks a Java array of TrackRenderer. Because of params,
		/// callers can pass renderers as separate arguments, which C# gathers into that array.
		/// </summary>
		[Register ("prepare", "([Lcom/google/android/exoplayer/TrackRenderer;)V", "GetPrepare_arrayLcom_google_android_exoplayer_TrackRenderer_Handler:Xamarin.Exoplayer.IExoPlayerInvoker, XamarinExoPlayer")]
		void Prepare (params TrackRenderer[] p0);

		[Register ("release", "()V", "GetReleaseHandler:Xamarin.Exoplayer.IExoPlayerInvoker, XamarinExoPlayer")]
		void Release ();

		[Register ("removeListener", "(Lcom/google/android/exoplayer/ExoPlayer$Listener;)V", "GetRemoveListener_Lcom_google_android_exoplayer_ExoPlayer_Listener_Handler:Xamarin.Exoplayer.IExoPlayerInvoker, XamarinExoPlayer")]
		void RemoveListener (IExoPlayerListener p0);

		/// <summary>
		/// (J)V takes a single long and returns nothing.
		/// </summary>
		[Register ("seekTo", "(J)V", "GetSeekTo_JHandler:Xamarin.Exoplayer.IExoPlayerInvoker, XamarinExoPlayer")]
		void SeekTo (long p0);

		[Register ("sendMessage", "(Lcom/google/android/exoplayer/ExoPlayer$ExoPlayerComponent;ILjava/lang/Object;)V", "GetSendMessage_Lcom_google_android_exoplayer_ExoPlayer_ExoPlayerComponent_ILjava_lang_Object_Handler:Xamarin.Exoplayer.IExoPlayerInvoker, XamarinExoPlayer")]
		void SendMessage (IExoPlayerExoPlayerComponent p0, int p1, Java.Lang.Object p2);

		/// <summary>
		/// (IZ)V takes an int and then a boolean, matching p0 and p1 in order.
		/// </summary>
		[Register ("setRendererEnabled", "(IZ)V", "GetSetRendererEnabled_IZHandler:Xamarin.Exoplayer.IExoPlayerInvoker, XamarinExoPlayer")]
		void SetRendererEnabled (int p0, bool p1);

		[Register ("stop", "()V", "GetStopHandler:Xamarin.Exoplayer.IExoPlayerInvoker, XamarinExoPlayer")]
		void Stop ();

	}
}
