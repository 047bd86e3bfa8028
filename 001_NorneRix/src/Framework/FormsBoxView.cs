/*
 * Adds bindable BorderColor and BorderWidth to a BoxView. It only stores them and draws nothing
 * itself. The defaults are Color.Default and a width of 0.
 */
using Xamarin.Forms;

namespace NorneRix.Framework
{
	/// <summary>
	/// A box with a border of BorderWidth along its four edges.
	/// </summary>
	public class FormsBoxView : BoxView
	{
		public static readonly BindableProperty BorderColorProperty =
			BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(FormsBoxView), Color.Default);

		public static readonly BindableProperty BorderWidthProperty =
			BindableProperty.Create(nameof(BorderWidth), typeof(double), typeof(FormsBoxView), 0d);

		public Color BorderColor
		{
			get { return (Color)GetValue(BorderColorProperty); }
			set { SetValue(BorderColorProperty, value); }
		}

		public double BorderWidth
		{
			get { return (double)GetValue(BorderWidthProperty); }
			set { SetValue(BorderWidthProperty, value); }
		}
	}
}
