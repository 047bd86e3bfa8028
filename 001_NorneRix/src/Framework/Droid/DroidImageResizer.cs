using System.IO;
using Android.Graphics;
using NorneRix.Framework.Droid;
using Xamarin.Forms;

[assembly: Dependency(typeof(DroidImageResizer))]
namespace NorneRix.Framework.Droid
{
	/// <summary>
	/// Scales an image to the size and writes it as JPEG; null for data that is no image.
	/// </summary>
	public class DroidImageResizer : IImageResizer
	{
		public byte[] ResizeImage(byte[] imageData, int width, int height)
		{
			var original = BitmapFactory.DecodeByteArray(imageData, 0, imageData.Length);
			if (original == null)
				return null;
			var resized = Bitmap.CreateScaledBitmap(original, width, height, false);
			using (var stream = new MemoryStream())
			{
				resized.Compress(Bitmap.CompressFormat.Jpeg, 100, stream);
				return stream.ToArray();
			}
		}
	}
}
