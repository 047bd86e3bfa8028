// Stands in for Mono.Android's Android.OS.Environment (android.os.Environment): the phone's shared
// external storage, a folder of the host's temporary directory here.
using Android.Runtime;

namespace Android.OS
{
	[Register ("android/os/Environment", DoNotGenerateAcw = true)]
	public class Environment : Java.Lang.Object
	{
		public static Java.IO.File ExternalStorageDirectory {
			get {
				var path = System.IO.Path.Combine (System.IO.Path.GetTempPath (), "android-external-storage");
				System.IO.Directory.CreateDirectory (path);
				return new Java.IO.File (path);
			}
		}
	}
}
