// Stands in for Mono.Android's Android.Graphics.Color: a 32-bit ARGB colour, with Android's named colours.
using System;

namespace Android.Graphics
{
	public struct Color : IEquatable<Color>
	{
		readonly int argb;

		public Color (int argb)
		{
			this.argb = argb;
		}

		public Color (int r, int g, int b, int a)
		{
			argb = (a & 0xff) << 24 | (r & 0xff) << 16 | (g & 0xff) << 8 | (b & 0xff);
		}

		public byte A { get { return (byte) (argb >> 24); } }
		public byte R { get { return (byte) (argb >> 16); } }
		public byte G { get { return (byte) (argb >> 8); } }
		public byte B { get { return (byte) argb; } }

		public static Color Argb (int alpha, int red, int green, int blue)
		{
			return new Color (red, green, blue, alpha);
		}

		public static Color Rgb (int red, int green, int blue)
		{
			return new Color (red, green, blue, 255);
		}

		// "#RRGGBB" or "#AARRGGBB".
		public static Color ParseColor (string colorString)
		{
			// Only hex forms parse here; Mono.Android's ParseColor also accepts Android's colour
			// names, such as red or gray.
			if (colorString == null || colorString.Length < 7 || colorString [0] != '#')
				throw new Java.Lang.IllegalArgumentException ("Unknown color");
			long value = Convert.ToInt64 (colorString.Substring (1), 16);
			if (colorString.Length == 7)
				value |= 0xff000000;
			return new Color (unchecked ((int) value));
		}

		public int ToArgb ()
		{
			return argb;
		}

		public static Color Black { get { return new Color (unchecked ((int) 0xff000000)); } }
		public static Color White { get { return new Color (unchecked ((int) 0xffffffff)); } }
		public static Color Red { get { return new Color (unchecked ((int) 0xffff0000)); } }
		public static Color Green { get { return new Color (unchecked ((int) 0xff008000)); } }
		public static Color Yellow { get { return new Color (unchecked ((int) 0xffffff00)); } }
		public static Color Orange { get { return new Color (unchecked ((int) 0xffffa500)); } }
		public static Color Magenta { get { return new Color (unchecked ((int) 0xffff00ff)); } }
		public static Color Cyan { get { return new Color (unchecked ((int) 0xff00ffff)); } }
		public static Color Brown { get { return new Color (unchecked ((int) 0xffa52a2a)); } }
		public static Color GreenYellow { get { return new Color (unchecked ((int) 0xffadff2f)); } }
		public static Color Transparent { get { return new Color (0); } }

		public static implicit operator int (Color color)
		{
			return color.argb;
		}

		public static bool operator == (Color left, Color right)
		{
			return left.argb == right.argb;
		}

		public static bool operator != (Color left, Color right)
		{
			return left.argb != right.argb;
		}

		public bool Equals (Color other)
		{
			return argb == other.argb;
		}

		public override bool Equals (object obj)
		{
			return obj is Color other && Equals (other);
		}

		public override int GetHashCode ()
		{
			return argb;
		}

		public override string ToString ()
		{
			return $"Color [A={A}, R={R}, G={G}, B={B}]";
		}
	}
}
