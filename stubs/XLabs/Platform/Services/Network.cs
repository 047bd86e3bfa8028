// Stands in for XLabs' Android network service: the phone's network is the host's. Any interface that is up
// counts, loopback included, since the app's backend may run on this host.
using System.Linq;
using System.Net.NetworkInformation;

namespace XLabs.Platform.Services
{
	public class Network : INetwork
	{
		public NetworkStatus InternetConnectionStatus()
		{
			var up = NetworkInterface.GetAllNetworkInterfaces().Any(n => n.OperationalStatus == OperationalStatus.Up
				|| n.NetworkInterfaceType == NetworkInterfaceType.Loopback);
			return up ? NetworkStatus.ReachableViaWiFiNetwork : NetworkStatus.NotReachable;
		}
	}
}
