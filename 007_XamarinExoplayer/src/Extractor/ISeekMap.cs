using System;

using Android.Runtime;

namespace Xamarin.Exoplayer.Extractor
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer.extractor']/interface[@name='SeekMap']"
	[Register ("com/google/android/exoplayer/extractor/SeekMap", "", "Xamarin.Exoplayer.Extractor.ISeekMapInvoker")]
	public interface ISeekMap : IJavaObject, IDisposable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.extractor']/interface[@name='SeekMap']/method[@name='isSeekable' and count(parameter)=0]"
		bool IsSeekable {
			// Descriptor ()Z maps the Java boolean isSeekable to a C# bool. This getter is bound
			// separately from GetPosition, whose descriptor (J)J takes and returns a long.
			[Register ("isSeekable", "()Z", "GetIsSeekableHandler:Xamarin.Exoplayer.Extractor.ISeekMapInvoker, XamarinExoPlayer")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.extractor']/interface[@name='SeekMap']/method[@name='getPosition' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("getPosition", "(J)J", "GetGetPosition_JHandler:Xamarin.Exoplayer.Extractor.ISeekMapInvoker, XamarinExoPlayer")]
		long GetPosition (long p0);

	}
}
