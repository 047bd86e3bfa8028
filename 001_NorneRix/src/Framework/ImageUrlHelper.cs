/*
 * Turns a display size into a suffix string for one of three size tiers: "-50", "-200" or "-600",
 * or an empty string above 600. The dp overloads first convert through
 * DeviceHelper.ApproximateDpToPixels, and every overload ends in the single-size tier check.
 */
using System;

namespace NorneRix.Framework
{
    public static class ImageUrlHelper
    {
        public static string GetAppendixForApproximateDpToPixels(double size)
        {
            return GetAppendixForSize(DeviceHelper.ApproximateDpToPixels(size));
        }

        public static string GetAppendixForApproximateDpToPixels(double width, double height)
        {
            return GetAppendixForSize(DeviceHelper.ApproximateDpToPixels(width), DeviceHelper.ApproximateDpToPixels(height));
        }

        public static string GetAppendixForSize(double width, double height)
        {
            // Only the larger side decides the tier, so width 120 and height 300 give 300, which
            // yields "-600".
            double size = Math.Max(width, height);

            return GetAppendixForSize(size);
        }

        public static string GetAppendixForSize(double size)
        {
            string appendix;

            // The bounds are inclusive, so exactly 200 maps to "-200".
            if (size <= 50)
            {
                appendix = "-50";
            }
            else if(size <= 200)
            {
                appendix = "-200";
            }
            else if(size <= 600)
            {
                appendix = "-600";
            }
            else
            {
                appendix = string.Empty;
            }

            return appendix;
        }
    }
}
