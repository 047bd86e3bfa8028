using System;

using Android.Runtime;

namespace Xamarin.Exoplayer.Extractor
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer.extractor']/interface[@name='Extractor']"
	[Register ("com/google/android/exoplayer/extractor/Extractor", "", "Xamarin.Exoplayer.Extractor.IExtractorInvoker")]
	public interface IExtractor : IJavaObject, IDisposable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.extractor']/interface[@name='Extractor']/method[@name='init' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer.extractor.ExtractorOutput']]"
		[Register ("init", "(Lcom/google/android/exoplayer/extractor/ExtractorOutput;)V", "GetInit_Lcom_google_android_exoplayer_extractor_ExtractorOutput_Handler:Xamarin.Exoplayer.Extractor.IExtractorInvoker, XamarinExoPlayer")]
		void Init (IExtractorOutput p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.extractor']/interface[@name='Extractor']/method[@name='read' and count(parameter)=2 and parameter[1][@type='com.google.android.exoplayer.extractor.ExtractorInput'] and parameter[2][@type='com.google.android.exoplayer.extractor.PositionHolder']]"
		[Register ("read", "(Lcom/google/android/exoplayer/extractor/ExtractorInput;Lcom/google/android/exoplayer/extractor/PositionHolder;)I", "GetRead_Lcom_google_android_exoplayer_extractor_ExtractorInput_Lcom_google_android_exoplayer_extractor_PositionHolder_Handler:Xamarin.Exoplayer.Extractor.IExtractorInvoker, XamarinExoPlayer")]
		int Read (IExtractorInput p0, PositionHolder p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.extractor']/interface[@name='Extractor']/method[@name='seek' and count(parameter)=0]"
		[Register ("seek", "()V", "GetSeekHandler:Xamarin.Exoplayer.Extractor.IExtractorInvoker, XamarinExoPlayer")]
		void Seek ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.extractor']/interface[@name='Extractor']/method[@name='sniff' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer.extractor.ExtractorInput']]"
		[Register ("sniff", "(Lcom/google/android/exoplayer/extractor/ExtractorInput;)Z", "GetSniff_Lcom_google_android_exoplayer_extractor_ExtractorInput_Handler:Xamarin.Exoplayer.Extractor.IExtractorInvoker, XamarinExoPlayer")]
		bool Sniff (IExtractorInput p0);

	}
}
