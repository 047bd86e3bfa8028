/*
 * A clickable, centred horizontal layout that shows an image followed by text, both sized to their
 * content. The text copies the parent's pressed state, so the colour list that the Enabled setter
 * applies switches to the highlighted colour while the button is pressed. ImageView and TextView
 * are exposed so callers can set the content, and the image's size and margins can be set through
 * the helper methods.
 */
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System;

namespace NorneRix.Framework.Droid
{
	public class DroidTextImageButton : LinearLayout
	{
		private ImageView imageView;
		private TextView textView;

		public DroidTextImageButton (Context context):base(context)
		{
			Clickable = true;
			Orientation = Android.Widget.Orientation.Horizontal;
			this.SetGravity (GravityFlags.Center);

			imageView = new ImageView (context);
			imageView.LayoutParameters = new LinearLayout.LayoutParams (ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

			textView = new TextView (context);
			// Without this, the text would never see the pressed state that the colour state list
			// depends on.
			textView.DuplicateParentStateEnabled = true;
			textView.SetIncludeFontPadding (false);
			textView.LayoutParameters = new LinearLayout.LayoutParams (ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

			AddView (imageView);
			AddView (textView);
		}

		public ImageView ImageView {
			get {
				return imageView;
			}
		}

		public TextView TextView {
			get {
				return textView;
			}
		}

		public Android.Graphics.Color ButtonTextNormalColor {
			get;
			set;
		}

		public Android.Graphics.Color ButtonTextHighlightedColor {
			get;
			set;
		}

		public Android.Graphics.Color ButtonTextDisabledColor {
			get;
			set;
		}

		/// <summary>
		/// The colours are read only when Enabled is assigned, so the colour properties must be set
		/// first and Enabled assigned again after any change.
		/// </summary>
		public override bool Enabled {
			get {
				return base.Enabled;
			}
			set {
				base.Enabled = value;
				if(value){
					// The first matching state wins, so pressed gives the highlighted colour and
					// any other state gives the normal colour.
					int[][] states = new int[][]{
						new int[] { Android.Resource.Attribute.StatePressed},
						new int[] { -Android.Resource.Attribute.StatePressed},
					};
					int[] colors = new int[]{ButtonTextHighlightedColor, ButtonTextNormalColor};
					Android.Content.Res.ColorStateList stateList = new Android.Content.Res.ColorStateList (states, colors);
					textView.SetTextColor (stateList);
				}else{
					textView.SetTextColor (ButtonTextDisabledColor);
				}
			}
		}

		protected override void Dispose (bool disposing)
		{
			if (disposing) {
				RemoveAllViews ();
			}
			base.Dispose (disposing);
		}

		public void SetImageViewSize (int width, int height)
		{
			// Changes the existing layout params in place instead of assigning new ones.
			imageView.LayoutParameters.Width = width;
			imageView.LayoutParameters.Height = height;
		}

		/// <summary>
		/// The cast relies on the image keeping the LinearLayout params set in the constructor.
		/// </summary>
		public void SetImageViewMargins (int left, int top, int right, int bottom)
		{
			(imageView.LayoutParameters as LinearLayout.LayoutParams).SetMargins (left, top, right, bottom);
		}
	}
}
