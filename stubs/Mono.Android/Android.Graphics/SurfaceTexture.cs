// Stands in for Mono.Android's Android.Graphics.SurfaceTexture (android.graphics.SurfaceTexture):
// the image stream behind a TextureView; it lives until released.
using Android.Runtime;

namespace Android.Graphics
{
	[Register ("android/graphics/SurfaceTexture", DoNotGenerateAcw = true)]
	public class SurfaceTexture : Java.Lang.Object
	{
		public SurfaceTexture (int texName)
		{
		}

		public bool IsReleased { get; private set; }

		public void Release ()
		{
			IsReleased = true;
		}
	}
}
