/*
 * A Slider with thumb and track images and three tracking events. The events can only be raised
 * through the internal Send methods, so only code in this assembly can fire them.
 */
using System;
using Xamarin.Forms;

namespace NORDEMEX.SDK.Mobile.Shared
{
    /// <summary>
    /// Scrubber slider with custom thumb and track images; its renderer reports the user's drags
    /// through the tracking events.
    /// </summary>
    public class VideoSlider : Slider
    {
        public static readonly BindableProperty ImageThumbNormalProperty =
            BindableProperty.Create(nameof(ImageThumbNormal), typeof(string), typeof(VideoSlider), null);

        public VideoSlider(double min, double max, double val) : base(min, max, val)
        {
        }

        public string ImageThumbNormal
        {
            get { return (string)GetValue(ImageThumbNormalProperty); }
            set { SetValue(ImageThumbNormalProperty, value); }
        }

        /// <summary>
        /// The track images are plain properties, so bindings cannot set them and changes raise no
        /// notification; only the thumb image is bindable.
        /// </summary>
        public ResizableImageInfo ImageTrackMinNormal { get; set; }
        public ResizableImageInfo ImageTrackMaxNormal { get; set; }

        public event EventHandler BeginTracking;
        internal void SendBeginTracking()
        {
            // The handler is copied first, so a subscriber removed between the check and the call
            // cannot cause a null call. The two methods below use the same pattern.
            var eh = this.BeginTracking;
            if (eh != null)
            {
                eh(this, EventArgs.Empty);
            }
        }

        public event EventHandler Tracking;
        internal void SendTracking()
        {
            var eh = this.Tracking;
            if (eh != null)
            {
                eh(this, EventArgs.Empty);
            }
        }

        public event EventHandler EndTracking;
        internal void SendEndTracking()
        {
            var eh = this.EndTracking;
            if (eh != null)
            {
                eh(this, EventArgs.Empty);
            }
        }
    }
}
