// Stands in for Mono.Android's Android.Animation.LayoutTransition (android.animation.LayoutTransition):
// animates a view group's changes. Nothing animates here; changes land at once.
using Android.Runtime;

namespace Android.Animation
{
	[Register ("android/animation/LayoutTransition", DoNotGenerateAcw = true)]
	public class LayoutTransition : Java.Lang.Object
	{
		public LayoutTransition ()
		{
		}
	}
}
