// Stands in for Mono.Android's Android.Views.TextureView (android.view.TextureView): a view whose
// surface a video or camera draws into. Its surface becomes available the first time the view is
// laid out with a size (as on a phone, once it is attached and drawn), and is destroyed when the
// view is taken out of the tree.
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;

namespace Android.Views
{
	[Register ("android/view/TextureView", DoNotGenerateAcw = true)]
	public class TextureView : View
	{
		SurfaceTexture surfaceTexture;

		public TextureView (Context context) : base (context)
		{
		}

		public ISurfaceTextureListener SurfaceTextureListener { get; set; }

		protected override void OnLayout (bool changed, int left, int top, int right, int bottom)
		{
			if (surfaceTexture != null || Width <= 0 || Height <= 0)
				return;
			surfaceTexture = new SurfaceTexture (0);
			SurfaceTextureListener?.OnSurfaceTextureAvailable (surfaceTexture, Width, Height);
		}

		protected override void OnSizeChanged (int w, int h, int oldw, int oldh)
		{
			if (surfaceTexture != null)
				SurfaceTextureListener?.OnSurfaceTextureSizeChanged (surfaceTexture, w, h);
		}

		protected internal override void OnDetachedFromWindow ()
		{
			base.OnDetachedFromWindow ();
			if (surfaceTexture == null)
				return;
			var listener = SurfaceTextureListener;
			if (listener == null || listener.OnSurfaceTextureDestroyed (surfaceTexture))
				surfaceTexture.Release ();
			surfaceTexture = null;
		}

		[Register ("android/view/TextureView$SurfaceTextureListener", "", "Android.Views.TextureView/ISurfaceTextureListenerInvoker")]
		public interface ISurfaceTextureListener : IJavaObject
		{
			void OnSurfaceTextureAvailable (SurfaceTexture surface, int width, int height);
			bool OnSurfaceTextureDestroyed (SurfaceTexture surface);
			void OnSurfaceTextureSizeChanged (SurfaceTexture surface, int width, int height);
			void OnSurfaceTextureUpdated (SurfaceTexture surface);
		}
	}
}
