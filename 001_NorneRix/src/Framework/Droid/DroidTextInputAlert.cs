/*
 * Shows a modal text-entry dialog and returns a task. The task completes with the typed text and
 * Success true on the OK button, or with Success false on the cancel button.
 */
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.Widget;


[assembly: Xamarin.Forms.Dependency(typeof(NorneRix.Framework.Droid.DroidTextInputAlert))]
namespace NorneRix.Framework.Droid
{
    public class DroidTextInputAlert : ITextInputAlert
    {
        public Task<TextInputResult> DisplayTextInputAlert(string title, string message, string okButton, string cancelButton)
        {
            var tsc = new TaskCompletionSource<TextInputResult>();
            AlertDialog.Builder alert = new AlertDialog.Builder(Xamarin.Forms.Forms.Context);
            alert.SetTitle(title);
            alert.SetMessage(message);

            // Set an EditText view to get user input 
            EditText input = new EditText(Xamarin.Forms.Forms.Context);
            alert.SetView(input);

            alert.SetPositiveButton(
                okButton,
                (sender, args) =>
                {
                    // Reads the EditText when the button is pressed, so the result holds the final
                    // typed text.
                    tsc.SetResult(new TextInputResult() { Success = true, Text = input.Text });
                });

            alert.SetNegativeButton(
                cancelButton,
                (sender, args) =>
                {
                    tsc.SetResult(new TextInputResult() { Success = false });
                }
            );
            // Back presses and outside taps don't close the dialog, leaving the two buttons as the
            // ways its task completes.
            alert.SetCancelable(false);
            AlertDialog dialog = alert.Create();
            // Changes the softmode so that the keyboard is pushed up
            dialog.Window.SetSoftInputMode(Android.Views.SoftInput.AdjustPan | Android.Views.SoftInput.StateAlwaysVisible);
            dialog.Show();

            return tsc.Task;
        }
    }
}
