using System;

using Android.Runtime;

namespace Xamarin.Exoplayer.Metadata
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer.metadata']/interface[@name='MetadataParser']"
	[Register ("com/google/android/exoplayer/metadata/MetadataParser", "", "Xamarin.Exoplayer.Metadata.IMetadataParserInvoker")]
	public interface IMetadataParser : IJavaObject, IDisposable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.metadata']/interface[@name='MetadataParser']/method[@name='canParse' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("canParse", "(Ljava/lang/String;)Z", "GetCanParse_Ljava_lang_String_Handler:Xamarin.Exoplayer.Metadata.IMetadataParserInvoker, XamarinExoPlayer")]
		bool CanParse (string p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.metadata']/interface[@name='MetadataParser']/method[@name='parse' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='int']]"
		[Register ("parse", "([BI)Ljava/lang/Object;", "GetParse_arrayBIHandler:Xamarin.Exoplayer.Metadata.IMetadataParserInvoker, XamarinExoPlayer")]
		Java.Lang.Object Parse (byte[] p0, int p1);

	}
}
