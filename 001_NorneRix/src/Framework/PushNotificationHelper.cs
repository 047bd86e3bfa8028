/*
 * Keeps one shared instance holding a customer id and a device push token, and sends them to the
 * server as a device record. Setting either value starts a background registration attempt that
 * proceeds only when both are non-blank, so they can be set in either order, and each later change
 * sends the pair again. Android and iOS each build their own record type, other platforms send
 * nothing, and a failed response is logged as a warning instead of thrown.
 */
namespace NorneRix.Framework
{
	using System.Threading.Tasks;
	using DataObjects;
	using Device = global::Xamarin.Forms.Device;
	using TargetPlatform = global::Xamarin.Forms.TargetPlatform;
	using Proxies;

	public class PushNotificationHelper
	{
    	/// <summary>
    	/// Created eagerly through the private constructor, so Instance returns this same object.
    	/// </summary>
    	private static PushNotificationHelper _instance = new PushNotificationHelper();

		private string _customerID;
	
		private string _token;

		private PushNotificationHelper()
		{
		}

		public static PushNotificationHelper Instance
		{
			get
			{
    			return _instance;
			}
		}

		public string CustomerID 
		{
			get
			{
    			return _customerID;
			}
			set
			{
	    		_customerID = value;

				this.TryRegisterForPush();
			}
		}
		
		public string Token {
			get
			{
    			return _token;
			}
			set
			{
    			_token = value;

    			this.TryRegisterForPush();
			}
		}

		private Task TryRegisterForPush()
		{
    		return Task.Run(async () => {

				if (!string.IsNullOrWhiteSpace(CustomerID) && !string.IsNullOrWhiteSpace(Token))
				{
    				if (Device.OS == TargetPlatform.Android)
    				{
        				var deviceRecord = new DeviceAndroid {
            				CustomerId = CustomerID,
            				Token = Token
        				};

        				var response = await DeviceProxy.SetAsync(deviceRecord);

        				if (!response.IsSuccessStatusCode)
        				{
            				EventLogHelper.ProxyFailedWarning("DeviceProxy.SetAsync", response, deviceRecord.ToString());
        				}
    				}
    				else if (Device.OS == TargetPlatform.iOS)
    				{
        				var deviceRecord = new DeviceiOS {
            				CustomerId = CustomerID,
            				Token = Token
        				};

        				var response = await DeviceProxy.SetAsync(deviceRecord);

						if (!response.IsSuccessStatusCode)
						{
							EventLogHelper.ProxyFailedWarning("DeviceProxy.SetAsync", response, deviceRecord.ToString());
						}
					}
				}
			});
		}
	}
}
