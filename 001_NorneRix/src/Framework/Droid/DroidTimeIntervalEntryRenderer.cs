/*
 * Makes a time interval entry open a dialog instead of taking text input. The native field is made
 * non-focusable, and a click handler builds a dialog with a days picker and an hours picker side
 * by side. The handler is moved between elements as they change and removed on dispose. Both
 * pickers work on indexes: they start at the element's current indexes and show labels from the
 * element. Set hands the chosen indexes back to the element, and Cancel leaves it unchanged.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;

using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorneRix.Framework.FormsTimeIntervalEntry), typeof(NorneRix.Framework.Droid.DroidTimeIntervalEntryRenderer))]
namespace NorneRix.Framework.Droid
{
	public class DroidTimeIntervalEntryRenderer : DroidEntryRenderer
	{
		protected override void Dispose(bool disposing)
		{
			if (disposing && Control != null) {
				Control.Click -= OnClick;
			}
			base.Dispose(disposing);
		}

		protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Entry> e)
		{
			base.OnElementChanged(e);

			// Without focus the field shows no keyboard, so a tap goes only to the click handler.
			Control.Focusable = false;

			if (e.OldElement != null) {
				Control.Click -= OnClick;
			}
			if (e.NewElement != null) {
				Control.Click += OnClick;
			}
		}

		void OnClick(object sender, EventArgs args)
		{
			var element = Element as FormsTimeIntervalEntry;
			if (element == null)
				return;

			var alert = new AlertDialog.Builder(Context);

			alert.SetTitle("Set interval");
			var daysPicker = GetDaysPicker();
			var hoursPicker = GetHoursPicker();
			var layout = new LinearLayout(Context);
			layout.Orientation = Orientation.Horizontal;
			layout.SetGravity(GravityFlags.Center);
			// Each picker has zero width and weight 0.5, so with a weight sum of 1 they share the
			// width equally.
			layout.WeightSum = 1f;

			layout.AddView(daysPicker);
			layout.AddView(hoursPicker);
			alert.SetView(layout);

			alert.SetPositiveButton("Set", (sender1, args1) => {
				element.SetValueByIndexes(daysPicker.Value, hoursPicker.Value);
			});
			alert.SetNegativeButton("Cancel", (sender1, args1) => {});

			Dialog dialog = alert.Create();
			dialog.Show();
		}

		NumberPicker GetDaysPicker()
		{
			var element = Element as FormsTimeIntervalEntry;

			var days = new NumberPicker(Context);
			days.MinValue = 0;
			// Blocking descendants keeps the picker's text field from taking focus and opening a
			// keyboard.
			days.DescendantFocusability = Android.Views.DescendantFocusability.BlockDescendants;
			// The range covers indexes 0 to DaysCount - 1, with one label per index, so the label
			// array matches the range: DaysCount 3 gives indexes 0 to 2 and three labels.
			days.MaxValue = element.DaysCount - 1;
			var displayedValues = new List<string>(element.DaysCount);
			for (var i = days.MinValue; i <= days.MaxValue; i++) {
				displayedValues.Add(element.DaysToString(element.DaysByIndex(i)));
			}
			days.SetDisplayedValues(displayedValues.ToArray());
			days.Value = element.DaysIndex;

			var daysLayoutParams = new LinearLayout.LayoutParams(0, LayoutParams.WrapContent);
			daysLayoutParams.RightMargin = (int)Context.ToPixels(20);
            daysLayoutParams.LeftMargin = (int)Context.ToPixels(20);
			daysLayoutParams.Weight = 0.5f;
			days.LayoutParameters = daysLayoutParams;

			return days;                                         
		}

		NumberPicker GetHoursPicker()
		{
			var element = Element as FormsTimeIntervalEntry;

			var hours = new NumberPicker(Context);
			hours.MinValue = 0;
			hours.DescendantFocusability = Android.Views.DescendantFocusability.BlockDescendants;
			hours.MaxValue = element.HoursCount - 1;
			var displayedValues = new List<string>(element.HoursCount);
			for (var i = hours.MinValue; i <= hours.MaxValue; i++) {
				// Hour labels come straight from the index, while day labels first map the index
				// to a day value.
				displayedValues.Add(element.HoursToString(i));
			}
			hours.SetDisplayedValues(displayedValues.ToArray());
			hours.Value = element.HoursIndex;

			var hoursLayoutParams = new LinearLayout.LayoutParams(0, LayoutParams.WrapContent);
			// Only a right margin here; the days picker has margins on both sides, giving 20 units
			// on the outside and between the pickers.
			hoursLayoutParams.RightMargin = (int)Context.ToPixels(20);
			hoursLayoutParams.Weight = 0.5f;
			hours.LayoutParameters = hoursLayoutParams;

			return hours;
		}
	}
}
