/*
 * Builds platform-specific image resource names from an optional prefix and a file name. On iOS
 * the name keeps the extension. Android and Windows Phone have no action of their own, so they
 * fall to the default action and get the bare name.
 */
using System;
using System.Linq;
using Xamarin.Forms;

namespace NorneRix.Framework
{
	public static class ResourceHelper
	{
		public static string GetImageName(string path, string fileName, string extension = ".png")
		{
			var platformPath = String.Empty;

			// For ("bets", "TimeIcon"), iOS yields "bets_TimeIcon.png" and other platforms yield
			// "bets_TimeIcon"; only the prefix is lowercased, not the file name.
			Xamarin.Forms.Device.OnPlatform(() =>
			{
				if(String.IsNullOrEmpty(path))
				{
					platformPath = fileName+extension;
				}
				else
				{
					path = path.ToLower();

					if(path.Length > 0)
					{
						platformPath = path + "_" + fileName + extension;
					}
					else
					{
						platformPath = fileName + extension;
					}
				}
			},
			null,
			null,
			() =>
			{
				if(String.IsNullOrEmpty(path))
				{
					platformPath = fileName;
				}
				else
				{
					path = path.ToLower();

					if(path.Length > 0)
					{
						platformPath = path + "_" + fileName;
					}
					else
					{
						platformPath = fileName;
					}
				}
			});

			return platformPath;
		}

		public static string GetImageNameDepreciated(string pathAndFile)
		{
			var path = String.Empty;
			var fileName = String.Empty;

			// Every ".png" is removed. With a slash, the first non-empty segment becomes the
			// prefix and the second becomes the file name, so "bets/TimeIcon.png" maps to ("bets",
			// "TimeIcon"). Later segments are ignored, and fewer than two non-empty segments makes
			// splitPath[1] throw.
			var pathFile = pathAndFile.Replace (".png", String.Empty);

			if(pathFile.Contains("/"))
			{
				var splitPath = pathFile.Split(new string[]{ "/" }, StringSplitOptions.RemoveEmptyEntries);
				path = splitPath[0];
				fileName = splitPath[1];
			}
			else
			{
				fileName = pathFile;
			}

			return GetImageName (path, fileName);
		}
	}
}
