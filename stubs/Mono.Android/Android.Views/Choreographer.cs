// Stands in for Mono.Android's Android.Views.Choreographer (android.view.Choreographer) and its IFrameCallback.
using System;
using Android.Runtime;

namespace Android.Views
{
	[Register ("android/view/Choreographer", DoNotGenerateAcw = true)]
	public sealed class Choreographer : Java.Lang.Object
	{
		/// <summary>
		/// Unlike Android's, this stub has no GetInstance or PostFrameCallback.
		/// </summary>
		internal Choreographer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		[Register ("android/view/Choreographer$FrameCallback", "", "Android.Views.Choreographer/IFrameCallbackInvoker")]
		public interface IFrameCallback : IJavaObject
		{
			[Register ("doFrame", "(J)V", "GetDoFrame_JHandler:Android.Views.Choreographer/IFrameCallbackInvoker, Mono.Android")]
			void DoFrame (long frameTimeNanos);
		}
	}
}
