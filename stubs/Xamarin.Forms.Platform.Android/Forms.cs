// Stands in for Xamarin.Forms.Forms of the Android platform assembly: the app's Android Context.
namespace Xamarin.Forms
{
	public static class Forms
	{
		public static Android.Content.Context Context { get; set; }
	}
}
