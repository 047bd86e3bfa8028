using System;
using NORDEMEX.SDK.Mobile.Shared;
using Xamarin.Forms;
using Environment = System.Environment;

[assembly: Dependency(typeof(NORDEMEX.SDK.Android.ResourceNaming))]

namespace NORDEMEX.SDK.Android
{
	/// <summary>
	/// Implements IResourceNaming for the Android platform.
	/// </summary>
	public class ResourceNaming : IResourceNaming
	{
		/// <summary>
		/// Returns the resource name unchanged.
		/// </summary>
		/// <param name="resourceName"></param>
		/// <returns></returns>
		public string FormatResourceName(string resourceName)
		{
			return resourceName;
		}
	}
}
