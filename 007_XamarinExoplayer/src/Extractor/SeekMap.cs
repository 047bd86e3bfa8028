/*
 * Declares an abstract managed SeekMap type bound to the Java SeekMap class. Its internal
 * constructor limits subclassing to this assembly. SeekMapConsts is an obsolete alias whose
 * private constructor stops any outside type from deriving from it.
 */
using Android.Runtime;
using System;


namespace Xamarin.Exoplayer.Extractor {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.exoplayer.extractor']/class[@name='SeekMap']"
	[Register ("com/google/android/exoplayer/extractor/SeekMap", DoNotGenerateAcw=true)]
	public abstract class SeekMap {
		internal SeekMap ()
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.exoplayer.extractor']/class[@jniname='extractor/SeekMap$Consts']"
	[Obsolete ("Use the 'SeekMap' type. This type will be removed in a future release.")]
	public abstract class SeekMapConsts : global::Xamarin.Exoplayer.Extractor.SeekMap {
		private SeekMapConsts ()
		{
		}
	}

}
