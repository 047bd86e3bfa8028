// Stands in for Xamarin.Forms' Android platform class Xamarin.Forms.Forms: the Android context that
// Forms runs in (set when Forms is initialised with the activity).
using Android.Content;

namespace Xamarin.Forms
{
	public static partial class Forms
	{
		public static Context Context { get; internal set; }
	}
}
