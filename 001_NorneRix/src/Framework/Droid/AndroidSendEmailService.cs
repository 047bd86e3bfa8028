/*
 * Opens the system chooser for a plain-text send intent with the given recipients prefilled as
 * email addresses, started from the Forms context; nothing is sent until the user picks an app and
 * sends.
 */
using Android.Content;
using Android.OS;

[assembly: Xamarin.Forms.Dependency(typeof(NorneRix.Framework.Droid.AndroidSendEmailService))]
namespace NorneRix.Framework.Droid
{
    public class AndroidSendEmailService : ISendEmailService
    {
        public AndroidSendEmailService()
        {
        }

        public void SendEmail(string[] recipients)
        {
            var email = new Intent(Android.Content.Intent.ActionSend);
            email.SetType("plain/text");
            email.PutExtra(Android.Content.Intent.ExtraEmail, recipients);
            Xamarin.Forms.Forms.Context.StartActivity(Intent.CreateChooser(email, "Send mail..."));
        }
    }
}
