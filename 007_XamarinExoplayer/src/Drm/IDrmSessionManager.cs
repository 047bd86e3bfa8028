/*
 * Declares the C# form of the Java DrmSessionManager interface, so managed code can call a Java
 * implementation and Java can call a managed one. Each Register attribute ties a member to three
 * things: the Java method name, its JNI signature, and a handler looked up on
 * IDrmSessionManagerInvoker in the XamarinExoPlayer assembly. Java getters appear here as
 * read-only properties, and the other calls appear as methods.
 */
using System;

using Android.Runtime;

namespace Xamarin.Exoplayer.Drm
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer.drm']/interface[@name='DrmSessionManager']"
	[Register ("com/google/android/exoplayer/drm/DrmSessionManager", "", "Xamarin.Exoplayer.Drm.IDrmSessionManagerInvoker")]
	public interface IDrmSessionManager : IJavaObject, IDisposable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.drm']/interface[@name='DrmSessionManager']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()V", "GetCloseHandler:Xamarin.Exoplayer.Drm.IDrmSessionManagerInvoker, XamarinExoPlayer")]
		void Close ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.drm']/interface[@name='DrmSessionManager']/method[@name='getError' and count(parameter)=0]"
		Java.Lang.Exception Error {
			// The JNI signature ()Ljava/lang/Exception; means getError takes no arguments and
			// returns java.lang.Exception, so it appears as a read-only property of type
			// Java.Lang.Exception. The attribute sits on the get accessor because the Java side
			// has no setter.
			[Register ("getError", "()Ljava/lang/Exception;", "GetGetErrorHandler:Xamarin.Exoplayer.Drm.IDrmSessionManagerInvoker, XamarinExoPlayer")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.drm']/interface[@name='DrmSessionManager']/method[@name='getMediaCrypto' and count(parameter)=0]"
		Android.Media.MediaCrypto MediaCrypto {
			// Maps getMediaCrypto, signature ()Landroid/media/MediaCrypto;, onto the bound
			// Android.Media.MediaCrypto type. The connector string must name a handler,
			// GetGetMediaCryptoHandler, that exists on the invoker.
			[Register ("getMediaCrypto", "()Landroid/media/MediaCrypto;", "GetGetMediaCryptoHandler:Xamarin.Exoplayer.Drm.IDrmSessionManagerInvoker, XamarinExoPlayer")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.drm']/interface[@name='DrmSessionManager']/method[@name='getState' and count(parameter)=0]"
		int State {
			[Register ("getState", "()I", "GetGetStateHandler:Xamarin.Exoplayer.Drm.IDrmSessionManagerInvoker, XamarinExoPlayer")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.drm']/interface[@name='DrmSessionManager']/method[@name='open' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer.drm.DrmInitData']]"
		[Register ("open", "(Lcom/google/android/exoplayer/drm/DrmInitData;)V", "GetOpen_Lcom_google_android_exoplayer_drm_DrmInitData_Handler:Xamarin.Exoplayer.Drm.IDrmSessionManagerInvoker, XamarinExoPlayer")]
		void Open (DrmInitData p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.drm']/interface[@name='DrmSessionManager']/method[@name='requiresSecureDecoderComponent' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("requiresSecureDecoderComponent", "(Ljava/lang/String;)Z", "GetRequiresSecureDecoderComponent_Ljava_lang_String_Handler:Xamarin.Exoplayer.Drm.IDrmSessionManagerInvoker, XamarinExoPlayer")]
		bool RequiresSecureDecoderComponent (string p0);

	}
}
