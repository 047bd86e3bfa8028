// Stands in for Mono.Android's Java.Net.CookieHandler and CookieManager (java.net): the process-wide
// cookie handler that URL connections use, none until one is set.
using Android.Runtime;

namespace Java.Net
{
	[Register ("java/net/CookieHandler", DoNotGenerateAcw = true)]
	public abstract class CookieHandler : Java.Lang.Object
	{
		public static CookieHandler Default { get; set; }
	}

	[Register ("java/net/CookieManager", DoNotGenerateAcw = true)]
	public class CookieManager : CookieHandler
	{
		public CookieManager ()
		{
		}
	}
}
