/*
 * Renders photo comment cells by reusing the base bet comment row with a DroidImageView as its
 * middle area; SetProperties fills the shared header and footer first, then hands the cell's
 * PhotoUrl to that image view.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using NorneRix.App.Droid;
using View = Android.Views.View;

[assembly: Xamarin.Forms.ExportRenderer(typeof(NorneRix.Framework.FormsBetPhotoCommentCell), typeof(NorneRix.Framework.Droid.DroidBetPhotoCommentCellRenderer))]
namespace NorneRix.Framework.Droid
{
	public class DroidBetPhotoCommentCellRenderer : DroidBetCommentCellRenderer
	{
		public DroidBetPhotoCommentCellRenderer ()
		{
		}

		protected override View GetContentView (Context context)
		{
			return new DroidImageView (MainActivity.Activity);
		}

		protected override void SetProperties (FormsBetCommentCell item, ViewHolder holder)
		{
			base.SetProperties (item, holder);
			DroidImageView contentView = holder.Content as DroidImageView;
			// The casts rely on GetContentView above having put a DroidImageView in
			// Holder.Content.
			contentView.Url = (item as FormsBetPhotoCommentCell).PhotoUrl;
		}
	}
}
