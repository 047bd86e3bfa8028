namespace NorneRix.Framework
{
	/// <summary>
	/// How a detail page is shown: pushed onto the current navigation stack, or swapped in as the
	/// new detail root.
	/// </summary>
	public enum NavTransitionStyle
	{
		Push,
		Swap
	}
}
