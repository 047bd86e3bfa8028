using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Xamarin.Exoplayer.Text {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.exoplayer.text']/class[@name='SubtitleLayout']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer/text/SubtitleLayout", DoNotGenerateAcw=true)]
	public sealed class SubtitleLayout : global::Android.Views.View {
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				// The ref overload caches the class in java_class_handle, so only the first access
				// does a lookup.
				return JNIEnv.FindClass ("com/google/android/exoplayer/text/SubtitleLayout", ref java_class_handle);
			}
		}

		/// <summary>
		/// Used by the runtime to wrap a view that already exists in Java, not to create one.
		/// </summary>
		internal SubtitleLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// The base class compares ThresholdClass and ThresholdType with the runtime type to choose
		/// between a virtual and a non-virtual Java call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (SubtitleLayout); }
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.android.exoplayer.text']/class[@name='SubtitleLayout']/constructor[@name='SubtitleLayout' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		static IntPtr id_ctor_Landroid_content_Context_;

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.android.exoplayer.text']/class[@name='SubtitleLayout']/constructor[@name='SubtitleLayout' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet']]"
		static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.text']/class[@name='SubtitleLayout']/method[@name='dispatchDraw' and count(parameter)=1 and parameter[1][@type='android.graphics.Canvas']]"
		static IntPtr id_dispatchDraw_Landroid_graphics_Canvas_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.text']/class[@name='SubtitleLayout']/method[@name='setCues' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.google.android.exoplayer.text.Cue&gt;']]"
		static IntPtr id_setCues_Ljava_util_List_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.text']/class[@name='SubtitleLayout']/method[@name='setFontScale' and count(parameter)=1 and parameter[1][@type='float']]"
		static IntPtr id_setFontScale_F;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.text']/class[@name='SubtitleLayout']/method[@name='setStyle' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer.text.CaptionStyleCompat']]"
		static IntPtr id_setStyle_Lcom_google_android_exoplayer_text_CaptionStyleCompat_;

	}
}
