/*
 * Declares a content page whose nested event args carry a success flag and text.
 */
using System;
using Xamarin.Forms;
using NorneRix.Framework;

namespace NorneRix.App
{
	public class CreateTextPostPage : ContentPage
	{
		public class CreateTextPostEventArgs : EventArgs {
			public bool Success;
			public string Text;
		}
	}
}
