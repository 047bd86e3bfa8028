// Stands in for Mono.Android's Java.Lang.Float, the java.lang.Float box of a float.
using Android.Runtime;

namespace Java.Lang
{
	[Register ("java/lang/Float", DoNotGenerateAcw = true)]
	public sealed class Float : Object
	{
		readonly float value;

		public Float (float value)
		{
			this.value = value;
		}

		public float FloatValue ()
		{
			return value;
		}
	}
}
