using System.Threading.Tasks;
using System.Windows.Input;

namespace NorneRix.App
{
	/// <summary>
	/// Takes or picks a picture or a video with the phone's own pickers. Each method returns once the
	/// picker is open; the file picked comes back through the matching command.
	/// </summary>
	public interface MediaPicker
	{
		string File { get; set; }

		string Directory { get; set; }

		ICommand PictureTakenCommand { get; set; }

		ICommand PictureSelectedCommand { get; set; }

		ICommand VideoSelectedCommand { get; set; }

		/// <summary>
		/// The longest video, in seconds, that SelectVideo accepts.
		/// </summary>
		int VideoLength { get; set; }

		Task TakePicture();

		Task SelectPicture();

		Task SelectVideo();
	}
}
