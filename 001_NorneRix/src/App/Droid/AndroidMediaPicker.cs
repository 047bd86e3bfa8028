/*
 * Launches Android's camera, photo-picker and video-picker screens through Xamarin.Media, and
 * registers the class as a Xamarin.Forms dependency. Each public method builds its Intent on a
 * thread-pool task and passes it to StartActivityForResult on Forms.Context, which must be an
 * Activity. The picked media is not returned here; it arrives in that activity's OnActivityResult
 * under the method's request code. Set File and Directory before calling TakePicture, and
 * VideoLength before calling SelectVideo, because each call reads them when it runs.
 */
using System;
using System.Windows.Input;

using System.Threading.Tasks;

using Xamarin.Forms;
using XLabs.Forms.Services;
using Xamarin.Media;
using Android.Content;
using Android.Hardware;
using Android.Runtime;
using Android.Widget;
using Java.IO;



using NorneRix.Framework;
using System.Windows.Input;
using XLabs.Ioc;

[assembly: Xamarin.Forms.Dependency(typeof(NorneRix.App.Droid.AndroidMediaPicker))]
namespace NorneRix.App.Droid
{
    public class AndroidMediaPicker : MediaPicker
    {
        public ICommand PictureTakenCommand { get; set; }
        public ICommand PictureSelectedCommand { get; set; }
        public ICommand VideoSelectedCommand { get; set; }
        public static int VideoLengthAndroid { get; set; }
        public int VideoLength { get; set; }
        public string File { get; set; }
        public string Directory { get; set; }
        public AndroidMediaPicker()
        {
            
        }

        private static Action sp;
        public Task TakePicture()
        {
            return Task.Run(() =>
                {
                    var mediaPicker = new Xamarin.Media.MediaPicker(Xamarin.Forms.Forms.Context);

                    // Name and Directory are read from the properties at call time, so changes
                    // made after the call do not affect this capture.
                    Intent intent = mediaPicker.GetTakePhotoUI(new StoreCameraMediaOptions
                    {
                        Name = this.File,
                        Directory = this.Directory
                    });

                    (Forms.Context as Android.App.Activity).StartActivityForResult(intent, 42);
                    

                });

        }

        public Task SelectPicture()
        {
            // Awaiting the returned Task only waits for the picker to be launched, not for a photo
            // to be chosen.
            return Task.Run(() =>
            {
                Xamarin.Media.MediaPicker picker = new Xamarin.Media.MediaPicker(Xamarin.Forms.Forms.Context);
                Intent intent = picker.GetPickPhotoUI();

                (Forms.Context as Android.App.Activity).StartActivityForResult(intent, 43);

            });
        }

        public Task SelectVideo()
        {
            return Task.Run(() =>
            {
                // You have to set this right before the ACTION_GET_CONTENT Intent is fired in the native UI wrappers or the static will still be old.
                AndroidMediaPicker.VideoLengthAndroid = this.VideoLength;
                Xamarin.Media.MediaPicker picker = new Xamarin.Media.MediaPicker(Xamarin.Forms.Forms.Context);
                
                Intent intent = picker.GetPickVideoUI();
                (Forms.Context as Android.App.Activity).StartActivityForResult(intent, 44);

            });
        }
    }
}
