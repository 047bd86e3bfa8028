/*
 * Lets the user pick a photo through the platform media picker obtained from the Xamarin.Forms
 * DependencyService. It reads the chosen file's stream into a byte array and returns the bytes
 * with the file path. It returns null when no picker is registered, the user cancels, reading
 * throws, or the stream ends early.
 */
using System.Threading.Tasks;
using XLabs.Platform.Services.Media;
using Xamarin.Forms;
using System;

namespace NorneRix.Framework
{    
    public class PhotoData
    {
        public PhotoData() {
        }

        public byte[] Data { get; set; }

        public string Path { get; set; }
    }
        
    public static class ImagePickerHelper
    {
        public static async Task<PhotoData> SelectPhoto()
        {
            var mediaPicker = DependencyService.Get<IMediaPicker>();
            if (mediaPicker == null)
                return null;

            MediaFile file;
            try
            {
                file = await mediaPicker.SelectPhotoAsync(new CameraMediaStorageOptions());
            }
            catch (OperationCanceledException)
            {
                // A cancelled pick is not treated as an error. The caller gets null, the same as
                // when no picker is registered.
                return null;
            }

            var bytes = new byte[file.Source.Length];
            try
            {
                // ReadAsync is called until the whole buffer is filled. The cast to int
                // means an image over about 2 GB cannot be read.
                int total = 0, read;
                while (total < bytes.Length && (read = await file.Source.ReadAsync(bytes, total, (int)file.Source.Length - total)) > 0)
                    total += read;
                if (total < bytes.Length)
                    return null;
            }
            catch (Exception)
            {                
                return null;
            }

            return new PhotoData
            {
                Data = bytes,
                Path = file.Path
            };
        }
    }
}
