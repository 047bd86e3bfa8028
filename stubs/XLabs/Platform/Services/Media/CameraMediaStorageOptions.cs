// Stands in for XLabs.Platform.Services.Media.CameraMediaStorageOptions: where a picked photo is stored.
namespace XLabs.Platform.Services.Media
{
	public class CameraMediaStorageOptions
	{
		public string Directory { get; set; }
		public string Name { get; set; }
	}
}
