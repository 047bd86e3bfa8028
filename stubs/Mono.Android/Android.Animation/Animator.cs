// Stands in for Mono.Android's Android.Animation.Animator, ValueAnimator, ObjectAnimator and
// ITimeInterpolator (android.animation): animations of values over time. Nothing animates here:
// Start lands the animation at once: the value goes to its end (each Update listener hears it;
// an ObjectAnimator sets its target's property), then AnimationEnd is raised.
using System;
using System.Reflection;
using Android.Runtime;

namespace Android.Animation
{
	public interface ITimeInterpolator : IJavaObject
	{
		float GetInterpolation (float input);
	}

	[Register ("android/animation/Animator", DoNotGenerateAcw = true)]
	public abstract class Animator : Java.Lang.Object
	{
		public event EventHandler AnimationEnd;

		public long Duration { get; private set; }

		/// <summary>
		/// A negative duration is stored here, where Android throws IllegalArgumentException; the
		/// value also times nothing, since Start lands the animation at once.
		/// </summary>
		public virtual Animator SetDuration (long duration)
		{
			Duration = duration;
			return this;
		}

		/// <summary>
		/// The interpolator is ignored here; on Android it maps the elapsed fraction of the
		/// duration to the fraction of the value change.
		/// </summary>
		public void SetInterpolator (ITimeInterpolator value)
		{
		}

		public virtual void Start ()
		{
			End ();
			AnimationEnd?.Invoke (this, EventArgs.Empty);
		}

		protected abstract void End ();

		[Register ("android/animation/Animator$AnimatorListener", "", "Android.Animation.Animator/IAnimatorListenerInvoker")]
		public interface IAnimatorListener : IJavaObject
		{
			void OnAnimationEnd (Animator animation);
		}
	}

	[Register ("android/animation/ValueAnimator", DoNotGenerateAcw = true)]
	public class ValueAnimator : Animator
	{
		Java.Lang.Object[] values = new Java.Lang.Object[0];

		public ValueAnimator ()
		{
		}

		public Java.Lang.Object AnimatedValue { get; private set; }

		public event EventHandler<AnimatorUpdateEventArgs> Update;

		public void SetObjectValues (params Java.Lang.Object[] values)
		{
			this.values = values;
		}

		public new ValueAnimator SetDuration (long duration)
		{
			base.SetDuration (duration);
			return this;
		}

		protected override void End ()
		{
			if (values.Length == 0)
				return;
			AnimatedValue = values [values.Length - 1];
			Update?.Invoke (this, new AnimatorUpdateEventArgs (this));
		}

		public class AnimatorUpdateEventArgs : EventArgs
		{
			public AnimatorUpdateEventArgs (ValueAnimator animation)
			{
				Animation = animation;
			}

			public ValueAnimator Animation { get; private set; }
		}
	}

	[Register ("android/animation/ObjectAnimator", DoNotGenerateAcw = true)]
	public sealed class ObjectAnimator : ValueAnimator
	{
		object target;
		string propertyName;

		// Animates the target's float property of that name (Java's "alpha" is the peer's Alpha).
		public static ObjectAnimator OfFloat (Java.Lang.Object target, string propertyName, params float[] values)
		{
			var animator = new ObjectAnimator { target = target, propertyName = propertyName };
			var objects = new Java.Lang.Object[values.Length];
			for (int i = 0; i < values.Length; i++)
				objects [i] = values [i];
			animator.SetObjectValues (objects);
			return animator;
		}

		public new ObjectAnimator SetDuration (long duration)
		{
			base.SetDuration (duration);
			return this;
		}

		protected override void End ()
		{
			base.End ();
			var property = target?.GetType ().GetProperty (propertyName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
			if (property != null && AnimatedValue is Java.Lang.Float value)
				property.SetValue (target, value.FloatValue ());
		}
	}
}
