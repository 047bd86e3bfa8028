// Stands in for Mono.Android's Android.Graphics.Bitmap and BitmapFactory (android.graphics.Bitmap,
// BitmapFactory): an image's pixels (RGBA). Decoding goes through StbImageSharp (null for data that
// is no image), Compress writes JPEG or PNG through StbImageWriteSharp; scaling takes the nearest
// pixel, and a bitmap can be cut out and turned by quarter turns. Nothing draws on a bitmap.
using System;
using System.IO;
using System.Threading.Tasks;
using Android.Content.Res;
using Android.Runtime;
using StbImageSharp;
using StbImageWriteSharp;

namespace Android.Graphics
{
	[Register ("android/graphics/Bitmap", DoNotGenerateAcw = true)]
	public sealed class Bitmap : Java.Lang.Object
	{
		// RGBA, row by row; null for a bitmap made with a size only (all transparent).
		readonly byte[] pixels;

		internal Bitmap (int width, int height, byte[] pixels = null)
		{
			Width = width;
			Height = height;
			this.pixels = pixels;
		}

		public int Width { get; private set; }
		public int Height { get; private set; }

		public int AllocationByteCount {
			get { return Width * Height * 4; }
		}

		byte[] Pixels {
			get { return pixels ?? new byte[Width * Height * 4]; }
		}

		public static Bitmap CreateScaledBitmap (Bitmap src, int dstWidth, int dstHeight, bool filter)
		{
			if (dstWidth <= 0 || dstHeight <= 0)
				throw new Java.Lang.IllegalArgumentException ("width and height must be > 0");
			if (src.pixels == null)
				return new Bitmap (dstWidth, dstHeight);
			var scaled = new byte[dstWidth * dstHeight * 4];
			for (int y = 0; y < dstHeight; y++)
				for (int x = 0; x < dstWidth; x++)
					Array.Copy (src.pixels, ((y * src.Height / dstHeight) * src.Width + x * src.Width / dstWidth) * 4, scaled, (y * dstWidth + x) * 4, 4);
			return new Bitmap (dstWidth, dstHeight, scaled);
		}

		// The part (x, y, width, height) of the source, turned as the matrix turns (by quarter turns).
		public static Bitmap CreateBitmap (Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
		{
			if (x < 0 || y < 0)
				throw new Java.Lang.IllegalArgumentException ("x and y must be >= 0");
			if (width <= 0 || height <= 0)
				throw new Java.Lang.IllegalArgumentException ("width and height must be > 0");
			if (x + width > source.Width)
				throw new Java.Lang.IllegalArgumentException ("x + width must be <= bitmap.width()");
			if (y + height > source.Height)
				throw new Java.Lang.IllegalArgumentException ("y + height must be <= bitmap.height()");
			var src = source.Pixels;
			var part = new byte[width * height * 4];
			for (int row = 0; row < height; row++)
				Array.Copy (src, ((y + row) * source.Width + x) * 4, part, row * width * 4, width * 4);
			int turns = m == null ? 0 : ((int) Math.Round (m.RotationDegrees / 90) % 4 + 4) % 4;
			for (int i = 0; i < turns; i++) {
				var turned = new byte[part.Length];
				for (int row = 0; row < height; row++)
					for (int col = 0; col < width; col++)
						Array.Copy (part, (row * width + col) * 4, turned, (col * height + (height - 1 - row)) * 4, 4);
				part = turned;
				int w = width;
				width = height;
				height = w;
			}
			return new Bitmap (width, height, part);
		}

		public bool Compress (CompressFormat format, int quality, Stream stream)
		{
			var writer = new ImageWriter ();
			if (format == CompressFormat.Png)
				writer.WritePng (Pixels, Width, Height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream);
			else
				writer.WriteJpg (Pixels, Width, Height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream, quality);
			return true;
		}

		public enum CompressFormat
		{
			Jpeg,
			Png,
			Webp,
		}
	}

	[Register ("android/graphics/BitmapFactory", DoNotGenerateAcw = true)]
	public class BitmapFactory : Java.Lang.Object
	{
		public static Bitmap DecodeByteArray (byte[] data, int offset, int length)
		{
			return Decode (new MemoryStream (data, offset, length), null);
		}

		public static Task<Bitmap> DecodeByteArrayAsync (byte[] data, int offset, int length)
		{
			return Task.Run (() => DecodeByteArray (data, offset, length));
		}

		public static Bitmap DecodeFile (string pathName)
		{
			return DecodeFile (pathName, null);
		}

		// Null when the file is missing or no image.
		public static Bitmap DecodeFile (string pathName, Options opts)
		{
			if (!File.Exists (pathName))
				return null;
			return Decode (File.OpenRead (pathName), opts);
		}

		// The app's drawable resource of that id, as a bitmap (null when it is none).
		public static Bitmap DecodeResource (Resources res, int id)
		{
			var path = res.FindFile (id);
			return path == null ? null : DecodeFile (path);
		}

		// With InJustDecodeBounds only the size is read (into the options); InSampleSize (rounded
		// down to a power of 2) divides the size.
		static Bitmap Decode (Stream stream, Options opts)
		{
			using (stream) {
				var info = ImageInfo.FromStream (stream);
				if (info == null)
					return null;
				int sample = 1;
				while (opts != null && sample * 2 <= opts.InSampleSize)
					sample *= 2;
				int width = (info.Value.Width + sample - 1) / sample, height = (info.Value.Height + sample - 1) / sample;
				if (opts != null) {
					opts.OutWidth = width;
					opts.OutHeight = height;
					if (opts.InJustDecodeBounds)
						return null;
				}
				stream.Position = 0;
				var image = ImageResult.FromStream (stream, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
				var bitmap = new Bitmap (image.Width, image.Height, image.Data);
				return sample == 1 ? bitmap : Bitmap.CreateScaledBitmap (bitmap, width, height, false);
			}
		}

		[Register ("android/graphics/BitmapFactory$Options", DoNotGenerateAcw = true)]
		public class Options : Java.Lang.Object
		{
			public bool InJustDecodeBounds { get; set; }
			public int InSampleSize { get; set; }
			public bool InPurgeable { get; set; }
			public bool InInputShareable { get; set; }
			public int OutWidth { get; set; }
			public int OutHeight { get; set; }
		}
	}
}
