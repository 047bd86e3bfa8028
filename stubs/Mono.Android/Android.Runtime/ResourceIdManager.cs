// Stands in for Mono.Android's Android.Runtime.ResourceIdManager: brings the resource ids of the app's
// libraries in line with the app's. Here each library's resource class already holds the app's
// values, so there is nothing to update.
namespace Android.Runtime
{
	public static class ResourceIdManager
	{
		public static void UpdateIdValues ()
		{
		}
	}
}
