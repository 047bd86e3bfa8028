/*
 * Exposes device facts and screen-size helpers as static members, reading device data through the
 * XLabs resolver and Android package info. A static constructor computes a scaling factor once
 * from the screen width in dp, and ScaleDp applies it. The display checks compare the display's
 * pixel height on iOS only. ApproximateDpToPixels uses one of those checks to choose between a 2x
 * and a 3x multiplier.
 */
using System;
using System.Globalization;

using Android.Content;
using Android.Content.PM;
using Android.OS;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using XLabs.Ioc;
using XLabs.Platform.Device;

namespace NorneRix.Framework
{
	public static class DeviceHelper
	{
		/// <summary>
		/// Set once in the static constructor: 1 when no screen size is available, otherwise width
		/// / 320, capped at 1.5.
		/// </summary>
		private readonly static double DeviceScalingDpFactor;

		private const double ApproximateDpWidth = 320;

		static DeviceHelper()
		{
			// This default remains when no IScreenSizeDp service is registered or the service
			// reports Size.Zero.
			DeviceScalingDpFactor = 1d;

			var nativeScreenSizeInDp = Size.Zero;

			var screenSizeDp = DependencyService.Get<IScreenSizeDp> ();
			if (screenSizeDp != null)
				nativeScreenSizeInDp = screenSizeDp.GetNativeScreenSizeInDp();

			if (nativeScreenSizeInDp != Size.Zero)
			{
				// For example, 384 dp wide gives 1.2, while 600 dp gives 1.875, which is capped to
				// 1.5 below.
				DeviceScalingDpFactor = nativeScreenSizeInDp.Width / ApproximateDpWidth;
				if(DeviceScalingDpFactor > 1.5)
					DeviceScalingDpFactor = 1.5;
			}
		}

		public static double ScaleDp(double dp)
		{
			return dp * DeviceScalingDpFactor;
		}

		public static double ApproximateDpToPixels(double dp)
		{
			// Both display checks run only on iOS, so on other platforms the multiplier stays 2:
			// 10 dp gives 20, or 30 on a 736 display.
			var scale = 2.0;

			if(Is736Display)
				scale = 3.0;
						
			var pixels = dp * scale;

			return pixels;
		}

		public static bool Is568Display
		{
			get
			{
				var is568 = false;

				// Only the iOS action is passed and Default is null, so on any other platform
				// nothing runs and the result stays false.
				Xamarin.Forms.Device.OnPlatform(() =>
				{
					var device = Resolver.Resolve<IDevice>();
					is568 = device.Display.Height == 1136;
				},null,null, null);

				return is568;
			}
		}

		public static bool Is667Display
		{
			get
			{
				var is568 = false;

				Xamarin.Forms.Device.OnPlatform(() =>
				{
					var device = Resolver.Resolve<IDevice>();
					is568 = device.Display.Height == 1334;
				},null,null, null);

				return is568;
			}
		}

		public static bool Is736Display
		{
			get
			{
				var is568 = false;

				Xamarin.Forms.Device.OnPlatform(() =>
				{
					var device = Resolver.Resolve<IDevice>();
					is568 = device.Display.Height == 2208 || device.Display.Height == 1920;
				},null,null, null);

				return is568;
			}
		}

		public static string OSVersion 
		{
			get
			{
				return Resolver.Resolve<IDevice>().FirmwareVersion;
			}
		}

		public static string DeviceName
		{
			get
			{
				var device = Resolver.Resolve<IDevice>();
				var manufacturer = device.Manufacturer;
				var model = device.Name;

				// The case-insensitive prefix check avoids repeating the maker: manufacturer "abc"
				// with model "ABC 5" returns "ABC 5", while model "Z1" returns "abc Z1".
				if (model.StartsWith(manufacturer, true, CultureInfo.InvariantCulture))
					return model;

				return manufacturer + " " + model;
			}
		}

		public static string DeviceVersion 
		{
			get
			{
				return Resolver.Resolve<IDevice>().HardwareVersion;
			}
		}

		public static string AppVersion 
		{
			get
			{
				var context = Xamarin.Forms.Forms.Context;

				string versionName			= context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionName;
				int versionCode				= context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionCode;

				// A versionName of "1.2" and a versionCode of 7 give "v1.2.7".
				return string.Format ("v{0}.{1}", versionName, versionCode);
			}
		}

		public static string OSName 
		{
			get
			{
				return Xamarin.Forms.Device.OS.ToString ();
			}
		}
	}
}
