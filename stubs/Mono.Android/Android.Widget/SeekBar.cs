// Stands in for Mono.Android's Android.Widget.AbsSeekBar and SeekBar (android.widget.SeekBar): a
// progress bar whose thumb the user drags; its listener hears each change and the start and end of
// a drag.
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
	[Register ("android/widget/AbsSeekBar", DoNotGenerateAcw = true)]
	public abstract class AbsSeekBar : ProgressBar
	{
		protected AbsSeekBar (Context context) : base (context)
		{
		}

		public Drawable Thumb { get; private set; }

		public void SetThumb (Drawable thumb)
		{
			Thumb = thumb;
		}
	}

	[Register ("android/widget/SeekBar", DoNotGenerateAcw = true)]
	public class SeekBar : AbsSeekBar
	{
		IOnSeekBarChangeListener listener;

		public SeekBar (Context context) : base (context)
		{
		}

		public void SetOnSeekBarChangeListener (IOnSeekBarChangeListener l)
		{
			listener = l;
		}

		internal override void OnProgressChanged (bool fromUser)
		{
			listener?.OnProgressChanged (this, Progress, fromUser);
		}

		// A drag along the bar sets the progress by where the finger is.
		public override bool OnTouchEvent (MotionEvent e)
		{
			if (!(Visibility == ViewStates.Visible))
				return false;
			switch (e.Action) {
			case MotionEventActions.Down:
				listener?.OnStartTrackingTouch (this);
				TrackTouch (e);
				break;
			case MotionEventActions.Move:
				TrackTouch (e);
				break;
			case MotionEventActions.Up:
			case MotionEventActions.Cancel:
				TrackTouch (e);
				listener?.OnStopTrackingTouch (this);
				break;
			}
			return true;
		}

		void TrackTouch (MotionEvent e)
		{
			int available = Width - PaddingLeft - PaddingRight;
			if (available <= 0)
				return;
			float scale = Math.Max (0, Math.Min (1, (e.GetX () - PaddingLeft) / available));
			SetProgress ((int) Math.Round (scale * Max), true);
		}

		[Register ("android/widget/SeekBar$OnSeekBarChangeListener", "", "Android.Widget.SeekBar/IOnSeekBarChangeListenerInvoker")]
		public interface IOnSeekBarChangeListener : IJavaObject
		{
			void OnProgressChanged (SeekBar seekBar, int progress, bool fromUser);
			void OnStartTrackingTouch (SeekBar seekBar);
			void OnStopTrackingTouch (SeekBar seekBar);
		}
	}
}
