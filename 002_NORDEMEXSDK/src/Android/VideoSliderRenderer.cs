/*
 * Renders a Slider as a SeekBar with a fixed integer range of 0 to 1000 and maps the element's
 * Minimum to Maximum range linearly onto it. Element changes move the progress, and progress
 * changes push the value back to the element and report the start, continuation and end of user
 * tracking through the VideoSlider's Send methods. A VideoSlider can also supply a thumb bitmap by
 * resource name.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Widget;
using NORDEMEX.SDK.Mobile.Shared;
using System.ComponentModel;
using System;
using Android.Graphics;
using Android.Graphics.Drawables;

[assembly: ExportRenderer(typeof(VideoSlider), typeof(NORDEMEX.SDK.Android.VideoSliderRenderer))]

namespace NORDEMEX.SDK.Android
{
	public class VideoSliderRenderer : ViewRenderer<Slider, SeekBar>, SeekBar.IOnSeekBarChangeListener
	{
		public VideoSliderRenderer(){ }

		/// <summary>
		/// With Minimum 0, Maximum 60 and value 15 the progress is 250, and progress 250 reads back
		/// as 15; the value moves in steps of (max − min)/1000.
		/// </summary>
		double Value 
		{ 
			get { return min + (max - min)*(Control.Progress/1000.0); } 
			set { Control.Progress = (int)((value-min)/(max-min)*1000.0); }
		}

		double min, max;

		protected override void OnElementChanged(ElementChangedEventArgs<Slider> e)
		{
			base.OnElementChanged(e);

			// The SeekBar and its listener are created only on first attach, while the range and
			// value are reloaded for every new element.
			if (e.OldElement == null)
			{
				var nativeSeekBar = new SeekBar(Context);
				SetNativeControl(nativeSeekBar);          
				nativeSeekBar.Max = 1000;
				nativeSeekBar.SetOnSeekBarChangeListener (this);
			}

			var slider = e.NewElement;
			if (slider == null)
				return;

			min = slider.Minimum;
			max = slider.Maximum;
			Value = slider.Value;

			var customSlider = Element as VideoSlider;
			if (customSlider.ImageThumbNormal != null)
			{
				var drawable = new BitmapDrawable (ResourceManager.GetBitmap (Context.Resources, customSlider.ImageThumbNormal));
				Control.SetThumb (drawable);

				global::Android.Graphics.Color color = (customSlider.ImageThumbNormal == "") ? global::Android.Graphics.Color.White : global::Android.Graphics.Color.Red;
				Control.ProgressDrawable.SetColorFilter (new PorterDuffColorFilter (color, PorterDuff.Mode.Multiply));
			}
		}

		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);

			var slider = Element as VideoSlider;

			if (e.PropertyName == VideoSlider.ImageThumbNormalProperty.PropertyName)
			{
				var drawable = new BitmapDrawable(ResourceManager.GetBitmap(Context.Resources, slider.ImageThumbNormal));
				Control.SetThumb(drawable);
				return;
			}

			switch (e.PropertyName)
			{
				case "Maximum":
					{
						// The progress is recomputed from the element's value because its position
						// depends on the range.
						max = slider.Maximum;	
						Value = slider.Value;
					}
					break;
				case "Minimum":
					{
						min = slider.Minimum;	
						Value = slider.Value;
					}
					break;
				case "Value":
					{
						// This check stops a value the renderer has just pushed to the element
						// from being written back to the progress.
						if (Value != slider.Value)
							Value = slider.Value;
					}
					break;
			}
		}

		/// <summary>
		/// Runs for every progress change, including those this renderer makes from element
		/// changes; only changes made by the user also send tracking.
		/// </summary>
		void SeekBar.IOnSeekBarChangeListener.OnProgressChanged (SeekBar seekBar, int progress, bool fromUser)
		{
			((IElementController)Element).SetValueFromRenderer(Slider.ValueProperty, Value);
			System.Console.WriteLine ("progress changed:" + Value);

			if (fromUser)
			{
				var customSlider = Element as VideoSlider;
				customSlider.SendTracking ();
				System.Console.WriteLine ("tracking");
			}
		}

		void SeekBar.IOnSeekBarChangeListener.OnStartTrackingTouch (SeekBar seekBar)
		{
			var customSlider = Element as VideoSlider;
			customSlider.SendBeginTracking ();
			System.Console.WriteLine ("begin tracking");
		}

		void SeekBar.IOnSeekBarChangeListener.OnStopTrackingTouch (SeekBar seekBar)
		{
			var customSlider = Element as VideoSlider;
			// A last tracking notification goes out before the end notification.
			customSlider.SendTracking ();
			customSlider.SendEndTracking ();
			System.Console.WriteLine ("end tracking");
		}
	}

}
