using Xamarin.Forms;

namespace NorneRix.Framework
{
	/// <summary>
	/// An editor with its own font and padding. With ShouldUpdatePrefferedHeight the renderer sets
	/// PrefferedHeight to the height its wrapped text needs.
	/// </summary>
	public class FormsEditor : Editor
	{
		public const string FontPropertyName = "Font";
		public const string PlaceholderPropertyName = "Placeholder";
		public const string TextColorPropertyName = "TextColor";
		public const string PlaceholderColorPropertyName = "PlaceholderColor";

		public static readonly BindableProperty FontProperty =
			BindableProperty.Create(FontPropertyName, typeof(Font), typeof(FormsEditor), Font.Default);

		public static readonly BindableProperty PrefferedHeightProperty =
			BindableProperty.Create(nameof(PrefferedHeight), typeof(double), typeof(FormsEditor), -1d);

		public Font Font
		{
			get { return (Font)GetValue(FontProperty); }
			set { SetValue(FontProperty, value); }
		}

		public double PrefferedHeight
		{
			get { return (double)GetValue(PrefferedHeightProperty); }
			set { SetValue(PrefferedHeightProperty, value); }
		}

		public bool ShouldUpdatePrefferedHeight { get; set; }

		public Thickness Padding { get; set; }
	}
}
