using System;
using Xamarin.Forms;
using NorneRix.Framework;
using NORDEMEX.SDK.Mobile.Shared.Controls;
using ImageCircle.Forms.Plugin.Abstractions;

namespace NorneRix.App
{
	public class InvitePage : ContentPage
	{
		public InvitePage(){
			
		}
		/// <summary>
		/// Raised by whoever completes the invite flow; listeners may be none.
		/// </summary>
		public event Action OnDone;
	}
}
