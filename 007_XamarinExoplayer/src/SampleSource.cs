/*
 * Holds the integer result codes of the Java SampleSource class as managed constants, each tied to
 * its Java field name by a Register attribute. All five are negative, running from EndOfStream at
 * -1 to DiscontinuityRead at -5. SampleSourceConsts, marked obsolete, derives from SampleSource so
 * that the same constants can also be reached through its name.
 */
using System;
using Android.Runtime;

namespace Xamarin.Exoplayer {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='SampleSource']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer/SampleSource")]
	public abstract partial class SampleSource {
	
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='SampleSource']/field[@name='SAMPLE_READ']"
		[Register ("SAMPLE_READ")]
		public const int SampleRead = (int) -3;
	
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='SampleSource']/field[@name='NOTHING_READ']"
		[Register ("NOTHING_READ")]
		public const int NothingRead = (int) -2;
	
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='SampleSource']/field[@name='FORMAT_READ']"
		[Register ("FORMAT_READ")]
		public const int FormatRead = (int) -4;
	
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='SampleSource']/field[@name='DISCONTINUITY_READ']"
		[Register ("DISCONTINUITY_READ")]
		public const int DiscontinuityRead = (int) -5;
	
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer']/class[@name='SampleSource']/field[@name='END_OF_STREAM']"
		[Register ("END_OF_STREAM")]
		public const int EndOfStream = (int) -1;

		/// <summary>
		/// Internal, so code outside this assembly cannot subclass this abstract type.
		/// </summary>
		internal SampleSource ()
		{
		}
	}

	[global::System.ObsoleteAttribute ("Use the 'SampleSource' type. This type will be removed in a future release.")]
	public abstract partial class SampleSourceConsts : global::Xamarin.Exoplayer.SampleSource {
		/// <summary>
		/// Private, so this abstract type can be neither instantiated nor subclassed from outside;
		/// its inherited constants are still read through the type name, as in
		/// SampleSourceConsts.EndOfStream, which is -1.
		/// </summary>
		private SampleSourceConsts ()
		{
		}
	}
}
