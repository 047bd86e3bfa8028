/*
 * Routes the picker callbacks by platform: iOS receives a MediaFile, Android a path string, and
 * Windows Phone does nothing; a payload of any other type reaches the handler as null.
 */
using Xamarin.Forms;
using NorneRix.Framework;

namespace NorneRix.App
{
	public partial class EditProfilePage
	{   
		private void OnPictureTakenCommand(object pic)
		{
			Device.OnPlatform (
                iOS: ()=> PictureTaken(pic as Xamarin.Media.MediaFile),
                Android: () => PictureTakenString(pic as string),
                WinPhone: null
			);
			
		}

        private void OnPictureSelectedCommand(object pic)
		{
			Device.OnPlatform (
				iOS: ()=> PictureSelected(pic as Xamarin.Media.MediaFile),
				Android: () => PictureSelectedString(pic as string),
				WinPhone: null
			);	
		}
	}	
}
