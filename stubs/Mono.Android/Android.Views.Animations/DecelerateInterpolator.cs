// Stands in for Mono.Android's Android.Views.Animations.IInterpolator and DecelerateInterpolator:
// an animation's easing (1 - (1 - t)^2).
using System;
using Android.Animation;
using Android.Runtime;

namespace Android.Views.Animations
{
	public interface IInterpolator : ITimeInterpolator
	{
	}

	[Register ("android/view/animation/DecelerateInterpolator", DoNotGenerateAcw = true)]
	public class DecelerateInterpolator : Java.Lang.Object, IInterpolator
	{
		public float GetInterpolation (float input)
		{
			return 1 - (1 - input) * (1 - input);
		}
	}
}
