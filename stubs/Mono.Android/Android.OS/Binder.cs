// Stands in for Mono.Android's Android.OS.IBinder and Binder: a token for a system object (here, the
// app's window).
using Android.Runtime;

namespace Android.OS
{
	public interface IBinder : IJavaObject
	{
	}

	[Register ("android/os/Binder", DoNotGenerateAcw = true)]
	public class Binder : Java.Lang.Object, IBinder
	{
		internal static readonly Binder AppWindow = new Binder ();
	}
}
