using System;

namespace NorneRix.DataObjects
{
	/// <summary>
	/// One installation of the app on a device. The client picks the Id when it creates the
	/// object, so it can keep the id before the server has stored it.
	/// </summary>
	public class Installation : IdentityDataObject
	{
		public string DeviceId { get; set; }
		public DeviceOperatingSystem OperatingSystem { get; set; }

		public Installation()
		{
			Id = Guid.NewGuid().ToString();
		}
	}
}
