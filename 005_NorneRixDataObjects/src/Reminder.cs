namespace NorneRix.DataObjects
{
	/// <summary>
	/// A reminder sent to the other members of a bet.
	/// </summary>
	public class Reminder : IdentityDataObject
	{
		public ReminderType Type { get; set; }
		public ReminderPitch Pitch { get; set; }
	}
}
