/*
 * Defines a Xamarin.Forms view that exposes two one-way bindable properties, a Recording flag and
 * an Action for taps, whose defaults are false and null.
 */
using System;
using Xamarin.Forms;
using NorneRix.DataObjects;


using ImageCircle.Forms.Plugin.Abstractions;

namespace NorneRix.Framework
{
	public class FormsRecordButton : View 
	{		
        public static readonly BindableProperty RecordingProperty =
            BindableProperty.Create<FormsRecordButton, bool>(p => p.Recording, false,BindingMode.OneWay);

        public Action TappedCustomCommand {
            get { return (Action)GetValue (TappedCustomCommandProperty); }
            set { SetValue (TappedCustomCommandProperty, value); }
        }

        public static readonly BindableProperty TappedCustomCommandProperty =
            BindableProperty.Create<FormsRecordButton,Action>(p => p.TappedCustomCommand,null, BindingMode.OneWay);


		public bool Recording {
			get { 
				return (bool)GetValue (RecordingProperty);
			}
			set {
				// Writing the same value is skipped, so bindings see no property change for a
				// repeated set.
				if (value != Recording) {							
					SetValue (RecordingProperty, value);									
				}
			}
		}
	}
}
