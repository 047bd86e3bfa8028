using System;
using Xamarin.Forms;

namespace NorneRix.Framework
{
	/// <summary>
	/// A comment on a bet: who wrote it and when, its counters, and its content (a text or a photo,
	/// in the subclasses). The cell's Height is the row's.
	/// </summary>
	public class FormsBetCommentCell : Cell
	{
		public string Author { get; set; }
		public string PreAuthorText { get; set; }
		public string DateString { get; set; }
		public int CommentsCount { get; set; }
		public int LikesCount { get; set; }
		public int RebetsCount { get; set; }
		public bool RebetsIsHidden { get; set; }

		public event EventHandler AuthorClicked;

		public void SendAuthorClicked()
		{
			var handler = AuthorClicked;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	}

	public class FormsBetTextCommentCell : FormsBetCommentCell
	{
		public string Text { get; set; }
	}

	public class FormsBetPhotoCommentCell : FormsBetCommentCell
	{
		public string PhotoUrl { get; set; }
	}
}
