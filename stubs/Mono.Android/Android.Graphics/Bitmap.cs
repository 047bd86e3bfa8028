// Stands in for Mono.Android's Android.Graphics.Bitmap and BitmapFactory (android.graphics.Bitmap,
// BitmapFactory). Nothing draws here, so a bitmap keeps only its size; decoding reads the size from
// the image data (through StbImageSharp) and gives null for data that is no image.
using System;
using System.IO;
using Android.Content.Res;
using Android.Runtime;
using StbImageSharp;

namespace Android.Graphics
{
	[Register ("android/graphics/Bitmap", DoNotGenerateAcw = true)]
	public sealed class Bitmap : Java.Lang.Object
	{
		internal Bitmap (int width, int height)
		{
			Width = width;
			Height = height;
		}

		public int Width { get; private set; }
		public int Height { get; private set; }

		public static Bitmap CreateScaledBitmap (Bitmap src, int dstWidth, int dstHeight, bool filter)
		{
			return new Bitmap (dstWidth, dstHeight);
		}
	}

	[Register ("android/graphics/BitmapFactory", DoNotGenerateAcw = true)]
	public class BitmapFactory : Java.Lang.Object
	{
		public static Bitmap DecodeByteArray (byte[] data, int offset, int length)
		{
			using (var stream = new MemoryStream (data, offset, length)) {
				var info = ImageInfo.FromStream (stream);
				return info == null ? null : new Bitmap (info.Value.Width, info.Value.Height);
			}
		}

		// The phone's resources hold no image files here, so no resource decodes.
		public static Bitmap DecodeResource (Resources res, int id)
		{
			return null;
		}
	}
}
