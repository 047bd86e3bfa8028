using Xamarin.Forms;

namespace NorneRix.Framework
{
	/// <summary>
	/// A one-line text field with a clear button (shown while it has text and no focus), a
	/// mandatory mark after its placeholder and an optional password mode.
	/// </summary>
	public class FormsCustomEntry : View
	{
		public static readonly BindableProperty TextProperty =
			BindableProperty.Create(nameof(Text), typeof(string), typeof(FormsCustomEntry), null, BindingMode.TwoWay);

		public string Text
		{
			get { return (string)GetValue(TextProperty); }
			set { SetValue(TextProperty, value); }
		}

		public string Placeholder { get; set; }

		public Color PlaceholderColor { get; set; } = Color.Default;

		public Color TextColor { get; set; } = Color.Default;

		public Font Font { get; set; } = Font.Default;

		public bool IsPassword { get; set; }

		public bool IsMandatory { get; set; }

		/// <summary>
		/// The space on each side of the text.
		/// </summary>
		public double TextMargin { get; set; }

		public string ClearButtonIconSource { get; set; }

		public Size ClearButtonIconSize { get; set; }

		public double ClearButtonIconMargin { get; set; }
	}
}
