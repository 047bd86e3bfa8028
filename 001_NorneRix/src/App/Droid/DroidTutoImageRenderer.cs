/*
 * Android renderer for TutoImage that scales the image by a matrix so it covers the view's padded
 * content area, keeping its aspect ratio and anchoring it at the top-left. OnElementChanged
 * switches the ImageView to matrix scaling, and OnLayout recomputes the matrix after each layout
 * pass.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Interop;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Image = Xamarin.Forms.Image;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorneRix.App.TutoImage), typeof(NorneRix.App.Droid.DroidTutoImageRenderer))]
namespace NorneRix.App.Droid 
{
	public class DroidTutoImageRenderer : Xamarin.Forms.Platform.Android.ImageRenderer
	{
		#region Constructors

		public DroidTutoImageRenderer()
		{ }

		#endregion



		protected override void OnElementChanged(ElementChangedEventArgs<Image> e)
		{
			base.OnElementChanged (e);


			if (Control != null) {
				// ImageMatrix only takes effect on an ImageView whose scale type is Matrix.
				Control.SetScaleType(global::Android.Widget.ImageView.ScaleType.Matrix);
			}
				
			

		}


		protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged (sender, e);
		}


		protected override void OnLayout(bool changed, int l, int t, int r, int b)
		{
			// The matrix is recomputed on every layout pass, after the base layout has sized the
			// control, so that it follows size changes of the view.
			base.OnLayout (changed, l, t, r , b);
			recomputeImgMatrix();
		}

		protected override void Dispose (bool disposing)
		{
			base.Dispose (disposing);
		}


		#region Utils

		/// <summary>
		/// Does nothing until both the control and its drawable exist. The aspect ratios are
		/// compared by cross-multiplying. A 200x100 image in a 100x100 box gives 20000 &gt; 10000,
		/// so scale = 100/100 = 1; the height fills and the width overflows by 100.
		/// </summary>
		void recomputeImgMatrix()
		{
			if (Control == null || Control.Drawable == null)
				return;

			Matrix m = Control.ImageMatrix;

			int bounderWidth = Control.Width - Control.PaddingLeft - Control.PaddingRight;
			int bounderHeight = Control.Height - Control.PaddingTop - Control.PaddingBottom;

			int imgWidth = Control.Drawable.IntrinsicWidth;
			int imgHeight = Control.Drawable.IntrinsicHeight;

			float scale = 0.0f;
			if (imgWidth * bounderHeight > bounderWidth * imgHeight)
				scale = (float)bounderHeight / (float)imgHeight;
			else
				scale = (float)bounderWidth / (float)imgWidth;

			// SetScale replaces the whole matrix with a pure scale, so no earlier translation or
			// scale carries over.
			m.SetScale(scale, scale);
			Control.ImageMatrix = m;
		}

		#endregion




	}

}
