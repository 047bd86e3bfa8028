/*
 * Declares an empty content page with no members of its own.
 */
using Xamarin.Forms;
using NorneRix.Communication;
using NorneRix.Framework;

namespace NorneRix.App
{
	public class PerformBetCarouselPage : ContentPage {
	}
}
