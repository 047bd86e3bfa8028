using System;
using System.Collections.Generic;

using Android.Runtime;

namespace Xamarin.Exoplayer.Text
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer.text']/interface[@name='TextRenderer']"
	[Register ("com/google/android/exoplayer/text/TextRenderer", "", "Xamarin.Exoplayer.Text.ITextRendererInvoker")]
	public interface ITextRenderer : IJavaObject, IDisposable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.text']/interface[@name='TextRenderer']/method[@name='onCues' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.google.android.exoplayer.text.Cue&gt;']]"
		[Register ("onCues", "(Ljava/util/List;)V", "GetOnCues_Ljava_util_List_Handler:Xamarin.Exoplayer.Text.ITextRendererInvoker, XamarinExoPlayer")]
		void OnCues (System.Collections.Generic.IList<Cue> p0);

	}
}
