/*
 * Binds the Java SampleSource interface, whose one method takes no arguments and returns an
 * ISampleSourceSampleSourceReader.
 */
using Android.Runtime;

namespace Xamarin.Exoplayer {
	[global::Android.Runtime.Register ("com/google/android/exoplayer/SampleSource", "", "Xamarin.Exoplayer.ISampleSourceInvoker")]
	public interface ISampleSource : IJavaObject {

		[Register ("register", "()Lcom/google/android/exoplayer/SampleSource$SampleSourceReader;", "GetRegisterHandler:Xamarin.Exoplayer.ISampleSourceInvoker, XamarinExoPlayer")]
		global::Xamarin.Exoplayer.ISampleSourceSampleSourceReader Register ();

	}
}
