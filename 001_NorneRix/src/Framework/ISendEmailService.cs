namespace NorneRix.Framework
{
	/// <summary>
	/// Opens a new mail to the recipients in the phone's mail app.
	/// </summary>
	public interface ISendEmailService
	{
		void SendEmail(string[] recipients);
	}
}
