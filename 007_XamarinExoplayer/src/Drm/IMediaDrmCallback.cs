using System;

using Android.Runtime;

namespace Xamarin.Exoplayer.Drm
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer.drm']/interface[@name='MediaDrmCallback']"
	[Register ("com/google/android/exoplayer/drm/MediaDrmCallback", "", "Xamarin.Exoplayer.Drm.IMediaDrmCallbackInvoker")]
	public interface IMediaDrmCallback : IJavaObject, IDisposable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.drm']/interface[@name='MediaDrmCallback']/method[@name='executeKeyRequest' and count(parameter)=2 and parameter[1][@type='java.util.UUID'] and parameter[2][@type='android.media.MediaDrm.KeyRequest']]"
		[Register ("executeKeyRequest", "(Ljava/util/UUID;Landroid/media/MediaDrm$KeyRequest;)[B", "GetExecuteKeyRequest_Ljava_util_UUID_Landroid_media_MediaDrm_KeyRequest_Handler:Xamarin.Exoplayer.Drm.IMediaDrmCallbackInvoker, XamarinExoPlayer")]
		byte[] ExecuteKeyRequest (Java.Util.UUID p0, Android.Media.MediaDrm.KeyRequest p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.drm']/interface[@name='MediaDrmCallback']/method[@name='executeProvisionRequest' and count(parameter)=2 and parameter[1][@type='java.util.UUID'] and parameter[2][@type='android.media.MediaDrm.ProvisionRequest']]"
		[Register ("executeProvisionRequest", "(Ljava/util/UUID;Landroid/media/MediaDrm$ProvisionRequest;)[B", "GetExecuteProvisionRequest_Ljava_util_UUID_Landroid_media_MediaDrm_ProvisionRequest_Handler:Xamarin.Exoplayer.Drm.IMediaDrmCallbackInvoker, XamarinExoPlayer")]
		byte[] ExecuteProvisionRequest (Java.Util.UUID p0, Android.Media.MediaDrm.ProvisionRequest p1);

	}
}
