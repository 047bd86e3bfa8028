using System.Threading.Tasks;
using Xamarin.Forms;
using System;

namespace NorneRix.Framework
{
	/// <summary>
	/// Supplied through DependencyService by each platform. See
	/// PageExtensions.DisplayTextInputAlert.
	/// </summary>
	public interface ITextInputAlert
	{
		/// <summary>
		/// Displays the alert dialog in default title color
		/// </summary>
		/// <param name="title">Title.</param>
		/// <param name="message">Message.</param>
		/// <param name="okButton">Ok button.</param>
		/// <param name="cancelButton">Cancel button.</param>
		Task<TextInputResult> DisplayTextInputAlert(string title, string message, string okButton, string cancelButton);
	}

	/// <summary>
	/// Success is a bool for the plain dialog; the view variant also reports whether a link in the
	/// message closed it.
	/// </summary>
	public interface ICustomAlert
	{
		/// <summary>
		/// Displays the alert dialog in default title color
		/// </summary>
		/// <param name="title">Title.</param>
		/// <param name="message">Message.</param>
		/// <param name="okButton">Ok button.</param>
		/// <param name="cancelButton">Cancel button.</param>
		Task<bool> DisplayCustomAlert(string title, string message, string okButton, string cancelButton, LayoutOptions textAlignment);

		/// <summary>
		/// Displays the alert dialog in default title color
		/// </summary>
		/// <param name="title">Title.</param>
		/// <param name="message">Message.</param>
		/// <param name="okButton">Ok button.</param>
		/// <param name="cancelButton">Cancel button.</param>
		Task<CustomAlertViewResult> DisplayCustomAlertView(string title, string message, string okButton, string cancelButton, string assistButtonTitle, Action assistButtonCallback, LayoutOptions messageTextAlignment);
	}
}
