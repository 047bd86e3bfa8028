/*
 * Lets the runtime wrap Java SegmentBase objects, which the abstract managed base cannot do
 * itself; ThresholdType reports this invoker as the managed type.
 */
using System;

namespace Xamarin.Exoplayer.Dash.Mpd {
	
	
	/// <java-name>
	/// com/google/android/exoplayer/dash/mpd/SegmentBase
	/// </java-name>
	[global::Android.Runtime.Register ("com/google/android/exoplayer/dash/mpd/SegmentBase", DoNotGenerateAcw=true)]
	internal class SegmentBaseInvoker : SegmentBase {

		public SegmentBaseInvoker (IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer) {
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SegmentBaseInvoker); }
		}

	}
}
