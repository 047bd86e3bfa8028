// Stands in for Mono.Android's Android.App.Result: an activity's result code, with Android's values.
namespace Android.App
{
	public enum Result
	{
		Canceled = 0,
		Ok = -1,
	}
}
