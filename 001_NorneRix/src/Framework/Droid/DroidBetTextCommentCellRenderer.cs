/*
 * Renders text comment cells from the shared bet comment row: the header gets an extra separator
 * line along its bottom, and the middle area is a padded, vertically centred text view styled with
 * the comment text color and font. SetProperties fills the base fields first and then sets the
 * comment text.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using View = Android.Views.View;
using RelativeLayout = Android.Widget.RelativeLayout;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorneRix.Framework.FormsBetTextCommentCell), typeof(NorneRix.Framework.Droid.DroidBetTextCommentCellRenderer))]
namespace NorneRix.Framework.Droid
{
	public class DroidBetTextCommentCellRenderer : DroidBetCommentCellRenderer
	{
		public DroidBetTextCommentCellRenderer ()
		{
		}

		protected override View GetTopView (Context context, ViewHolder holder)
		{
			// The base returns a RelativeLayout, which AddSeparator needs in order to pin the line
			// to the header's bottom.
			var layout = base.GetTopView (context, holder) as RelativeLayout;
			AddSeparator (layout, context);
			return layout;
		}

		protected override View GetContentView (Context context)
		{
			var textView = new TextView (context);
			textView.SetIncludeFontPadding(false);
			textView.SetPadding ((int)context.ToPixels (8), (int)context.ToPixels (8), (int)context.ToPixels (8), (int)context.ToPixels (8));
			textView.SetTextColor (App.BetCommentCellStyle.CommentTextColor.ToAndroid ());
			textView.SetTextViewFont (App.BetCommentCellStyle.CommentTextFont);
			textView.Gravity = GravityFlags.CenterVertical | GravityFlags.Left;
			return textView;
		}

		protected override void SetProperties (FormsBetCommentCell item, ViewHolder holder)
		{
			base.SetProperties (item, holder);
			TextView textView = holder.Content as TextView;
			// Holder.Content is the TextView built in GetContentView, so the cast holds for rows
			// this renderer created.
			textView.Text = (item as FormsBetTextCommentCell).Text;
		}
	}
}
