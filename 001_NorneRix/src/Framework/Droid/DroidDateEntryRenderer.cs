/*
 * Turns a Forms date entry into a non-editable field that opens a picker on tap: either an Android
 * date-only DatePickerDialog or a date-and-time dialog, chosen by the entry's PickerFormat. The
 * picked value is written back to the entry's Date as local time.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorneRix.Framework.FormsDateEntry), typeof(NorneRix.Framework.Droid.DroidDateEntryRenderer))]
namespace NorneRix.Framework.Droid
{
	public class DroidDateEntryRenderer : DroidEntryRenderer
	{
		public DroidDateEntryRenderer ()
		{
		}

		protected override void Dispose (bool disposing)
		{
			if (disposing && Control != null) {
				Control.Click -= OnClick;
			}
			base.Dispose (disposing);
		}

		protected override void OnElementChanged (ElementChangedEventArgs<Xamarin.Forms.Entry> e)
		{
			base.OnElementChanged (e);

			if (e.OldElement != null) {
				Control.Click -= OnClick;
			}

			if (e.NewElement != null) {
				Control.Click += OnClick;
			}

			// Not focusable, so a tap reaches the click handler instead of starting text input.
			Control.Focusable = false;
		}

		void OnClick (object sender, EventArgs args)
		{
			var formsEntry = Element as FormsDateEntry;

			if (formsEntry == null) {
				return;
			}

			var initialValue = formsEntry.DatePickerInitialValue;

			switch (formsEntry.PickerFormat) {
			case FormsDateEntry.DatePickerFormat.Date:
				// The month is passed minus one because the Android dialog counts months from 0;
				// e.g. March (3) goes in as 2.
				var datePicker = new DatePickerDialog (Context, DateChanged, initialValue.Year, initialValue.Month - 1, initialValue.Day);
				datePicker.Show ();
				break;
			case FormsDateEntry.DatePickerFormat.DateTime:
				// The date-time dialog limits choices to the range from one month before now to
				// one year after now.
				var dialog = DroidDateTimeDialogBuilder.GetDialog (Context, "ddd dd MMM", DateTime.Now.AddMonths (-1), DateTime.Now.AddYears (1), initialValue, DateTimeChanged);
				dialog.Show ();
				break;
			}
		}

		void DateChanged (object sender, DatePickerDialog.DateSetEventArgs args)
		{
			UpdateDate (args.Date);
		}

		void DateTimeChanged (object sender, DateTimeEventArgs args)
		{
			UpdateDate (args.Date);
		}

		void UpdateDate (DateTime date)
		{
			var entry = Element as FormsDateEntry;
			if (entry == null) {
				return;
			}

			// The kind is set to Local whatever kind the picker returned.
			entry.Date = DateTime.SpecifyKind (date, DateTimeKind.Local);
		}
	}
}
