/*
 * Shows a FormsPlainButton as a native Android button. The native button is created once, and its
 * click is forwarded to the element's SendClicked. When an element is attached, the code applies
 * background colors for each state, pressed and normal text colors, text size, typeface, paint
 * flags, the title and the enabled state. Later property changes update only the enabled state and
 * the title. Dispose unhooks the click handler.
 */
using System;
using Android.Graphics.Drawables;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Widget;
using System.Linq;
using Android.Util;
using NorneRix.App.Droid;
using NorneRix.Framework;
using NorneRix.Framework.Droid;
using Android.Content.Res;


[assembly: ExportRenderer(typeof(FormsPlainButton), typeof(DroidPlainButtonRenderer))]

namespace NorneRix.Framework.Droid
{
    public class DroidPlainButtonRenderer : ViewRenderer<FormsPlainButton, Android.Widget.Button>
    {
        #region Constructors

        public DroidPlainButtonRenderer()
        {            
        } 

        #endregion        


        #region Protected members

        protected override void OnElementChanged (ElementChangedEventArgs<FormsPlainButton> e)
        {      
            base.OnElementChanged(e);

            // The native button and its click subscription are created only on the first call. If
            // the element is later swapped, the same Control is reused, so the handler is attached
            // only once.
            if (Control == null)
            {
                SetNativeControl(new Android.Widget.Button(Context));
                Control.Click += HandleButtonClicked;
            }

            if (e.NewElement != null)
            {
                UpdateButtonColors();

                // Colors, font and paint flags are applied only here. OnElementPropertyChanged
                // does not reapply them if they change later.
                Control.SetTextColor(GetColorStateList());
                Control.SetTextSize(ComplexUnitType.Sp, Element.Font.ToScaledPixel());
                Control.Typeface = FontHelper.Instance.GetTypeface(Element.Font.FontFamily);
                Control.PaintFlags = FontHelper.Instance.GetFlagsForCustomFont(Control.PaintFlags);

                UpdateTitle();
                UpdateState();
            }
        }

        /// <summary>
        /// Android uses the first state row that matches the view's current state. The first row
        /// matches pressed and the second matches not pressed, so every state falls into one of
        /// them. The button shows TitleColorHighlighted while pressed and TitleColorNormal
        /// otherwise.
        /// </summary>
        private ColorStateList GetColorStateList()
        {
            int[][] states = new [] 
            { 
                    new [] { global::Android.Resource.Attribute.StatePressed },
                    new [] { -global::Android.Resource.Attribute.StatePressed }
            };
            int[] colors = new [] 
            { 
                    (int)Element.TitleColorHighlighted.ToAndroid(),
                    (int)Element.TitleColorNormal.ToAndroid()

            };
            ColorStateList textColors = new ColorStateList(states, colors);

            return textColors;
        }

        /// <summary>
        /// A StateListDrawable takes the first entry that matches, in the order the entries were
        /// added. Disabled is checked before pressed, so a disabled button never shows the
        /// highlighted color. The wildcard entry matches every state, so it must stay last or it
        /// would hide the other two.
        /// </summary>
        private void UpdateButtonColors()
        {
            StateListDrawable drawables = new StateListDrawable();
            drawables.AddState(new[] { -global::Android.Resource.Attribute.StateEnabled }, new ColorDrawable(Element.BackgroundColorDisabled.ToAndroid()));
            drawables.AddState(new[] { global::Android.Resource.Attribute.StatePressed }, new ColorDrawable(Element.BackgroundColorHighlighted.ToAndroid()));
            drawables.AddState(global::Android.Util.StateSet.WildCard.ToArray(), new ColorDrawable(Element.BackgroundColorNormal.ToAndroid()));

            Control.SetBackgroundDrawable(drawables);
        }

        protected override void OnElementPropertyChanged (object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // Only these two properties are watched after attach.
            if (e.PropertyName == FormsButton.IgnoreTouchesProperty.PropertyName)
            {
                UpdateState();
            } else if (e.PropertyName == FormsButton.TitleNormalProperty.PropertyName)
            {
                UpdateTitle();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && Control != null)
            {
                // This removes the handler added in OnElementChanged before base disposal, and
                // only when the native control was created.
                Control.Click -= HandleButtonClicked;
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Private voids

        private void HandleButtonClicked(object sender, EventArgs e)
        {
            ((FormsPlainButton)Element).SendClicked();
        }

        /// <summary>
        /// When IgnoreTouches is true, the native button is disabled. This stops clicks and selects
        /// the disabled background set up in UpdateButtonColors.
        /// </summary>
        private void UpdateState()
        {
            Control.Enabled = !Element.IgnoreTouches;
            Control.Invalidate();
        }

        private void UpdateTitle()
        {
            Control.Text = Element.TitleNormal;
        }

        #endregion
    }
}
