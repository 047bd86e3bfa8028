namespace NorneRix.Framework
{
	/// <summary>
	/// A button shown as an image for its normal and pressed states, faded to
	/// IgnoreTouchesModeOpacity while it ignores touches.
	/// </summary>
	public class FormsImageButton : FormsButton
	{
		public string ImageSourceNormal { get; set; }

		public string ImageSourceHighlighted { get; set; }

		public double IgnoreTouchesModeOpacity { get; set; } = 1;
	}
}
