/*
 * Shows a non-cancelable Android alert whose message is the given lines as a numbered list. It
 * returns a task that completes only when the OK button is tapped, through a TaskCompletionSource
 * created for each call.
 */
using System.Threading.Tasks;
using Android.App;
using System.Collections.Generic;
using Xamarin.Forms;
using System.Text;
using Android.Content;

namespace NorneRix.Framework.Droid
{
    public class DroidCustomAlertView : ICustomAlertView
    {
        public DroidCustomAlertView()
        {
        }

        #region ICustomAlertView implementation

        public Task<CustomAlertViewResult> DisplayAlert (string title, string subtitle, List<AlertViewTextLine> lines, string okButton)
        {
            TaskCompletionSource<CustomAlertViewResult> tsc = new TaskCompletionSource<CustomAlertViewResult>();

            AlertDialog.Builder dialog = new AlertDialog.Builder(Forms.Context);
            dialog.SetTitle(title);

            StringBuilder message = new StringBuilder();

            if (lines != null)
            {
                // Lines are numbered from 1 and joined with newlines, so texts "A" and "B" give
                // "1. A\n2. B"; a null list leaves the message empty.
                for (int i = 0; i < lines.Count; i++)
                {
                    if (i != 0)
                        message.Append("\n");

                    message.AppendFormat("{0}. {1}", i + 1, lines[i].Text);
                }
            }

            dialog.SetMessage(message.ToString());
            dialog.SetPositiveButton(okButton, (sender, args) => 
                {
                    // DismissedByLink is always false here, because OK is the only button.
                    tsc.SetResult(new CustomAlertViewResult()
                            {
                                DismissedByLink = false
                            });
                });
            // Without this, pressing back or tapping outside would dismiss the dialog, and the
            // returned task would never complete.
            dialog.SetCancelable(false);

            AlertDialog d = dialog.Create();
            d.Show();

            return tsc.Task;
        }
        #endregion
    }
}
