using System;
using Xamarin.Forms;
using NorneRix.Framework;
using NORDEMEX.SDK.Mobile.Shared.Controls;
using ImageCircle.Forms.Plugin.Abstractions;

namespace NorneRix.App
{
	/// <summary>
	/// A new customer's invite step: the Tell A Friend options, then Done, which raises OnDone.
	/// </summary>
	public class InvitePage : TallAFriendPage
	{
		public InvitePage(){
			Title = "Invite Friends";
			ToolbarItems.Add (new ToolbarItem ("Done", null, () => {
				var handler = OnDone;
				if (handler != null)
					handler ();
			}));
		}
		/// <summary>
		/// Raised by whoever completes the invite flow; listeners may be none.
		/// </summary>
		public event Action OnDone;
	}
}
