// Stands in for Mono.Android's Android.Views.Surface (android.view.Surface): a drawing buffer made
// from a SurfaceTexture; it stays valid until it or its texture is released.
using System;
using Android.Graphics;
using Android.Runtime;

namespace Android.Views
{
	[Register ("android/view/Surface", DoNotGenerateAcw = true)]
	public class Surface : Java.Lang.Object
	{
		readonly SurfaceTexture surfaceTexture;
		bool released;

		public Surface (SurfaceTexture surfaceTexture)
		{
			this.surfaceTexture = surfaceTexture;
		}

		protected Surface (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public bool IsValid {
			get { return !released && surfaceTexture != null && !surfaceTexture.IsReleased; }
		}

		public void Release ()
		{
			released = true;
		}
	}
}
