// Stands in for Xamarin.ITrackHandle of Xamarin.Insights: a running timing.
namespace Xamarin
{
	public interface ITrackHandle
	{
		void Start();
		void Stop();
	}
}
