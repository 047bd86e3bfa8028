/*
 * Declares a bindable record button view that holds two values, a Recording flag and a
 * TappedCustomCommand action, both one-way by default; the class itself draws nothing and handles
 * no taps.
 */
using System;
using Xamarin.Forms;

namespace NorneRix.App.VideoRecorder
{
	public class FormsRecordButton : View
	{
		public static readonly BindableProperty RecordingProperty =
			BindableProperty.Create<FormsRecordButton, bool> (p => p.Recording, default(bool),
				defaultBindingMode: BindingMode.OneWay);

		public static readonly BindableProperty TappedCustomCommandProperty =
			BindableProperty.Create<FormsRecordButton, Action> (p => p.TappedCustomCommand, default(Action),
				defaultBindingMode: BindingMode.OneWay);

		public FormsRecordButton ()
		{
		}

		public Action TappedCustomCommand
		{
			get { return ( Action )GetValue (TappedCustomCommandProperty); }
			set { SetValue (TappedCustomCommandProperty, value); }
		}

		public bool Recording {
			get { return (bool)GetValue (RecordingProperty); }
			set {
				// Skips SetValue when the value is unchanged.
				if (value != Recording) {
					SetValue (RecordingProperty, value); 
				}
			}
		}
	}
}
