namespace NorneRix.Framework
{
	/// <summary>
	/// A scroll view down, reporting its offset through OnScroll.
	/// </summary>
	public class FormsVerticalScrollView : FormsScrollView
	{
	}
}
