// Stands in for Mono.Android's Android.OS.IParcelable (android.os.Parcelable): an object that can
// travel in an intent's or bundle's extras.
using Android.Runtime;

namespace Android.OS
{
	[Register ("android/os/Parcelable", "", "Android.OS.IParcelableInvoker")]
	public interface IParcelable : IJavaObject
	{
	}
}
