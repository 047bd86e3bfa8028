// Stands in for Mono.Android's Android.Graphics.PointF (android.graphics.PointF).
using Android.Runtime;

namespace Android.Graphics
{
	[Register ("android/graphics/PointF", DoNotGenerateAcw = true)]
	public class PointF : Java.Lang.Object
	{
		/// <summary>
		/// Only this constructor exists here; Mono.Android also has a parameterless one.
		/// </summary>
		public PointF (float x, float y)
		{
			X = x;
			Y = y;
		}

		public float X { get; set; }
		public float Y { get; set; }
	}
}
