// Stands in for Mono.Android's Android.App.AlertDialog, AlertDialog.Builder and DatePickerDialog
// (android.app.AlertDialog, DatePickerDialog), and Android.Content.DialogClickEventArgs: a dialog
// with a title, a message or a view, and buttons. It shows over its activity as a Dialog; whoever
// plays the user presses a button through Click (the dialog closes and the button's handler runs).
// A date picker dialog keeps the picked date; Pick sets it as the user does.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
	[Register ("android/app/AlertDialog", DoNotGenerateAcw = true)]
	public class AlertDialog : Dialog
	{
		readonly Dictionary<DialogButtonType, KeyValuePair<string, EventHandler<DialogClickEventArgs>>> buttons = new Dictionary<DialogButtonType, KeyValuePair<string, EventHandler<DialogClickEventArgs>>> ();

		protected AlertDialog (Context context) : base (context)
		{
		}

		public string Title { get; private set; }
		public string Message { get; private set; }
		public View View { get; private set; }

		// The user presses the button of that text.
		public void Click (string buttonText)
		{
			foreach (var button in buttons)
				if (button.Value.Key == buttonText) {
					Dismiss ();
					button.Value.Value?.Invoke (this, new DialogClickEventArgs ((int) button.Key));
					return;
				}
			throw new ArgumentException ("No button " + buttonText);
		}

		[Register ("android/app/AlertDialog$Builder", DoNotGenerateAcw = true)]
		public class Builder : Java.Lang.Object
		{
			readonly Context context;
			readonly List<Action<AlertDialog>> steps = new List<Action<AlertDialog>> ();

			public Builder (Context context)
			{
				this.context = context;
			}

			Builder Step (Action<AlertDialog> step)
			{
				steps.Add (step);
				return this;
			}

			public Builder SetTitle (string title) { return Step (d => d.Title = title); }
			public Builder SetMessage (string message) { return Step (d => d.Message = message); }
			public Builder SetView (View view) { return Step (d => d.View = view); }
			public Builder SetCancelable (bool cancelable) { return Step (d => d.SetCancelable (cancelable)); }

			public Builder SetPositiveButton (string text, EventHandler<DialogClickEventArgs> handler)
			{
				return Step (d => d.buttons [DialogButtonType.Positive] = new KeyValuePair<string, EventHandler<DialogClickEventArgs>> (text, handler));
			}

			public Builder SetNegativeButton (string text, EventHandler<DialogClickEventArgs> handler)
			{
				return Step (d => d.buttons [DialogButtonType.Negative] = new KeyValuePair<string, EventHandler<DialogClickEventArgs>> (text, handler));
			}

			public AlertDialog Create ()
			{
				var dialog = new AlertDialog (context);
				foreach (var step in steps)
					step (dialog);
				return dialog;
			}

			public AlertDialog Show ()
			{
				var dialog = Create ();
				dialog.Show ();
				return dialog;
			}
		}
	}

	public enum DialogButtonType
	{
		Positive = -1,
		Negative = -2,
	}

	[Register ("android/app/DatePickerDialog", DoNotGenerateAcw = true)]
	public class DatePickerDialog : AlertDialog
	{
		readonly EventHandler<DateSetEventArgs> callBack;

		// monthOfYear counts from 0, as on Android.
		public DatePickerDialog (Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth) : base (context)
		{
			this.callBack = callBack;
			Date = new DateTime (year, monthOfYear + 1, dayOfMonth);
		}

		public DateTime Date { get; private set; }

		// The user picks that date and presses Done.
		public void Pick (DateTime date)
		{
			Date = date.Date;
			Dismiss ();
			callBack?.Invoke (this, new DateSetEventArgs (Date));
		}

		public class DateSetEventArgs : EventArgs
		{
			public DateSetEventArgs (DateTime date)
			{
				Date = date;
			}

			public DateTime Date { get; private set; }
		}
	}
}

namespace Android.Content
{
	public class DialogClickEventArgs : EventArgs
	{
		public DialogClickEventArgs (int which)
		{
			Which = which;
		}

		public int Which { get; private set; }
	}
}
