namespace NorneRix.App
{
	using System;
	using NorneRix.Framework;
	using Xamarin.Forms;

	/// <summary>
	/// Sign-in with e-mail and password. The page only collects the input: OnLogIn carries it to
	/// whoever signs in, OnForgotPasswordPickedUp asks for the forgotten-password page.
	/// </summary>
	public class LoginPage : ContentPage
	{
		public event EventHandler<LogInEventArgs> OnLogIn;

		public event EventHandler OnForgotPasswordPickedUp;

		public LoginPage()
		{
			Title = "Sign In";

			var email = new Entry { Placeholder = "Email", Keyboard = Keyboard.Email };
			var password = new Entry { Placeholder = "Password", IsPassword = true };
			var signIn = new Button { Text = "Sign In", Style = AppMasterStyle.ButtonStyle };
			var forgot = new Button { Text = "Forgot Password?", Style = AppMasterStyle.UnselectedButtonStyle };

			// An empty password field gives a null password, which signs in by installation.
			signIn.Clicked += (sender, e) => {
				var handler = OnLogIn;
				if (handler != null)
					handler(this, new LogInEventArgs(email.Text, string.IsNullOrEmpty(password.Text) ? null : password.Text));
			};
			password.Completed += (sender, e) => signIn.SendClicked();
			forgot.Clicked += (sender, e) => {
				var handler = OnForgotPasswordPickedUp;
				if (handler != null)
					handler(this, EventArgs.Empty);
			};

			Content = new StackLayout {
				Padding = new Thickness(20),
				Spacing = 10,
				Children = { email, password, signIn, forgot }
			};
		}
	}
}
