using System;
using Xamarin.Forms;

namespace NorneRix.Framework
{
	/// <summary>
	/// A button drawn by the platform renderer: background images, titles, title colours and title
	/// offsets for its normal and highlighted (pressed) states. While IgnoreTouches is set it takes
	/// no taps.
	/// </summary>
	public class FormsButton : View
	{
		public static readonly BindableProperty TitleNormalProperty =
			BindableProperty.Create(nameof(TitleNormal), typeof(string), typeof(FormsButton), null);

		public static readonly BindableProperty IgnoreTouchesProperty =
			BindableProperty.Create(nameof(IgnoreTouches), typeof(bool), typeof(FormsButton), false);

		public string TitleNormal
		{
			get { return (string)GetValue(TitleNormalProperty); }
			set { SetValue(TitleNormalProperty, value); }
		}

		public bool IgnoreTouches
		{
			get { return (bool)GetValue(IgnoreTouchesProperty); }
			set { SetValue(IgnoreTouchesProperty, value); }
		}

		public string TitleHighlighted { get; set; }

		public Color TitleColorNormal { get; set; } = Color.Default;

		public Color TitleColorHighlighted { get; set; } = Color.Default;

		public Point TitleOffsetNormal { get; set; }

		public Point TitleOffsetHighlighted { get; set; }

		/// <summary>
		/// Image names (the drawable of the lower-cased name).
		/// </summary>
		public string BackgroundImageNormal { get; set; }

		public string BackgroundImageHighlighted { get; set; }

		public Font Font { get; set; } = Font.Default;

		public event EventHandler Clicked;

		/// <summary>
		/// The renderer reports a tap.
		/// </summary>
		public void SendClicked()
		{
			var handler = Clicked;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	}
}
