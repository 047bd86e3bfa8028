/*
 * Returns the native screen size measured in dp.
 */
using Xamarin.Forms;

namespace NorneRix.Framework
{
	public interface IScreenSizeDp
	{
		Size GetNativeScreenSizeInDp();
	}
}
