/*
 * Hides the status bar; Slide is the only animation offered.
 */
namespace NorneRix.Framework
{
	public interface IStatusBarService
	{
		void HideStatusBar(StatusBarAnimation animation);
	}

	public enum StatusBarAnimation
	{
		Slide
	}
}
