/*
 * An application whose main page is a single centered welcome label, plus a static property that
 * gives the path of BackGroundVideo.mp4 inside the user's documents folder.
 */
using System;
using Xamarin.Forms;

namespace NorneRix.App
{
	public class AppMainOLD : Application
	{
		public static string BackgrounVideoSource { 
			get {
				var folder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

				folder = System.IO.Path.Combine (folder, "BackGroundVideo.mp4");
				return folder;
			} 
		}

		public AppMainOLD ()
		{
			// The root page of your application
			MainPage = new ContentPage {
				Content = new StackLayout {
					VerticalOptions = LayoutOptions.Center,
					Children = {
						new Label {
							XAlign = TextAlignment.Center,
							Text = "Welcome to Xamarin Forms!"
						}
					}
				}
			};
		}
	}
}
