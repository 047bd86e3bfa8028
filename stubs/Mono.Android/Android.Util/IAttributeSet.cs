// Stands in for Mono.Android's Android.Util.IAttributeSet (android.util.AttributeSet), named in binding signatures.
using Android.Runtime;

namespace Android.Util
{
	[Register ("android/util/AttributeSet", "", "Android.Util.IAttributeSetInvoker")]
	public interface IAttributeSet : IJavaObject
	{
	}
}
