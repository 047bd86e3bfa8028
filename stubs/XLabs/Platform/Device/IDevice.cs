// Stands in for XLabs.Platform.Device.IDevice: the phone and its parts.
using XLabs.Platform.Services;

namespace XLabs.Platform.Device
{
	public interface IDevice
	{
		IDisplay Display { get; }
		INetwork Network { get; }
		string Name { get; }
		string Manufacturer { get; }
		string FirmwareVersion { get; }
		string HardwareVersion { get; }
	}
}
