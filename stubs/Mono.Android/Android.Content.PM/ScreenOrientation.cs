// Stands in for Mono.Android's Android.Content.PM.ScreenOrientation (an activity's
// android:screenOrientation), with Android's values.
namespace Android.Content.PM
{
	public enum ScreenOrientation
	{
		Unspecified = -1,
		Landscape = 0,
		Portrait = 1,
	}
}
