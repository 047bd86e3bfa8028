/*
 * Binds the Java nested interface SampleSource$SampleSourceReader, the type that
 * ISampleSource.Register returns. Its members cover preparing, enabling and disabling tracks by
 * int, buffering, reading data, seeking and release. In every method here that takes an int, that
 * int comes first in the JNI signature.
 */
using Android.Runtime;

namespace Xamarin.Exoplayer {
	[global::Android.Runtime.Register ("com/google/android/exoplayer/SampleSource$SampleSourceReader", "", "Xamarin.Exoplayer.ISampleSourceSampleSourceReaderInvoker")]
	public interface ISampleSourceSampleSourceReader : IJavaObject {

		long BufferedPositionUs {
			[Register ("getBufferedPositionUs", "()J", "GetGetBufferedPositionUsHandler:Xamarin.Exoplayer.ISampleSourceSampleSourceReaderInvoker, XamarinExoPlayer")]
			get;
		}
		int TrackCount {
			[Register ("getTrackCount", "()I", "GetGetTrackCountHandler:Xamarin.Exoplayer.ISampleSourceSampleSourceReaderInvoker, XamarinExoPlayer")]
			get;
		}

		/// <summary>
		/// (IJ)Z takes an int and then a long, and returns a boolean.
		/// </summary>
		[Register ("continueBuffering", "(IJ)Z", "GetContinueBuffering_IJHandler:Xamarin.Exoplayer.ISampleSourceSampleSourceReaderInvoker, XamarinExoPlayer")]
		bool ContinueBuffering (int p0, long p1);

		[Register ("disable", "(I)V", "GetDisable_IHandler:Xamarin.Exoplayer.ISampleSourceSampleSourceReaderInvoker, XamarinExoPlayer")]
		void Disable (int p0);

		/// <summary>
		/// Enable has the same (IJ) argument order as ContinueBuffering but returns void.
		/// </summary>
		[Register ("enable", "(IJ)V", "GetEnable_IJHandler:Xamarin.Exoplayer.ISampleSourceSampleSourceReaderInvoker, XamarinExoPlayer")]
		void Enable (int p0, long p1);

		/// <summary>
		/// Returns an instance of the bound TrackInfo class for the int passed as p0.
		/// </summary>
		[Register ("getTrackInfo", "(I)Lcom/google/android/exoplayer/TrackInfo;", "GetGetTrackInfo_IHandler:Xamarin.Exoplayer.ISampleSourceSampleSourceReaderInvoker, XamarinExoPlayer")]
		global::Xamarin.Exoplayer.TrackInfo GetTrackInfo (int p0);

		[Register ("maybeThrowError", "()V", "GetMaybeThrowErrorHandler:Xamarin.Exoplayer.ISampleSourceSampleSourceReaderInvoker, XamarinExoPlayer")]
		void MaybeThrowError ();

		/// <summary>
		/// (J)Z takes one long and returns a boolean. It has the same Java name as
		/// IExoPlayer.Prepare but a different signature.
		/// </summary>
		[Register ("prepare", "(J)Z", "GetPrepare_JHandler:Xamarin.Exoplayer.ISampleSourceSampleSourceReaderInvoker, XamarinExoPlayer")]
		bool Prepare (long p0);

		/// <summary>
		/// The signature lists an int, a long, a MediaFormatHolder, a SampleHolder and a boolean,
		/// in that order. The method returns a Java int, which maps to C# int.
		/// </summary>
		[Register ("readData", "(IJLcom/google/android/exoplayer/MediaFormatHolder;Lcom/google/android/exoplayer/SampleHolder;Z)I", "GetReadData_IJLcom_google_android_exoplayer_MediaFormatHolder_Lcom_google_android_exoplayer_SampleHolder_ZHandler:Xamarin.Exoplayer.ISampleSourceSampleSourceReaderInvoker, XamarinExoPlayer")]
		int ReadData (int p0, long p1, global::Xamarin.Exoplayer.MediaFormatHolder p2, global::Xamarin.Exoplayer.SampleHolder p3, bool p4);

		[Register ("release", "()V", "GetReleaseHandler:Xamarin.Exoplayer.ISampleSourceSampleSourceReaderInvoker, XamarinExoPlayer")]
		void Release ();

		[Register ("seekToUs", "(J)V", "GetSeekToUs_JHandler:Xamarin.Exoplayer.ISampleSourceSampleSourceReaderInvoker, XamarinExoPlayer")]
		void SeekToUs (long p0);

	}
}
