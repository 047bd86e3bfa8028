using System;
using Xamarin.Facebook;

namespace NorneRix.Framework.Droid
{
	/// <summary>
	/// A Facebook SDK callback that hands its outcome to the actions set on it.
	/// </summary>
	public class FacebookCallback<T> : Java.Lang.Object, IFacebookCallback where T : Java.Lang.Object
	{
		public Action<T> HandleSuccess { get; set; }
		public Action HandleCancel { get; set; }
		public Action<FacebookException> HandleError { get; set; }

		public void OnSuccess(Java.Lang.Object result)
		{
			var handler = HandleSuccess;
			if (handler != null)
				handler((T)result);
		}

		public void OnCancel()
		{
			var handler = HandleCancel;
			if (handler != null)
				handler();
		}

		public void OnError(FacebookException error)
		{
			var handler = HandleError;
			if (handler != null)
				handler(error);
		}
	}
}
