/*
 * Binds the Java BandwidthMeter interface, which extends the bound ITransferListener and adds one
 * read-only property. Its Register connector routes Java calls to a handler on
 * IBandwidthMeterInvoker.
 */
using System;

using Android.Runtime;

namespace Xamarin.Exoplayer.Upstream
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer.upstream']/interface[@name='BandwidthMeter']"
	[Register ("com/google/android/exoplayer/upstream/BandwidthMeter", "", "Xamarin.Exoplayer.Upstream.IBandwidthMeterInvoker")]
	public interface IBandwidthMeter : ITransferListener, IJavaObject, IDisposable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.upstream']/interface[@name='BandwidthMeter']/method[@name='getBitrateEstimate' and count(parameter)=0]"
		long BitrateEstimate {
			// Signature ()J returns a Java long, which is read here as a C# long.
			[Register ("getBitrateEstimate", "()J", "GetGetBitrateEstimateHandler:Xamarin.Exoplayer.Upstream.IBandwidthMeterInvoker, XamarinExoPlayer")]
			get;
		}

	}
}
