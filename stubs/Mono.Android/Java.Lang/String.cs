// Stands in for Mono.Android's Java.Lang.String (java.lang.String), a string as a Java object, as
// a bundle hands back a string value.
using Android.Runtime;

namespace Java.Lang
{
	[Register ("java/lang/String", DoNotGenerateAcw = true)]
	public sealed class String : Object, ICharSequence
	{
		readonly string value;

		public String (string value)
		{
			this.value = value;
		}

		public override string ToString ()
		{
			return value;
		}
	}
}
