/*
 * Renders the Forms record button as a plain Android view. While idle it draws a red circle, and
 * while recording a red 55-pixel square, inside a blue ring. The renderer watches the element's
 * Recording property to flip _isSquare, and its tapped command property to hook the native Click
 * event. DrawChild clips to a circle, strokes the ring and then calls Draw, so the red shape is
 * painted over the ring.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

using Android.Content;
using Android.Hardware;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Webkit;
using Android.Widget;
using Java.IO;

using Xamarin.Forms;

using XLabs.Forms;
using XLabs.Ioc;
using XLabs.Platform.Device;
using XLabs.Platform.Services.Media;
using XLabs.Platform.Services;

using Xamarin.Forms.Platform.Android;
using DroidRecorder;
using Android.Graphics;
using Color = Android.Graphics.Color;
using NorneRix.App.VideoRecorder;

using System.Security;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorneRix.App.VideoRecorder.FormsRecordButton), typeof(NorneRix.App.Droid.DroidRecordButton))]
namespace NorneRix.App.Droid
{
	public class DroidRecordButton : ViewRenderer
	{

		/// <summary>
		/// Shared between the property handler and Draw: true selects the square, false the circle.
		/// </summary>
		bool _isSquare;

		public DroidRecordButton ()
		{
		}

		protected override void OnElementChanged (ElementChangedEventArgs<View> e)
		{
			base.OnElementChanged (e);

			if (Control == null) { 
				var v = new Android.Views.View (Xamarin.Forms.Forms.Context);
				SetNativeControl (v);
			}

			// Runs only on first attachment; below API level 18 the view's layer is forced to
			// software rendering.
			if (e.OldElement == null && (int)Android.OS.Build.VERSION.SdkInt < 18) {

				// Suppress hardware acceleration
				SetLayerType (Android.Views.LayerType.Software, null);
			}
		}

		protected override void OnElementPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged (sender, e);


			if (e.PropertyName == View.HeightProperty.PropertyName
			    || e.PropertyName == View.WidthProperty.PropertyName) {

				var r = Control.LayoutParameters;
			}

			if (e.PropertyName == FormsRecordButton.TappedCustomCommandProperty.PropertyName) {
				Control.Click += (s, ev) => {
					(Element as FormsRecordButton).TappedCustomCommand.Invoke ();
				};
			} else if (e.PropertyName == FormsRecordButton.RecordingProperty.PropertyName) {
				Canvas canvas = new Canvas ();
                
				if ((Element as FormsRecordButton).Recording)
				{
					_isSquare = true;
					Draw(canvas);			
				}
				else
				{
					_isSquare = false;
					Draw (canvas);
				}
			}
		}

		public override void Draw (Android.Graphics.Canvas canvas)
		{
			var paint = new Paint();
			paint.Color = Android.Graphics.Color.Red;
			paint.AntiAlias = true;
			paint.SetStyle (Android.Graphics.Paint.Style.Fill);

			var path = new Android.Graphics.Path ();

			if(_isSquare)
			{
				const int sideLength = 55;
				// The square is centred using integer division: a 150x120 view gives X = 75 - 27 =
				// 48 and Y = 60 - 27 = 33.
				var X = Control.Width / 2 - sideLength / 2;
				var Y = Control.Height / 2 - sideLength / 2;

				path.MoveTo (X, Y);
				path.LineTo (X + sideLength, Y);
				path.LineTo (X + sideLength, Y + sideLength);
				path.LineTo (X, Y + sideLength);
				path.Close ();


				var mPathMeasure = new Android.Graphics.PathMeasure(path, false);
				float pathLength = mPathMeasure.Length;
				// Dash and gap both equal the perimeter, so the first on-interval spans the whole
				// closed path.
				Android.Graphics.PathEffect effect = new Android.Graphics.DashPathEffect(new float[] { pathLength, pathLength }, 0); 
				paint.SetPathEffect(effect);

				canvas.DrawPath (path, paint);
			

			}
			else{
				float x = 0;
				// The circle fits the smaller side. For 150x120, measuredWidth is 120, the border
				// 8 and the radius 60, giving a radius-52 circle centred at (60, 60), flush with
				// the left edge.
				float measuredWidth = Math.Min (Control.Width, Control.Height);
				var borderWidth = measuredWidth / 15;
				var radius = measuredWidth / 2;
				var circleRadius = radius - borderWidth;
				canvas.DrawCircle (x+radius, radius, circleRadius, paint);
			}

			if (Control == null) {
				var w = new Android.Views.View (Xamarin.Forms.Forms.Context);
				SetNativeControl (w);
			}
		}

		protected override bool DrawChild (Canvas canvas, Android.Views.View child, long drawingTime)
		{
			try {

				//creates a circle that is crop area and fulling the frame to avoid clipping white square corners
				var radius = (Math.Min(Width+5, Height+5))/2;
				int strokeWidth = 12;
				// For a 100x100 view, 105/2 is 52 in integer maths; subtracting half the 12-pixel
				// stroke gives a clip radius of 46.
				radius -= strokeWidth / 2;  
				Path p = new Path ();
				p.AddCircle (this.Width / 2, this.Height / 2, radius, Android.Graphics.Path.Direction.Ccw);

				// set clip area
				canvas.Save ();
				// Save comes before the clip and Restore after the child is drawn, so the ring and
				// the shape drawn afterwards are not cut by the clip.
				canvas.ClipPath (p);

				// draw the child -- it'll be clipped by now
				var result = base.DrawChild (canvas, child, drawingTime);

				// remove clip area...
				canvas.Restore ();

				// draw edges [to smoothen edges]
				p = new Path ();

				p.AddCircle (this.Width / 2, this.Height / 2, radius, Android.Graphics.Path.Direction.Ccw);

				using (var paint = new Paint()) {

					paint.AntiAlias = true;
					paint.StrokeWidth = 8; // change this to change edge width
					paint.SetStyle (Android.Graphics.Paint.Style.Stroke);

					paint.Color = Color.Rgb (45, 151, 223);
					canvas.DrawPath (p, paint);

					paint.Dispose ();
					p.Dispose ();
				}


          
				// Painting the record shape last puts it over both the child and the ring.
				Draw(canvas);
             


				return result;

			} catch (Exception ex ) {
			}
			// Reached only when the clipped drawing throws; the child is then drawn without the
			// clip.
			return base.DrawChild (canvas, child, drawingTime);
		}
		private void so(object s, EventArgs ev) {
			(Element as FormsRecordButton).TappedCustomCommand.Invoke ();
		}
	}
}
