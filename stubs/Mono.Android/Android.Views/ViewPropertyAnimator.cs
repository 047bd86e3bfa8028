// Stands in for Mono.Android's Android.Views.ViewPropertyAnimator (android.view.ViewPropertyAnimator):
// animates a view's properties. Nothing animates here: a change lands on the view at once.
using System;
using Android.Animation;
using Android.Runtime;

namespace Android.Views
{
	[Register ("android/view/ViewPropertyAnimator", DoNotGenerateAcw = true)]
	public class ViewPropertyAnimator : Java.Lang.Object
	{
		readonly View view;

		internal ViewPropertyAnimator (View view)
		{
			this.view = view;
		}

		public long Duration { get; private set; }

		public ViewPropertyAnimator Alpha (float value)
		{
			view.Alpha = value;
			return this;
		}

		public ViewPropertyAnimator SetDuration (long duration)
		{
			Duration = duration;
			return this;
		}

		public ViewPropertyAnimator SetInterpolator (ITimeInterpolator interpolator)
		{
			return this;
		}

		public ViewPropertyAnimator SetListener (Animator.IAnimatorListener listener)
		{
			return this;
		}
	}
}
