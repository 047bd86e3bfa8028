using System;
using Xamarin.Forms;

namespace NorneRix.Framework
{
	/// <summary>
	/// A web view that runs OverrideAction instead of loading OverridableUrl.
	/// </summary>
	public class FormsUrlOverridableWebview : WebView
	{
		public string OverridableUrl { get; set; }

		public Action OverrideAction { get; set; }
	}
}
