/*
 * Builds, but does not show, an alert dialog holding a DroidDateTimePicker preset to currentDate
 * within the start and end range. Pressing Set passes the picker's date to the handler in a
 * DateTimeEventArgs with a null sender. Cancel runs no code beyond the dialog's own dismissal.
 */
using System;

namespace NorneRix.Framework.Droid
{
    using Android.App;
    using Android.Content;
    using Xamarin.Forms;

    public class DateTimeEventArgs : EventArgs
    {
        public DateTime Date
        { get; set; }
    }

    public static class DroidDateTimeDialogBuilder
    {
        public static AlertDialog GetDialog(Context context, string dateFormat, DateTime startDate, DateTime endDate, DateTime currentDate, EventHandler<DateTimeEventArgs> handler)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(Forms.Context);

            builder.SetTitle("Set date and time");
            var picker = new DroidDateTimePicker(context, dateFormat, startDate, endDate);
            // Set after construction so the range already exists. A currentDate outside it keeps
            // the first day but still applies its time.
            picker.Date = currentDate;
            builder.SetView(picker);
            builder.SetPositiveButton("Set", new EventHandler<DialogClickEventArgs>(
                (object sender, DialogClickEventArgs args) =>
                {
                    if (handler != null)
                    {
                        handler(null, new DateTimeEventArgs
                            {
                                Date = picker.Date
                            });
                    }
                }));

            builder.SetNegativeButton("Cancel", new EventHandler<DialogClickEventArgs>(
                (object sender, DialogClickEventArgs args) =>
                {
                }));

            // The caller must call Show on the returned dialog.
            return builder.Create();
        }
    }
}
