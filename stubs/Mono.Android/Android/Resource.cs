// Stands in for Mono.Android's Android.Resource (android.R): the system's resource ids the app names,
// with Android's values.
namespace Android
{
	public sealed class Resource
	{
		public sealed class Attribute
		{
			public const int StateFocused = 16842908;
			public const int StateEnabled = 16842910;
			public const int StatePressed = 16842919;
		}
	}
}
