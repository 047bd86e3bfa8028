// Stands in for Mono.Android's Java.Util.Date (java.util.Date): an instant, in milliseconds since
// the Unix epoch.
using Android.Runtime;

namespace Java.Util
{
	[Register ("java/util/Date", DoNotGenerateAcw = true)]
	public class Date : Java.Lang.Object
	{
		readonly long milliseconds;

		public Date (long milliseconds)
		{
			this.milliseconds = milliseconds;
		}

		public long Time {
			get { return milliseconds; }
		}
	}
}
