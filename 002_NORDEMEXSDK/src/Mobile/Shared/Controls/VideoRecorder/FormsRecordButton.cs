/*
 * Xamarin.Forms view that draws nothing itself and exposes a recording flag, a flash flag and a
 * tap callback as bindable properties, so bindings and other code can set and observe the button's
 * state.
 */
using System;
using System.Linq.Expressions;
using Xamarin.Forms;

namespace NORDEMEX.SDK.Mobile.Shared.Controls.VideoRecorder
{
    public class FormsRecordButton : View
    {
        public static readonly BindableProperty RecordingProperty = BindableProperty.Create<FormsRecordButton, bool>(p => p.Recording, false);
        /// <summary>
        /// Defaults to null, so TappedCustomCommand returns null until one is assigned, and callers
        /// must check before invoking it.
        /// </summary>
        public static readonly BindableProperty TappedCustomCommandProperty = BindableProperty.Create<FormsRecordButton, Action>(p => p.TappedCustomCommand, null);
        public static readonly BindableProperty FlashProperty = BindableProperty.Create<FormsRecordButton, bool>(p => p.Flash, false);

        public FormsRecordButton() {}

        public Action TappedCustomCommand
        {
            set
            {
                    SetValue(TappedCustomCommandProperty, value);
            }

            get
            {
                return (Action)GetValue(TappedCustomCommandProperty);
            }
        }

        public bool Recording
        {
            set
            {
                // Skips SetValue when the value is unchanged; bindings write through SetValue
                // directly, so this check only applies to code that uses the setter.
                if(value != Recording)

                {
                    SetValue(RecordingProperty, value);
                }
            }

            get
            {
                return (bool)GetValue(RecordingProperty);
            }
        }

        public bool Flash
        {
            set
            {
                if(value != Flash)
                    SetValue(FlashProperty, value);
            }

            get
            {
                return (bool)GetValue(FlashProperty);
            }
        }
    }
}
