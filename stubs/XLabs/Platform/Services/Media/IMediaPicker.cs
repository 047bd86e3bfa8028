// Stands in for XLabs.Platform.Services.Media.IMediaPicker: picks a photo from the phone.
using System.Threading.Tasks;

namespace XLabs.Platform.Services.Media
{
	public interface IMediaPicker
	{
		Task<MediaFile> SelectPhotoAsync(CameraMediaStorageOptions options);
	}
}
