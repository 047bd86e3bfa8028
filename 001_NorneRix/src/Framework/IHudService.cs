namespace NorneRix.Framework
{
	/// <summary>
	/// The progress overlay (HUD) shown over the current page.
	/// </summary>
	public interface IHudService
	{
		void ShowHud(string ProgressText = "Loading...");

		void HideHud();

		void SetProgress(double Progress, string ProgressText = "");
	}
}
