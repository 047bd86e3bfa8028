/*
 * Extends the Forms Switch with two bindable string properties for the labels of its on and off
 * states. Both are read and written through GetValue and SetValue, so they can take part in data
 * binding.
 */
using Xamarin.Forms;

namespace NorneRix.Framework
{
    public class FormsSwitch : Switch
    {
        /// <summary>
        /// Defaults are "On" and "Off"; they apply until SetValue or a binding supplies another
        /// value.
        /// </summary>
        public static readonly BindableProperty  TextOnProperty = BindableProperty.Create<FormsSwitch, string>(
            p => p.TextOn, "On");
        public static readonly BindableProperty  TextOffProperty = BindableProperty.Create<FormsSwitch, string>(
            p => p.TextOff, "Off");

        public FormsSwitch()
        {
        }

        public string TextOn
        {
            get
            {
                return (string) GetValue(TextOnProperty);
            }
            set
            {
                SetValue(TextOnProperty, value);
            }
        }

        public string TextOff
        {
            get
            {
                return (string)GetValue(TextOffProperty);
            }
            set
            {
                SetValue(TextOffProperty, value);
            }
        }
    }

}
