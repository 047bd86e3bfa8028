// Stands in for Mono.Android's Android.Graphics.Matrix (android.graphics.Matrix): a 2D affine
// transform (x' = a*x + b*y + c, y' = d*x + e*y + f).
using System;
using Android.Runtime;

namespace Android.Graphics
{
	[Register ("android/graphics/Matrix", DoNotGenerateAcw = true)]
	public class Matrix : Java.Lang.Object
	{
		double a = 1, b, c, d, e = 1, f;

		public Matrix ()
		{
		}

		public void SetRotate (float degrees)
		{
			SetRotate (degrees, 0, 0);
		}

		// A rotation by degrees (clockwise on screen, y pointing down) about (px, py).
		public void SetRotate (float degrees, float px, float py)
		{
			double radians = degrees * Math.PI / 180, cos = Math.Cos (radians), sin = Math.Sin (radians);
			a = cos;
			b = -sin;
			d = sin;
			e = cos;
			c = px - cos * px + sin * py;
			f = py - sin * px - cos * py;
		}

		public void SetScale (float sx, float sy)
		{
			a = sx;
			b = 0;
			c = 0;
			d = 0;
			e = sy;
			f = 0;
		}

		// The rotation the transform makes, in degrees.
		internal double RotationDegrees {
			get { return Math.Atan2 (d, a) * 180 / Math.PI; }
		}

		// Maps the (x, y) pairs in place.
		public void MapPoints (float[] pts)
		{
			for (int i = 0; i + 1 < pts.Length; i += 2) {
				double x = pts [i], y = pts [i + 1];
				pts [i] = (float) (a * x + b * y + c);
				pts [i + 1] = (float) (d * x + e * y + f);
			}
		}
	}
}
