using System;

namespace NorneRix.DataObjects
{
	/// <summary>
	/// A customer's device registered for push notifications with its push token.
	/// </summary>
	public class Device : IdentityDataObject
	{
		public string CustomerId { get; set; }
		public string Token { get; set; }

		public override string ToString()
		{
			return String.Format("{0}, CustomerId : {1}, Token : {2}", base.ToString(), CustomerId ?? "", Token ?? "");
		}
	}

	public class DeviceAndroid : Device
	{
	}

	public class DeviceiOS : Device
	{
	}
}
