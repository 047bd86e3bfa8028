/*
 * A placeholder view draws a dark gray block at a fixed, device-scaled height where a video would
 * otherwise appear.
 */
using System;
using Xamarin.Forms;

namespace NorneRix.Framework
{
    public class VideoComingSoon : View
    {
        protected readonly double VideoViewHeight = DeviceHelper.ScaleDp(320);

        public VideoComingSoon()
        {
            BackgroundColor = Color.FromRgb(44, 44, 52);
            HeightRequest = VideoViewHeight;
        }

        void UploadVideo()
        {
            throw new Exception("to do");
        }
    }
}
