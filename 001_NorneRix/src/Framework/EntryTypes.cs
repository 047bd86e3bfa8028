namespace NorneRix.Framework
{
	/// <summary>
	/// How the window reacts to the soft keyboard (FormsEntry.KeyboardInputMode).
	/// </summary>
	public enum SoftInputMode
	{
		AdjustNothing,
		AdjustResize,
		AdjustPan
	}

	/// <summary>
	/// The return key of the keyboard (FormsEntry.ReturnKeyType).
	/// </summary>
	public enum KeyboardType
	{
		Next,
		Done
	}

	/// <summary>
	/// The field a custom IME action belongs to (FormsEntry.CustomImeAction).
	/// </summary>
	public enum ImeAction
	{
		Next,
		Done,
		Email,
		Password
	}
}
