// Stands in for XLabs.Platform.Device.AndroidDevice (XLabs.Platform.Droid): the phone, a plain stand-in.
// Its facts are the stand-in phone's (Android.OS.Build); the screen is a 1080 x 1920 phone screen.
using Android.OS;
using XLabs.Platform.Services;

namespace XLabs.Platform.Device
{
	public class AndroidDevice : IDevice
	{
		static AndroidDevice currentDevice;

		public static IDevice CurrentDevice
		{
			get { return currentDevice ?? (currentDevice = new AndroidDevice()); }
		}

		AndroidDevice()
		{
			Display = new Screen { Width = 1080, Height = 1920 };
			Network = new Network();
			Name = Build.Model;
			Manufacturer = Build.Manufacturer;
			FirmwareVersion = Build.VERSION.Release;
			HardwareVersion = Build.Hardware;
		}

		public IDisplay Display { get; private set; }
		public INetwork Network { get; private set; }
		public string Name { get; private set; }
		public string Manufacturer { get; private set; }
		public string FirmwareVersion { get; private set; }
		public string HardwareVersion { get; private set; }

		class Screen : IDisplay
		{
			public int Height { get; set; }
			public int Width { get; set; }
		}
	}
}
