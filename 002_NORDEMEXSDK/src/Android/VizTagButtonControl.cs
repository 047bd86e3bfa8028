/*
 * Creates a tagging control whose inner view is a full-size Android Button. The button is tinted
 * with the next colour in a fixed cycle and labelled with a random number that changes on every
 * click. Touch and property-change handling pass straight through to VizTagControl.
 */
using System;

using Android.Views;
using Android.Content;
using Android.Graphics;
using Android.Widget;
using Android.Runtime;

using Xamarin.Forms.Platform.Android;

using AE = Android.Content.Res.AssetManager;
using NORDEMEX.Controls.SL;

namespace NORDEMEX.SDK.Android
{
    public class VizTagButtonControl: VizTagControl
    {
        Color color;
        static Color[] colors =
        {
            Color.Red,
            Color.Yellow,
            Color.Orange,
            Color.Magenta,
            Color.Cyan,
            Color.Green
        };
        /// <summary>
        /// Shared by every instance, so successive buttons take the colours in order: the first is
        /// red, the second yellow, and the seventh red again.
        /// </summary>
        static int currentColor;

        /// <summary>
        /// Each instance has its own generator; Next() is never negative, so the label is always
        /// between 0 and 999.
        /// </summary>
        Random r = new Random();

        //================================================================================
        #region Creation
        //================================================================================
        public VizTagButtonControl(Context context, VizElement element) : base(context, element, typeof(global::Android.Widget.Button))
        {
            color = colors[currentColor++ % colors.Length];

            var button = View as global::Android.Widget.Button;

            // Multiply blends the colour into the existing background drawable, tinting it rather
            // than replacing it.
            button.Background.SetColorFilter(color, PorterDuff.Mode.Multiply);
            button.Text = "" + r.Next() % 1000;
            button.TextAlignment = TextAlignment.Center;
            button.Gravity = GravityFlags.Center;
            button.LayoutParameters = new LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent, GravityFlags.Fill);

            button.Click += (b, c) =>
            {
                button.Text = "" + r.Next() % 1000;
            };
        }
        #endregion
        //================================================================================
        #region Touch handling
        //================================================================================
        public override bool OnInterceptTouchEvent (MotionEvent ev)
        {
            var result = base.OnInterceptTouchEvent(ev);
            return result;
        }
        public override bool OnTouchEvent(MotionEvent e)
        {
            var result = base.OnTouchEvent(e);
            return result;
        }
        protected override void OnElementPropertyChanged(string propertyName)
        {
            base.OnElementPropertyChanged(propertyName);
        }
        #endregion
    }
}
