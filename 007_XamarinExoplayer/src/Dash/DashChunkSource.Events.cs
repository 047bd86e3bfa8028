/*
 * Turns calls on the Java DashChunkSource.EventListener interface into a .NET event. A Java
 * listener instance is created alongside each IEventListenerImplementor, and each
 * onSeekRangeChanged it receives arrives at OnSeekRangeChanged here. That method wraps the
 * TimeRange in EventEventArgs and raises Handler with the sender captured at construction.
 */
using System;
using Android.Runtime;

namespace Xamarin.Exoplayer.Dash {
	public partial class DashChunkSource {
		public class EventEventArgs : global::System.EventArgs {
			public EventEventArgs (Xamarin.Exoplayer.TimeRange p0)
			{
				this.p0 = p0;
			}

			Xamarin.Exoplayer.TimeRange p0;
			public Xamarin.Exoplayer.TimeRange P0 {
				get { return p0; }
			}
		}

		[global::Android.Runtime.Register ("mono/com/google/android/exoplayer/dash/DashChunkSource_EventListenerImplementor")]
		internal sealed class IEventListenerImplementor : global::Java.Lang.Object, IEventListener
		{
			object sender;
			public EventHandler<EventEventArgs> Handler;

			public IEventListenerImplementor (object sender) : base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/google/android/exoplayer/dash/DashChunkSource_EventListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			public void OnSeekRangeChanged (Xamarin.Exoplayer.TimeRange p0)
			{
				// Handler is copied to a local first, so a handler removed on another thread
				// between the null check and the call cannot cause a NullReferenceException.
				var __h = Handler;
				if (__h != null)
					__h (sender, new EventEventArgs (p0));
			}

			internal static bool __IsEmpty (IEventListenerImplementor value)
			{
				return value.Handler == null;
			}
		}
	}

}
