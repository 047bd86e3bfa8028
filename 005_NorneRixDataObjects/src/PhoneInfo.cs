namespace NorneRix.DataObjects
{
	/// <summary>
	/// One phone number as entered (Value) and in normalized form.
	/// </summary>
	public class PhoneInfo
	{
		public PhoneLabel Label { get; set; }
		public string Value { get; set; }
		public string NormalizedValue { get; set; }
	}
}
