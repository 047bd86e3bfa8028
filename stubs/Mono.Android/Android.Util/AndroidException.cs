// Stands in for Mono.Android's Android.Util.AndroidException (android.util.AndroidException), the
// base of the framework's checked exceptions.
using Android.Runtime;

namespace Android.Util
{
	[Register ("android/util/AndroidException", DoNotGenerateAcw = true)]
	public class AndroidException : Java.Lang.Exception
	{
		public AndroidException (string name) : base (name)
		{
		}
	}
}
