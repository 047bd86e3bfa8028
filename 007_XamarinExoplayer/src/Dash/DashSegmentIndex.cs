/*
 * Holds the IndexUnbounded constant for the Java DashSegmentIndex; as a const, its value is
 * compiled into each caller. The internal constructor keeps types outside this assembly from
 * deriving. The obsolete DashSegmentIndexConsts, whose only constructor is private, exposes the
 * same constant through inheritance under its own name.
 */
using System;
using Android.Runtime;

namespace Xamarin.Exoplayer.Dash
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.exoplayer.dash']/class[@name='DashSegmentIndex']"
	[global::Android.Runtime.Register ("com/google/android/exoplayer/dash/DashSegmentIndex")]
	public abstract class DashSegmentIndex
	{
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.exoplayer.dash']/class[@name='DashSegmentIndex']/field[@name='INDEX_UNBOUNDED']"
		[global::Android.Runtime.Register ("INDEX_UNBOUNDED")]
		public const int IndexUnbounded = (int) -1;

		internal DashSegmentIndex ()
		{
		}
	}

	[Obsolete ("Use the 'DashSegmentIndex' type. This type will be removed in a future release.")]
	public abstract class DashSegmentIndexConsts : DashSegmentIndex
	{
		private DashSegmentIndexConsts () : base ()
		{
		}
	}
}
