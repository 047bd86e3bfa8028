using System;

using Android.Runtime;

namespace Xamarin.Exoplayer.Text
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer.text']/interface[@name='SubtitleParser']"
	[Register ("com/google/android/exoplayer/text/SubtitleParser", "", "Xamarin.Exoplayer.Text.ISubtitleParserInvoker")]
	public interface ISubtitleParser : IJavaObject, IDisposable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.text']/interface[@name='SubtitleParser']/method[@name='canParse' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("canParse", "(Ljava/lang/String;)Z", "GetCanParse_Ljava_lang_String_Handler:Xamarin.Exoplayer.Text.ISubtitleParserInvoker, XamarinExoPlayer")]
		bool CanParse (string p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.text']/interface[@name='SubtitleParser']/method[@name='parse' and count(parameter)=3 and parameter[1][@type='java.io.InputStream'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='long']]"
		[Register ("parse", "(Ljava/io/InputStream;Ljava/lang/String;J)Lcom/google/android/exoplayer/text/Subtitle;", "GetParse_Ljava_io_InputStream_Ljava_lang_String_JHandler:Xamarin.Exoplayer.Text.ISubtitleParserInvoker, XamarinExoPlayer")]
		ISubtitle Parse (global::System.IO.Stream p0, string p1, long p2);

	}
}
