// Stands in for XLabs.Platform.Device.IDisplay: the screen size in pixels.
namespace XLabs.Platform.Device
{
	public interface IDisplay
	{
		int Height { get; }
		int Width { get; }
	}
}
