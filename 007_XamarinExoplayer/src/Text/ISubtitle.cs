using System;
using System.Collections.Generic;

using Android.Runtime;

namespace Xamarin.Exoplayer.Text
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer.text']/interface[@name='Subtitle']"
	[Register ("com/google/android/exoplayer/text/Subtitle", "", "Xamarin.Exoplayer.Text.ISubtitleInvoker")]
	public interface ISubtitle : IJavaObject, IDisposable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.text']/interface[@name='Subtitle']/method[@name='getCues' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("getCues", "(J)Ljava/util/List;", "GetGetCues_JHandler:Xamarin.Exoplayer.Text.ISubtitleInvoker, XamarinExoPlayer")]
		System.Collections.Generic.IList<Cue> GetCues (long p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.text']/interface[@name='Subtitle']/method[@name='getEventTime' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getEventTime", "(I)J", "GetGetEventTime_IHandler:Xamarin.Exoplayer.Text.ISubtitleInvoker, XamarinExoPlayer")]
		long GetEventTime (int p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.text']/interface[@name='Subtitle']/method[@name='getEventTimeCount' and count(parameter)=0]"
		int EventTimeCount {
			[Register ("getEventTimeCount", "()I", "GetGetEventTimeCountHandler:Xamarin.Exoplayer.Text.ISubtitleInvoker, XamarinExoPlayer")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.text']/interface[@name='Subtitle']/method[@name='getLastEventTime' and count(parameter)=0]"
		long LastEventTime {
			// Bound to getLastEventTime with descriptor ()J. The C# long matches the Java long, so
			// the full 64-bit range passes through unchanged.
			[Register ("getLastEventTime", "()J", "GetGetLastEventTimeHandler:Xamarin.Exoplayer.Text.ISubtitleInvoker, XamarinExoPlayer")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.text']/interface[@name='Subtitle']/method[@name='getNextEventTimeIndex' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("getNextEventTimeIndex", "(J)I", "GetGetNextEventTimeIndex_JHandler:Xamarin.Exoplayer.Text.ISubtitleInvoker, XamarinExoPlayer")]
		int GetNextEventTimeIndex (long p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer.text']/interface[@name='Subtitle']/method[@name='getStartTime' and count(parameter)=0]"
		long StartTime {
			// Bound to getStartTime, also ()J. As with the other getters here, the attribute sits
			// on the accessor so the runtime ties that accessor to the Java method.
			[Register ("getStartTime", "()J", "GetGetStartTimeHandler:Xamarin.Exoplayer.Text.ISubtitleInvoker, XamarinExoPlayer")]
			get;
		}

	}
}
