// Stands in for Mono.Android's Android.Content.Intent (android.content.Intent).
using Android.Runtime;

namespace Android.Content
{
	[Register ("android/content/Intent", DoNotGenerateAcw = true)]
	public class Intent : Java.Lang.Object
	{
		public const string ActionScreenOff = "android.intent.action.SCREEN_OFF";

		public Intent ()
		{
		}

		public Intent (string action)
		{
			Action = action;
		}

		public virtual string Action { get; set; }
	}
}
