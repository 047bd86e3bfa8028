/*
 * Draws a custom record button for Xamarin.Forms on Android, backing FormsRecordButton with a
 * plain Android View. It clips the child drawing to a circle with a white ring, then paints a red
 * filled circle while idle or a red square while recording. A change to the Recording property
 * flips _isSquare, which Draw reads on the next redraw. Taps reach the element's
 * TappedCustomCommand through a Click handler that is attached when that command property changes.
 */
using System;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using NORDEMEX.SDK.Mobile.Shared;
using NORDEMEX.SDK.Mobile.Shared.Controls.VideoRecorder;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using View = Android.Views.View;
using NORDEMEX.SDK.Android.Controls.VideoRecorder;

[assembly: ExportRenderer(typeof(FormsRecordButton), typeof(NORDEMEX.SDK.Android.Controls.VideoRecorder.DroidRecordButton))]

namespace NORDEMEX.SDK.Android.Controls.VideoRecorder
{
    public class DroidRecordButton : ViewRenderer
    {
        /// <summary>
        /// Set from the element's Recording value in OnElementPropertyChanged; Draw draws the
        /// square when it is true and the circle when it is false.
        /// </summary>
        bool _isSquare;

        public DroidRecordButton()
        {

        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.View> e)
        {
            base.OnElementChanged(e);

            // Control is only null on the first call, so the native View is created once and kept
            // when the element is replaced.
            if (Control == null)
            {
                View recordButtonView = new View(Forms.Context);
                SetNativeControl(recordButtonView);
            }

            if (e.OldElement == null)
            {
                // Canvas.ClipPath, used in DrawChild, needs software rendering before
                // JellyBeanMr2, so on those versions the layer is forced to software.
                if (Build.VERSION.SdkInt < BuildVersionCodes.JellyBeanMr2)
                {
                    SetLayerType(LayerType.Software, null);
                }
            }
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
			base.OnElementPropertyChanged(sender, e);

			if (e.PropertyName == FormsRecordButton.HeightProperty.PropertyName ||
				e.PropertyName == FormsRecordButton.WidthProperty.PropertyName)
			{
				var recordLayout = Control.LayoutParameters;
			}
            else if (e.PropertyName == FormsRecordButton.TappedCustomCommandProperty.PropertyName)
            {
                // Clicks on the native view are forwarded to TappedCustomCommand; the cast reads
                // Element when the click happens, not when the handler is subscribed.
                Control.Click += (s, ev) => ((FormsRecordButton)Element).TappedCustomCommand();
            }
            else if (e.PropertyName == FormsRecordButton.RecordingProperty.PropertyName)
            {
                Canvas cv = new Canvas();
                if (((FormsRecordButton)Element).Recording)
                {
                    _isSquare = true;
                }
                else
                {
                    _isSquare = false;
                }
            }
		}

        /// <summary>
        /// The red paint is filled and anti-aliased; the square is traced as a closed path, while
        /// the circle is drawn directly.
        /// </summary>
        public override void Draw(Canvas canvas)
        {
            var space = 0;
            Paint ovalPaint = new Paint { Color = global::Android.Graphics.Color.Red };
            ovalPaint.AntiAlias = true;
            ovalPaint.SetStyle(Paint.Style.Fill);

            Path path = new Path();
            if (_isSquare)
            {
                // With space at 0 the side is the full 55 pixels, and the square is centred by
                // subtracting half of sideFull (27 by integer division) from the control's centre.
                // Example: a 200 by 100 control gives a top-left corner at 73, 23.
                var sideFull = 55;

                var side = sideFull - (space * 2);
                var squareStart = (this.Control.Width / 2) - (sideFull / 2);
                var height = (this.Control.Height / 2) - (sideFull / 2);

                path.MoveTo(squareStart, height);
                path.LineTo(squareStart + side, height);
                path.LineTo(squareStart + side, height + side);
                path.LineTo(squareStart, height + side);
                path.Close();

                var pm = new PathMeasure(path, false);

                float length = pm.Length;
                // Dash and gap are both the whole path length, so the path is drawn as one
                // unbroken dash.
                PathEffect effect = new DashPathEffect(new float[] {length, length}, 0.0f);
                ovalPaint.SetPathEffect(effect);
                canvas.DrawPath(path, ovalPaint);
            }
            else
            {
                // The margin is computed in integer arithmetic, then converted to float. Example:
                // a 220 by 220 control gives margin 50, outerCircleGap 20, diameter1 110 and
                // radius 90, so the circle is centred at 160, 110.
                float squareRecLeftRightMargin = (Control.Width-120) / 2;

                var canvasWidth = (float)Math.Min(Control.Width, Control.Height);
                float outerCircleGap = canvasWidth / 11;
                float diameter1 = canvasWidth / 2;
                float radius = diameter1 - outerCircleGap;
                canvas.DrawCircle(squareRecLeftRightMargin + diameter1, diameter1, radius, ovalPaint); 
            }
            if (Control == null)
            {
                View view = new View(Forms.Context);
                SetNativeControl(view);
            }
        }

        /// <summary>
        /// Clips the child drawing to a circle and strokes a 5-pixel white ring on it, then calls
        /// Draw so the red shape lands on top. Example: a 100 by 100 view gives radius 105/2 = 52,
        /// minus 5, so 47, centred at 50, 50.
        /// </summary>
        protected override bool DrawChild(Canvas canvas, View child, long drawingTime)
        {
            try
            {
				int radius = (int)(System.Math.Min(this.Width + 5, this.Height + 5) / 2);
				int strokeWidth = 10;
				radius = radius - strokeWidth / 2;
				Path path = new Path();
				path.AddCircle(Width / 2, Height / 2, radius, Path.Direction.Ccw);
				// Save and Restore bracket the clip, so the ring and the red shape drawn
				// afterwards are not clipped.
				canvas.Save();
				canvas.ClipPath(path);
				var result = base.DrawChild(canvas, child, drawingTime);
				canvas.Restore();

				path = new Path();
				path.AddCircle(Width / 2, Height / 2, radius, Path.Direction.Ccw);

				Paint paint = new Paint();
				paint.AntiAlias = true;
				paint.StrokeWidth = 5;
				paint.SetStyle(Paint.Style.Stroke);
				paint.Color = global::Android.Graphics.Color.White;
				canvas.DrawPath(path, paint);
				// The native Paint and Path are disposed here because new ones are created on
				// every draw.
				paint.Dispose();
				path.Dispose();
                Draw(canvas);
				return result;
            }
            catch (Exception) { }
            return base.DrawChild(canvas, child, drawingTime);
        }

        private void OnControlClick (object s, EventArgs ev)
        {
            ((FormsRecordButton)Element).TappedCustomCommand();
        }
    }
}
