using System.Text.RegularExpressions;
using NorneRix.DataObjects;

namespace NorneRix.App
{
	/// <summary>
	/// The outcome of a check of the user's input: IsValid, or the Message to show.
	/// </summary>
	public class ValidationResult
	{
		public static readonly ValidationResult Valid = new ValidationResult { IsValid = true };

		public bool IsValid { get; set; }

		public string Message { get; set; }

		public static ValidationResult Invalid(string message)
		{
			return new ValidationResult { IsValid = false, Message = message };
		}
	}

	/// <summary>
	/// Checks of the single fields of the sign-up and profile forms.
	/// </summary>
	public static class Validator
	{
		public const int MaxNameLength = 50;

		static readonly Regex EmailPattern = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");

		public static ValidationResult ValidateFirstName(string firstName)
		{
			return ValidateName(firstName, "first name");
		}

		public static ValidationResult ValidateLastName(string lastName)
		{
			return ValidateName(lastName, "last name");
		}

		static ValidationResult ValidateName(string name, string what)
		{
			if (string.IsNullOrWhiteSpace(name))
				return ValidationResult.Invalid("Please enter your " + what + ".");
			if (name.Trim().Length > MaxNameLength)
				return ValidationResult.Invalid(string.Format("Your {0} can have at most {1} characters.", what, MaxNameLength));
			return ValidationResult.Valid;
		}

		public static ValidationResult ValidateEmail(string email)
		{
			if (string.IsNullOrWhiteSpace(email) || !EmailPattern.IsMatch(email.Trim()))
				return ValidationResult.Invalid("Please enter a valid email address.");
			return ValidationResult.Valid;
		}

		public static ValidationResult ValidateCode(string code)
		{
			if (string.IsNullOrWhiteSpace(code))
				return ValidationResult.Invalid("Please enter the code from your email.");
			return ValidationResult.Valid;
		}
	}

	/// <summary>
	/// Checks of a customer's e-mail and password as the sign-up and change-password forms give them.
	/// </summary>
	public static class CustomerValidator
	{
		public const int MinPasswordLength = 6;

		/// <summary>
		/// The password travels in PasswordHash. A customer may sign up without one, which then needs
		/// an empty confirmation too.
		/// </summary>
		public static ValidationResult ValidateEmailAndPassword(Customer customer, string confirmPassword)
		{
			var result = Validator.ValidateEmail(customer.EMail);
			if (!result.IsValid)
				return result;
			if (string.IsNullOrEmpty(customer.PasswordHash) && string.IsNullOrEmpty(confirmPassword))
				return ValidationResult.Valid;
			return ValidateNewPassword(customer.PasswordHash, confirmPassword);
		}

		/// <summary>
		/// The current password travels in PasswordHash; the new one must differ from it.
		/// </summary>
		public static ValidationResult ValidateChangePassword(Customer customer, string newPassword, string confirmPassword)
		{
			if (string.IsNullOrEmpty(customer.PasswordHash))
				return ValidationResult.Invalid("Please enter your current password.");
			if (newPassword == customer.PasswordHash)
				return ValidationResult.Invalid("The new password must differ from the current one.");
			return ValidateNewPassword(newPassword, confirmPassword);
		}

		static ValidationResult ValidateNewPassword(string password, string confirmPassword)
		{
			if (string.IsNullOrEmpty(password) || password.Length < MinPasswordLength)
				return ValidationResult.Invalid(string.Format("The password needs at least {0} characters.", MinPasswordLength));
			if (password != confirmPassword)
				return ValidationResult.Invalid("The passwords do not match.");
			return ValidationResult.Valid;
		}
	}
}
