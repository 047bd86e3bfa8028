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
    }
}
