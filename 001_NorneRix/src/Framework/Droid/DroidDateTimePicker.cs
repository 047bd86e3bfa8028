/*
 * Combines a day wheel and a 24-hour time picker into one date-and-time picker limited to a range
 * of days. The wheel holds whole-day offsets from the start date, each shown as a formatted date
 * or as "Today". Reading Date adds the chosen offset, hour and minute to the start date, and
 * setting it maps back the same way. SetDateRange and DateFormat both rebuild the wheel's labels.
 */
using Android.Content;
using Android.Widget;
using System;
using System.Collections.Generic;
using Java.Util;
using Android.Views;
using Java.Lang;
using Xamarin.Forms.Platform.Android;

namespace NorneRix.Framework.Droid
{
    public class DroidDateTimePicker : LinearLayout
    {
        private TimePicker timePicker;
        private NumberPicker datePicker;

        private string dateFormat;
        private DateTime startDate;
        private DateTime endDate;

        public DroidDateTimePicker(Context context, string dateFormat, DateTime startDate, DateTime endDate) : base (context)
        {
            Orientation = Android.Widget.Orientation.Horizontal;
            WeightSum = 1;

            datePicker = new NumberPicker(context);
            // The wheel stops at the first and last day instead of wrapping. Blocking descendants
            // keeps its text field from taking focus.
            datePicker.WrapSelectorWheel = false;
            datePicker.MinValue = 0;
            datePicker.DescendantFocusability = DescendantFocusability.BlockDescendants;

            timePicker = new TimePicker(context);
            timePicker.SetIs24HourView(Java.Lang.Boolean.True);

            LayoutParams layoutParameters = new LayoutParams(0, LayoutParams.WrapContent);
            layoutParameters.Weight = 1;
            layoutParameters.LeftMargin = (int)context.ToPixels(20);
            AddView(datePicker, layoutParameters);
            AddView(timePicker, new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent));

            this.dateFormat = dateFormat;
            // dateFormat is assigned first because SetDateRange formats the labels with it.
            SetDateRange(startDate, endDate);
        }

        public string DateFormat
        {
            get { return dateFormat; }
            set 
            {
                dateFormat = value;
                UpdateDatePicker();
            }
        }

        public DateTime Date
        {
            get
            {
                // With a 1 March start, wheel value 2 and time 14:30, this returns 3 March 14:30.
                return startDate.AddDays(datePicker.Value).AddHours(timePicker.CurrentHour.IntValue()).AddMinutes(timePicker.CurrentMinute.IntValue());
            }
            set
            {
                // Whole days from the start date, truncated: 3 March 09:15 against a 1 March start
                // is 2.38 days, giving 2. An offset outside the range leaves the wheel where it
                // was.
                int offset = (int)DateTime.SpecifyKind(value, DateTimeKind.Local).Subtract(startDate).TotalDays;
                if (offset >= datePicker.MinValue && offset <= datePicker.MaxValue)
                {
                    datePicker.Value = offset;
                }

                timePicker.CurrentHour = Integer.ValueOf(value.Hour);
                timePicker.CurrentMinute = Integer.ValueOf(value.Minute);
            }
        }

        public void SetDateRange(DateTime startDate, DateTime endDate)
        {
            // Both ends are cut to midnight, so the range counts whole days: 1 to 5 March gives
            // MaxValue 4 and five entries.
            this.startDate = DateTime.SpecifyKind(startDate.Date, DateTimeKind.Local);
            this.endDate = DateTime.SpecifyKind(endDate.Date, DateTimeKind.Local);
            datePicker.MaxValue = (int)this.endDate.Subtract(this.startDate).TotalDays;

            UpdateDatePicker();
        }

        private void UpdateDatePicker()
        {
            List<string> displayedValues = new List<string>();
            for (int i = datePicker.MinValue; i <= datePicker.MaxValue; ++i)
            {
                var date = startDate.AddDays(i);
                // Labels are computed when the wheel is rebuilt, so "Today" reflects the date at
                // that moment.
                var value = date.CompareTo(DateTime.Now.Date) == 0 ? "Today" : date.ToString(dateFormat);
                displayedValues.Add(value);
            }
            datePicker.SetDisplayedValues(displayedValues.ToArray());
        }
    }
}
