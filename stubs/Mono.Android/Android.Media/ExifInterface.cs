// Stands in for Mono.Android's Android.Media.ExifInterface, Orientation, RingtoneManager and
// RingtoneType (android.media): a JPEG's EXIF tags (the orientation is read from the file's APP1
// segment) and the phone's default sounds.
using System;
using System.IO;
using Android.Runtime;

namespace Android.Media
{
	[Register ("android/media/ExifInterface", DoNotGenerateAcw = true)]
	public class ExifInterface : Java.Lang.Object
	{
		public const string TagOrientation = "Orientation";

		readonly int orientation = -1;

		public ExifInterface (string filename)
		{
			var data = File.ReadAllBytes (filename);
			// JPEG segments: FFD8, then FFxx length; EXIF is APP1 (FFE1) "Exif\0\0" + TIFF header.
			for (int i = 2; i + 4 < data.Length && data [i] == 0xff;) {
				int length = data [i + 2] << 8 | data [i + 3];
				if (data [i + 1] == 0xe1 && i + 10 < data.Length && data [i + 4] == 'E' && data [i + 5] == 'x') {
					orientation = ReadOrientation (data, i + 10);
					break;
				}
				i += 2 + length;
			}
		}

		static int ReadOrientation (byte[] data, int tiff)
		{
			bool little = data [tiff] == 'I';
			Func<int, int> u16 = at => little ? data [at] | data [at + 1] << 8 : data [at] << 8 | data [at + 1];
			Func<int, int> u32 = at => little ? u16 (at) | u16 (at + 2) << 16 : u16 (at) << 16 | u16 (at + 2);
			int ifd = tiff + u32 (tiff + 4);
			for (int n = 0, count = u16 (ifd); n < count; n++) {
				int entry = ifd + 2 + n * 12;
				if (entry + 12 > data.Length)
					break;
				if (u16 (entry) == 0x0112)
					return u16 (entry + 8);
			}
			return -1;
		}

		public int GetAttributeInt (string tag, int defaultValue)
		{
			return tag == TagOrientation && orientation >= 0 ? orientation : defaultValue;
		}
	}

	public enum Orientation
	{
		Undefined = 0,
		Normal = 1,
		Rotate180 = 3,
		Rotate90 = 6,
		Rotate270 = 8,
	}

	[Register ("android/media/RingtoneManager", DoNotGenerateAcw = true)]
	public class RingtoneManager : Java.Lang.Object
	{
		public static Android.Net.Uri GetDefaultUri (RingtoneType type)
		{
			return Android.Net.Uri.Parse ("content://settings/system/" + type.ToString ().ToLowerInvariant () + "_sound");
		}
	}

	public enum RingtoneType
	{
		Ringtone = 1,
		Notification = 2,
		Alarm = 4,
	}
}
