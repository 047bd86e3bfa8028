// Stands in for Mono.Android's Android.Widget.ProgressBar (android.widget.ProgressBar): a spinner
// (indeterminate) or a bar showing Progress out of Max.
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
	[Register ("android/widget/ProgressBar", DoNotGenerateAcw = true)]
	public class ProgressBar : View
	{
		int progress, max = 100;

		public ProgressBar (Context context) : base (context)
		{
			// Android's default spinner is 48dp square.
			var size = context == null ? 48 : (int) (48 * context.Resources.DisplayMetrics.Density);
			SetMinimumWidth (size);
			SetMinimumHeight (size);
		}

		public bool Indeterminate { get; set; }

		public Drawable ProgressDrawable { get; set; } = new ColorDrawable (Color.Green);

		public int Max {
			get { return max; }
			set {
				max = Math.Max (0, value);
				if (progress > max)
					SetProgress (max, false);
			}
		}

		public int Progress {
			get { return progress; }
			set { SetProgress (value, false); }
		}

		// Keeps the progress within 0..Max; a change is reported to OnProgressChanged.
		internal void SetProgress (int value, bool fromUser)
		{
			value = Math.Max (0, Math.Min (max, value));
			if (value == progress)
				return;
			progress = value;
			OnProgressChanged (fromUser);
		}

		internal virtual void OnProgressChanged (bool fromUser)
		{
		}
	}
}
