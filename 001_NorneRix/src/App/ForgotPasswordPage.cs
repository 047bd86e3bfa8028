namespace NorneRix.App
{
	using NorneRix.Framework;
	using NorneRix.DataObjects;
    using Xamarin.Forms;
    using System;

    /// <summary>
    /// Forgot password page.
    /// </summary>
    public class ForgotPasswordPage : ContentPage
    {
        /// <summary>
        /// Public delegate field rather than an event, so outside code can also invoke or overwrite
        /// it.
        /// </summary>
        public EventHandler<LogInEventArgs> OnLogIn;

        /// <summary>
        /// Sign-in with the code that the reset page has mailed. The page only collects the input:
        /// OnLogIn carries the e-mail and the code to whoever signs in.
        /// </summary>
        public ForgotPasswordPage()
        {
            var email = new Entry { Placeholder = "Email", Keyboard = Keyboard.Email };
            var code = new Entry { Placeholder = "Code" };
            var signIn = new Button { Text = "Sign In", Style = AppMasterStyle.ButtonStyle };
            var getCode = new Button { Text = "Get a Code", Style = AppMasterStyle.UnselectedButtonStyle };

            signIn.Clicked += (sender, e) => {
                var handler = OnLogIn;
                if (handler != null)
                    handler(this, new LogInEventArgs(email.Text, code.Text));
            };
            code.Completed += (sender, e) => signIn.SendClicked();
            getCode.Clicked += async (sender, e) => await Navigation.PushAsync(new ResetPasswordPage());

            Content = new StackLayout {
                Padding = new Thickness(20),
                Spacing = 10,
                Children = { email, code, signIn, getCode }
            };
        }
    }
}
