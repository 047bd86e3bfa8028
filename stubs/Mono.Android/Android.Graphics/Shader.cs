// Stands in for Mono.Android's Android.Graphics.Shader (android.graphics.Shader): its tile modes.
using Android.Runtime;

namespace Android.Graphics
{
	[Register ("android/graphics/Shader", DoNotGenerateAcw = true)]
	public class Shader : Java.Lang.Object
	{
		public enum TileMode
		{
			Clamp,
			Repeat,
			Mirror,
		}
	}
}
