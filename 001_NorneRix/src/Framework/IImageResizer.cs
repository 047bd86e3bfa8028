namespace NorneRix.Framework
{
	public interface IImageResizer
	{
		/// <summary>
		/// The image scaled to the given size, in the same format.
		/// </summary>
		byte[] ResizeImage(byte[] imageData, int width, int height);
	}
}
