/*
 * Results returned by alert dialogs: whether a custom alert closed through a link, and its URL, or
 * whether text input succeeded, and its text.
 */
namespace NorneRix.Framework
{
	public class CustomAlertViewResult
	{
		public CustomAlertViewResult ()
		{
		}

		public bool DismissedByLink
		{
			get; set;
		}

		public string LinkUrl
		{
			get; set;
		}
	}

	public class TextInputResult
	{
		public TextInputResult ()
		{
		}

		public bool Success 
		{
			get; set;
		}

		public string Text
		{
			get; set;
		}
	}
}
