namespace NorneRix.Framework
{
	/// <summary>
	/// An animated view on a NewsfeedAnimatedSurface, which pauses and resumes its animations and
	/// finds it by its view.
	/// </summary>
	public interface IAnimatedView
	{
		void SetPlayState(bool playState);

		object ViewAsObject { get; }
	}
}
