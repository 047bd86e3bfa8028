using System;

using Android.Runtime;

namespace Xamarin.Exoplayer.Extractor.Webm
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer.extractor.webm']/interface[@name='EbmlReaderOutput']"
	[Register ("com/google/android/exoplayer/extractor/webm/EbmlReaderOutput", "", "Xamarin.Exoplayer.Extractor.Webm.IEbmlReaderOutputInvoker")]
	internal interface IEbmlReaderOutput : IJavaObject, IDisposable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.extractor.webm']/interface[@name='EbmlReaderOutput']/method[@name='binaryElement' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='com.google.android.exoplayer.extractor.ExtractorInput']]"
		[Register ("binaryElement", "(IILcom/google/android/exoplayer/extractor/ExtractorInput;)V", "GetBinaryElement_IILcom_google_android_exoplayer_extractor_ExtractorInput_Handler:Xamarin.Exoplayer.Extractor.Webm.IEbmlReaderOutputInvoker, XamarinExoPlayer")]
		void BinaryElement (int p0, int p1, IExtractorInput p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.extractor.webm']/interface[@name='EbmlReaderOutput']/method[@name='endMasterElement' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("endMasterElement", "(I)V", "GetEndMasterElement_IHandler:Xamarin.Exoplayer.Extractor.Webm.IEbmlReaderOutputInvoker, XamarinExoPlayer")]
		void EndMasterElement (int p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.extractor.webm']/interface[@name='EbmlReaderOutput']/method[@name='floatElement' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='double']]"
		[Register ("floatElement", "(ID)V", "GetFloatElement_IDHandler:Xamarin.Exoplayer.Extractor.Webm.IEbmlReaderOutputInvoker, XamarinExoPlayer")]
		void FloatElement (int p0, double p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.extractor.webm']/interface[@name='EbmlReaderOutput']/method[@name='getElementType' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getElementType", "(I)I", "GetGetElementType_IHandler:Xamarin.Exoplayer.Extractor.Webm.IEbmlReaderOutputInvoker, XamarinExoPlayer")]
		int GetElementType (int p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.extractor.webm']/interface[@name='EbmlReaderOutput']/method[@name='integerElement' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='long']]"
		[Register ("integerElement", "(IJ)V", "GetIntegerElement_IJHandler:Xamarin.Exoplayer.Extractor.Webm.IEbmlReaderOutputInvoker, XamarinExoPlayer")]
		void IntegerElement (int p0, long p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.extractor.webm']/interface[@name='EbmlReaderOutput']/method[@name='startMasterElement' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='long'] and parameter[3][@type='long']]"
		[Register ("startMasterElement", "(IJJ)V", "GetStartMasterElement_IJJHandler:Xamarin.Exoplayer.Extractor.Webm.IEbmlReaderOutputInvoker, XamarinExoPlayer")]
		void StartMasterElement (int p0, long p1, long p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.extractor.webm']/interface[@name='EbmlReaderOutput']/method[@name='stringElement' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[Register ("stringElement", "(ILjava/lang/String;)V", "GetStringElement_ILjava_lang_String_Handler:Xamarin.Exoplayer.Extractor.Webm.IEbmlReaderOutputInvoker, XamarinExoPlayer")]
		void StringElement (int p0, string p1);

	}
}
