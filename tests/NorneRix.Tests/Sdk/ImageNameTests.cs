using NORDEMEX.SDK.Mobile.Shared.Helpers;
using Xunit;

namespace NorneRix.Tests.Sdk
{
	/// <summary>
	/// The app's images by name: on Android a drawable's name, the folder lower-cased before the
	/// file name, without extension.
	/// </summary>
	[Collection ("Android host")]
	public class ImageNameTests
	{
		[Theory]
		[InlineData ("Icons", "Record", "icons_Record")]
		[InlineData ("", "Record", "Record")]
		public void NamesTheDrawableOfAnImage (string path, string file, string drawable)
		{
			Assert.Equal (drawable, ResourceHelper.GetImageName (path, file));
		}
	}
}
