using System;

using Android.Runtime;

namespace Xamarin.Exoplayer.Extractor
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer.extractor']/interface[@name='ExtractorInput']"
	[Register ("com/google/android/exoplayer/extractor/ExtractorInput", "", "Xamarin.Exoplayer.Extractor.IExtractorInputInvoker")]
	public interface IExtractorInput : IJavaObject, IDisposable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.extractor']/interface[@name='ExtractorInput']/method[@name='advancePeekPosition' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("advancePeekPosition", "(I)V", "GetAdvancePeekPosition_IHandler:Xamarin.Exoplayer.Extractor.IExtractorInputInvoker, XamarinExoPlayer")]
		void AdvancePeekPosition (int p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.extractor']/interface[@name='ExtractorInput']/method[@name='getLength' and count(parameter)=0]"
		long Length {
			// Descriptor ()J means getLength takes no arguments and returns a 64-bit Java long,
			// which is why the C# property is long. Narrowing it to int would no longer match the
			// descriptor. The attribute sits on the accessor so this getter, not the property
			// itself, is bound to the Java method.
			[Register ("getLength", "()J", "GetGetLengthHandler:Xamarin.Exoplayer.Extractor.IExtractorInputInvoker, XamarinExoPlayer")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.extractor']/interface[@name='ExtractorInput']/method[@name='getPosition' and count(parameter)=0]"
		long Position {
			// Also ()J, so values past int range, such as 3,000,000,000, pass through without
			// loss. The handler string names GetGetPositionHandler on IExtractorInputInvoker in
			// the XamarinExoPlayer assembly. It is resolved by name, so both must be renamed
			// together.
			[Register ("getPosition", "()J", "GetGetPositionHandler:Xamarin.Exoplayer.Extractor.IExtractorInputInvoker, XamarinExoPlayer")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.extractor']/interface[@name='ExtractorInput']/method[@name='peekFully' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("peekFully", "([BII)V", "GetPeekFully_arrayBIIHandler:Xamarin.Exoplayer.Extractor.IExtractorInputInvoker, XamarinExoPlayer")]
		void PeekFully (byte[] p0, int p1, int p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.extractor']/interface[@name='ExtractorInput']/method[@name='read' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("read", "([BII)I", "GetRead_arrayBIIHandler:Xamarin.Exoplayer.Extractor.IExtractorInputInvoker, XamarinExoPlayer")]
		int Read (byte[] p0, int p1, int p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.extractor']/interface[@name='ExtractorInput']/method[@name='readFully' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("readFully", "([BII)V", "GetReadFully_arrayBIIHandler:Xamarin.Exoplayer.Extractor.IExtractorInputInvoker, XamarinExoPlayer")]
		void ReadFully (byte[] p0, int p1, int p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.extractor']/interface[@name='ExtractorInput']/method[@name='readFully' and count(parameter)=4 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='boolean']]"
		[Register ("readFully", "([BIIZ)Z", "GetReadFully_arrayBIIZHandler:Xamarin.Exoplayer.Extractor.IExtractorInputInvoker, XamarinExoPlayer")]
		bool ReadFully (byte[] p0, int p1, int p2, bool p3);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.extractor']/interface[@name='ExtractorInput']/method[@name='resetPeekPosition' and count(parameter)=0]"
		[Register ("resetPeekPosition", "()V", "GetResetPeekPositionHandler:Xamarin.Exoplayer.Extractor.IExtractorInputInvoker, XamarinExoPlayer")]
		void ResetPeekPosition ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.extractor']/interface[@name='ExtractorInput']/method[@name='skipFully' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("skipFully", "(I)V", "GetSkipFully_IHandler:Xamarin.Exoplayer.Extractor.IExtractorInputInvoker, XamarinExoPlayer")]
		void SkipFully (int p0);

	}
}
