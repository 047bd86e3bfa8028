// Stands in for Mono.Android's Android.OS.Build (android.os.Build): the system version of the
// stand-in phone, Android 6.0 (API 23), and what it says of itself (maker, model, board).
using Android.Runtime;

namespace Android.OS
{
	[Register ("android/os/Build", DoNotGenerateAcw = true)]
	public class Build : Java.Lang.Object
	{
		public static string Manufacturer {
			get { return "Generic"; }
		}

		public static string Model {
			get { return "Generic Phone"; }
		}

		public static string Hardware {
			get { return "standin"; }
		}

		[Register ("android/os/Build$VERSION", DoNotGenerateAcw = true)]
		public class VERSION : Java.Lang.Object
		{
			public static string Release {
				get { return "6.0"; }
			}

			public static BuildVersionCodes SdkInt {
				get { return BuildVersionCodes.M; }
			}
		}
	}

	public enum BuildVersionCodes
	{
		JellyBean = 16,
		JellyBeanMr2 = 18,
		Lollipop = 21,
		M = 23,
	}
}
