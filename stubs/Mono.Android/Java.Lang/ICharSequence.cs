// Stands in for Mono.Android's Java.Lang.ICharSequence (java.lang.CharSequence), named in binding signatures.
using Android.Runtime;

namespace Java.Lang
{
	[Register ("java/lang/CharSequence", "", "Java.Lang.ICharSequenceInvoker")]
	public interface ICharSequence : IJavaObject
	{
	}
}
