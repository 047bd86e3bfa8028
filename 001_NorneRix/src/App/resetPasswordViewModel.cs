/*
 * Sends a password reset request for the entered email and tells the user the outcome, showing a
 * loading HUD while it runs.
 */
using System;
using Xamarin.Forms;
using NorneRix;
using NorneRix.Communication;
using NorneRix.Framework;
using NorneRix.Proxies;

namespace NorneRix.App
{
	public class ResetPasswordViewModel : BaseViewModel
	{
		protected string _email;
		protected Command _resetPassCommand;
		private Page Page;

		public ResetPasswordViewModel(Page page)
		{
			Page = page;
			// The command runs ResetPasswordAction, whose confirmation alert is shown on the page
			// passed in here.
			ResetPassCommand = new Command(ResetPasswordAction);
		}

		public string Email
		{ 
			get {
				return _email;
			}
			
			set
			{
				_email = value;
				OnPropertyChanged("Email");
			}
		}
		
		public Command ResetPassCommand
		{
			get { 
				return _resetPassCommand;
			}
			set {
				_resetPassCommand = value;
				OnPropertyChanged("ResetPassCommand");
			}
		}
		
		public virtual async void ResetPasswordAction()
		{			
			var hud = DependencyService.Get<IHudService>();
			hud.ShowHud("Loading...");

			// Invalid input stops here with a message and a log entry, and the HUD is hidden
			// before returning.
			var validationResult = Validator.ValidateEmail(Email);
			if (!validationResult.IsValid)
			{
				AppMain.ShowInvalidInput(validationResult.Message);
				EventLogHelper.Log(Events.SignUpInvalidInput, validationResult);

				hud.HideHud();
				return;
			}
			
			var email = Email;
			var response = await MembershipProxy.ResetPasswordAsync(email);

			hud.HideHud();

			if (!response.IsSuccessStatusCode) 
			{
				EventLogHelper.ProxyFailedWarning("MembershipProxy.ResetPasswordAsync", response);
			}

			// Only a successful response reaches the confirmation alert.
			var proceed = HandleResetResult(response, "Failed to send email.");
			if (!proceed)
			{
				return;
			}

			await Page.DisplayAlert(StringConstants.AppName, "A message has been sent to your email. Please, check it out and get back to us.", "Got it!");
		}

		/// <summary>
		/// Returns true only on success. A failure without Meta gets the generic errorMessage, and
		/// one with Meta is passed to AppMain.HandleBackendResponse.
		/// </summary>
		private bool HandleResetResult(Response response, string errorMessage)
		{
			if (response.IsSuccessStatusCode) 
			{
				return true;
			}

			if (response.Meta == null)
			{
				AppMain.ShowError(errorMessage);
				return false;
			}

			AppMain.HandleBackendResponse(response.Meta);

			return false;
		}
	}
}
