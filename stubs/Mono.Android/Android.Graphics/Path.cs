// Stands in for Mono.Android's Android.Graphics.Path and PathMeasure (android.graphics.Path,
// PathMeasure): a path made of contours (lines and circles), and the length of its first contour.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Graphics
{
	[Register ("android/graphics/Path", DoNotGenerateAcw = true)]
	public class Path : Java.Lang.Object
	{
		// Each contour is its length so far, its start point, its last point and whether it is closed.
		internal readonly List<Contour> Contours = new List<Contour> ();

		internal sealed class Contour
		{
			public float StartX, StartY, LastX, LastY;
			public double OpenLength;
			public double ClosedLength {
				get { return OpenLength + Math.Sqrt ((LastX - StartX) * (LastX - StartX) + (LastY - StartY) * (LastY - StartY)); }
			}
			public bool Closed;
		}

		public Path ()
		{
		}

		Contour Current {
			get {
				if (Contours.Count == 0 || Contours [Contours.Count - 1].Closed)
					MoveTo (0, 0);
				return Contours [Contours.Count - 1];
			}
		}

		public void MoveTo (float x, float y)
		{
			Contours.Add (new Contour { StartX = x, StartY = y, LastX = x, LastY = y });
		}

		public void LineTo (float x, float y)
		{
			var contour = Current;
			contour.OpenLength += Math.Sqrt ((x - contour.LastX) * (x - contour.LastX) + (y - contour.LastY) * (y - contour.LastY));
			contour.LastX = x;
			contour.LastY = y;
		}

		public void Close ()
		{
			if (Contours.Count > 0)
				Contours [Contours.Count - 1].Closed = true;
		}

		// A circle is a closed contour of its own.
		public void AddCircle (float x, float y, float radius, Direction dir)
		{
			Contours.Add (new Contour { StartX = x + radius, StartY = y, LastX = x + radius, LastY = y, OpenLength = 2 * Math.PI * radius, Closed = true });
		}

		public enum Direction
		{
			Cw,
			Ccw,
		}
	}

	[Register ("android/graphics/PathMeasure", DoNotGenerateAcw = true)]
	public class PathMeasure : Java.Lang.Object
	{
		readonly float length;

		// forceClosed measures the first contour as if it were closed.
		public PathMeasure (Path path, bool forceClosed)
		{
			if (path.Contours.Count == 0)
				return;
			var contour = path.Contours [0];
			length = (float) (contour.Closed || forceClosed ? contour.ClosedLength : contour.OpenLength);
		}

		public float Length {
			get { return length; }
		}
	}
}
