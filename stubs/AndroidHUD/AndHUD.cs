// Stands in for AndroidHUD.AndHUD and MaskType: a progress overlay (a dialog over the activity with a
// status text and, for a progress of 0..100, a bar; -1 spins). Show shows it, or updates the one
// showing; Dismiss closes it. Nothing draws: the dialog keeps its status, progress and mask.
using System;
using Android.App;
using Android.Content;
using Android.Widget;

namespace AndroidHUD
{
	public class AndHUD
	{
		static readonly AndHUD shared = new AndHUD ();

		public static AndHUD Shared {
			get { return shared; }
		}

		// The overlay showing, null when none.
		public Dialog CurrentDialog { get; private set; }

		public string Status { get; private set; }
		public int Progress { get; private set; } = -1;
		public MaskType MaskType { get; private set; }

		public void Show (Context context, string status = null, int progress = -1, MaskType maskType = MaskType.Black, TimeSpan? timeout = null, Action clickCallback = null, bool centered = true, Action cancelCallback = null)
		{
			Status = status;
			Progress = progress;
			MaskType = maskType;
			if (CurrentDialog == null) {
				CurrentDialog = new Dialog (context);
				CurrentDialog.SetCancelable (cancelCallback != null);
				CurrentDialog.SetContentView (new TextView (context) { Text = status ?? string.Empty });
				CurrentDialog.Show ();
			} else {
				var text = CurrentDialog.Window.DecorView as TextView;
				if (text != null)
					text.Text = status ?? string.Empty;
			}
		}

		public void Dismiss (Context context = null)
		{
			CurrentDialog?.Dismiss ();
			CurrentDialog = null;
			Status = null;
			Progress = -1;
		}
	}

	public enum MaskType
	{
		None = 1,
		Clear,
		Black,
	}
}
