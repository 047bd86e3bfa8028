// Stands in for Mono.Android's Android.Widget.TextView and Button (android.widget.TextView, Button):
// a view showing text, with its gravity and colour; a button is a clickable text view.
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
	[Register ("android/widget/TextView", DoNotGenerateAcw = true)]
	public class TextView : View
	{
		public TextView (Context context) : base (context)
		{
		}

		public string Text { get; set; } = string.Empty;

		public GravityFlags Gravity { get; set; } = GravityFlags.Top | GravityFlags.Left;

		public Color CurrentTextColor { get; private set; } = Color.Black;

		public void SetTextColor (Color color)
		{
			CurrentTextColor = color;
		}
	}

	[Register ("android/widget/Button", DoNotGenerateAcw = true)]
	public class Button : TextView
	{
		public Button (Context context) : base (context)
		{
			Clickable = true;
			Gravity = GravityFlags.Center;
			Background = new ColorDrawable (Color.Argb (255, 214, 215, 215));
		}
	}
}
