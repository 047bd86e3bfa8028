/*
 * Keeps a native Android button's title in step with its Xamarin Forms element. Each time the
 * pressed state changes, it moves the title by the element's offset for that state and puts in
 * that state's title text and color. Element and the two initial padding fields are read on every
 * change without a null check, so they must be set before the button can be pressed.
 */
using Android.Content;
using Android.Widget;
using Android.Util;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using ButtonAndroid = Android.Widget.Button;

namespace NorneRix.Framework.Droid
{
    public class DroidButton : ButtonAndroid
    {
        public FormsButton Element;
        public int InitialPaddingLeft;
        public int InitialPaddingTop;

        internal DroidButton(Context c)
            : base(c)
        {
        }

        public override bool Pressed
        {
            get { return base.Pressed ;}
            set
            {
                base.Pressed = value;
                if (value)
                {
                    // The offset is applied even when no title or color is set for the state. A
                    // null title or Color.Default leaves the current text or color as it is.
                    OffsetTitle((float)Element.TitleOffsetHighlighted.X, (float)Element.TitleOffsetHighlighted.Y);
                    if (Element.TitleHighlighted != null)
                    {
                        Text = Element.TitleHighlighted;
                    }
                    if (Element.TitleColorHighlighted != Color.Default)
                    {
                        SetTextColor(Element.TitleColorHighlighted.ToAndroid());
                    }
                }
                else
                {
                    OffsetTitle((float)Element.TitleOffsetNormal.X, (float)Element.TitleOffsetNormal.Y);
                    if (Element.TitleNormal != null)
                    {
                        Text = Element.TitleNormal;
                    }
                    if (Element.TitleColorNormal != Color.Default)
                    {
                        SetTextColor(Element.TitleColorNormal.ToAndroid());
                    }
                }
            }
        }

        void OffsetTitle(float x, float y)
        {
            // Offsets are in points, and ApplyDimension turns them into pixels: 2 pt at 160 dpi
            // gives about 4.4, cast to 4. Only the left and top padding move, and they move from
            // the saved initial values, so repeated presses don't add up.
            x = TypedValue.ApplyDimension(ComplexUnitType.Pt, x, Resources.DisplayMetrics);
            y = TypedValue.ApplyDimension(ComplexUnitType.Pt, y, Resources.DisplayMetrics);
            SetPadding(InitialPaddingLeft + (int)x, InitialPaddingTop + (int)y, PaddingRight, PaddingBottom);
        }
    }
}
