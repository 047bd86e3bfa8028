using System;

using Android.Runtime;

namespace Xamarin.Exoplayer.Extractor
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer.extractor']/interface[@name='ExtractorOutput']"
	[Register ("com/google/android/exoplayer/extractor/ExtractorOutput", "", "Xamarin.Exoplayer.Extractor.IExtractorOutputInvoker")]
	public interface IExtractorOutput : IJavaObject, IDisposable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.extractor']/interface[@name='ExtractorOutput']/method[@name='drmInitData' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer.drm.DrmInitData']]"
		[Register ("drmInitData", "(Lcom/google/android/exoplayer/drm/DrmInitData;)V", "GetDrmInitData_Lcom_google_android_exoplayer_drm_DrmInitData_Handler:Xamarin.Exoplayer.Extractor.IExtractorOutputInvoker, XamarinExoPlayer")]
		void DrmInitData (Xamarin.Exoplayer.Drm.DrmInitData p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.extractor']/interface[@name='ExtractorOutput']/method[@name='endTracks' and count(parameter)=0]"
		[Register ("endTracks", "()V", "GetEndTracksHandler:Xamarin.Exoplayer.Extractor.IExtractorOutputInvoker, XamarinExoPlayer")]
		void EndTracks ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.extractor']/interface[@name='ExtractorOutput']/method[@name='seekMap' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer.extractor.SeekMap']]"
		[Register ("seekMap", "(Lcom/google/android/exoplayer/extractor/SeekMap;)V", "GetSeekMap_Lcom_google_android_exoplayer_extractor_SeekMap_Handler:Xamarin.Exoplayer.Extractor.IExtractorOutputInvoker, XamarinExoPlayer")]
		void SeekMap (ISeekMap p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.extractor']/interface[@name='ExtractorOutput']/method[@name='track' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("track", "(I)Lcom/google/android/exoplayer/extractor/TrackOutput;", "GetTrack_IHandler:Xamarin.Exoplayer.Extractor.IExtractorOutputInvoker, XamarinExoPlayer")]
		ITrackOutput Track (int p0);

	}
}
