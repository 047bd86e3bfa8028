/*
 * Builds a color from three random channel values, each 0 to 254.
 */
using System;
using Xamarin.Forms;

namespace NorneRix.Framework
{
	public static class ColorHelper
	{
		public static Color GetRandomColor()
		{
			var r = new Random();
			return Color.FromRgb (r.Next (255), r.Next (255), r.Next (255));
		}
	}
}
