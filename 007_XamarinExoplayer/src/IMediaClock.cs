/*
 * Binds the Java MediaClock interface, whose only member is a getter returning a Java long through
 * IMediaClockInvoker.
 */
using Android.Runtime;

namespace Xamarin.Exoplayer {
	[global::Android.Runtime.Register ("com/google/android/exoplayer/MediaClock", "", "Xamarin.Exoplayer.IMediaClockInvoker")]
	public interface IMediaClock : IJavaObject {

		long PositionUs {
			[Register ("getPositionUs", "()J", "GetGetPositionUsHandler:Xamarin.Exoplayer.IMediaClockInvoker, XamarinExoPlayer")]
			get;
		}

	}
}
