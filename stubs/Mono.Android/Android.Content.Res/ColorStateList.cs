// Stands in for Mono.Android's Android.Content.Res.ColorStateList (android.content.res.ColorStateList):
// colours by view state, the first row whose states (a negative id: that state off) all hold.
using System.Linq;
using Android.Runtime;

namespace Android.Content.Res
{
	[Register ("android/content/res/ColorStateList", DoNotGenerateAcw = true)]
	public class ColorStateList : Java.Lang.Object
	{
		readonly int[][] states;
		readonly int[] colors;

		public ColorStateList (int[][] states, int[] colors)
		{
			this.states = states;
			this.colors = colors;
		}

		public int DefaultColor {
			get { return colors.Length == 0 ? 0 : colors [colors.Length - 1]; }
		}

		public int GetColorForState (int[] stateSet, int defaultColor)
		{
			for (int i = 0; i < states.Length && i < colors.Length; i++)
				if (states [i].All (s => s < 0 ? !stateSet.Contains (-s) : stateSet.Contains (s)))
					return colors [i];
			return defaultColor;
		}
	}
}
