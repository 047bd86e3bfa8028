/*
 * Collects a new password and sends it to the membership service. On Save, the current password is
 * the reset code when one is given, otherwise the typed entry. The page checks it with
 * CustomerValidator, calls MembershipProxy.ChangePasswordAsync, and reports the outcome through
 * OnPasswordUpdated. If validation fails, a message is shown and neither the service nor the event
 * is reached.
 */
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
        public event MetaItemHandler<bool> OnPasswordUpdated;

        /// <summary>
        /// Sets a new password. With a reset code the code stands for the current password;
        /// without one the current password is asked for.
        /// </summary>
        public PasswordPage(string code)
        {
            Title = "New Password";

            // The current-password field shows only when code is null or empty, the same test Save
            // uses to pick the current password.
            var current = new Entry { Placeholder = "Current password", IsPassword = true, IsVisible = string.IsNullOrEmpty(code) };
            var password = new Entry { Placeholder = "New password", IsPassword = true };
            var confirm = new Entry { Placeholder = "Confirm new password", IsPassword = true };
            var save = new Button { Text = "Save", Style = AppMasterStyle.ButtonStyle };

            save.Clicked += async (sender, e) => {
                var currentPassword = string.IsNullOrEmpty(code) ? current.Text : code;
                // The validator receives the current password through a Customer's PasswordHash,
                // alongside the new and confirmation texts.
                var validation = CustomerValidator.ValidateChangePassword(new Customer { PasswordHash = currentPassword }, password.Text, confirm.Text);
                if (!validation.IsValid)
                {
                    AppMain.ShowInvalidInput(validation.Message);
                    return;
                }

                var response = await NorneRix.Proxies.MembershipProxy.ChangePasswordAsync(currentPassword, password.Text);
                // The event fires for failed calls too: the response is the sender and
                // IsSuccessStatusCode is the value.
                var handler = OnPasswordUpdated;
                if (handler != null)
                    handler(response, response.IsSuccessStatusCode);
            };

            Content = new StackLayout {
                Padding = new Thickness(20),
                Spacing = 10,
                Children = { current, password, confirm, save }
            };
        }
    }
}
