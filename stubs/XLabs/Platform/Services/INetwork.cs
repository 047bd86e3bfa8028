// Stands in for XLabs.Platform.Services.INetwork: the phone's connection state.
namespace XLabs.Platform.Services
{
	public interface INetwork
	{
		NetworkStatus InternetConnectionStatus();
	}
}
