// Stands in for XLabs.Platform.Services.NetworkStatus.
namespace XLabs.Platform.Services
{
	public enum NetworkStatus
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaWiFiNetwork
	}
}
