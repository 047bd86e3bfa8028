using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace NorneRix.Framework
{
	/// <summary>
	/// What the renderers share: a Forms font on a text view, and the app's drawables by image name.
	/// </summary>
	public static class RendererHelper
	{
		/// <summary>
		/// The font's size (sp) and typeface: the custom font of its family when the app has one,
		/// else the system font.
		/// </summary>
		public static void SetTextViewFont(this TextView textView, Font font)
		{
			textView.SetTextSize(ComplexUnitType.Sp, font.ToScaledPixel());
			var custom = FontHelper.Instance.GetTypeface(font.FontFamily);
			if (custom != null)
			{
				textView.Typeface = custom;
				textView.PaintFlags = FontHelper.Instance.GetFlagsForCustomFont(textView.PaintFlags);
			}
			else
			{
				textView.Typeface = font.ToTypeface();
			}
		}

		/// <summary>
		/// The drawable of the image name (see ResourceManager); false when the app has none.
		/// </summary>
		public static bool TryGetDrawable(Context context, string name, out Drawable drawable)
		{
			drawable = name == null ? null : ResourceManager.GetDrawable(context.Resources, name);
			return drawable != null;
		}
	}
}
