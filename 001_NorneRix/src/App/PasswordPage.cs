namespace NorneRix.App
{
	using NorneRix.Framework;
	using NorneRix.DataObjects;
    using Xamarin.Forms;

    /// <summary>
    /// Password page.
    /// </summary>
    public class PasswordPage : ContentPage
    {
        /// <summary>
        /// Raised with a bool when a password update completes.
        /// </summary>
        public event MetaItemHandler<bool> OnPasswordUpdated;
    }
}
