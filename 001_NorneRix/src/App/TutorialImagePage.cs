/*
 * One tutorial slide: a full-size image picked by index, and, when a command is given, an "End
 * Tutorial" button near the bottom.
 */
using System;
using Xamarin.Forms;
using XLabs.Platform;

namespace NorneRix.App
{
    public class TutorialImagePage : ContentPage
    {
		public TutorialImagePage (int index, Command buttonCommand = null)
		{
			// The file name uses index + 1, e.g. index 0 loads "tutorial1" from the "tutorial"
			// folder as a .jpg, while the label below shows the raw index ("Tutorial Page 0").
			var tutImage = new TutoImage ()
			{ 
                Source = ImageSource.FromFile( Framework.ResourceHelper.GetImageName( "tutorial", String.Format( "tutorial{0}", index+1), ".jpg" ) ), 
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Aspect = Aspect.Fill,
			};
            Grid content = new Grid(){ Padding = new Thickness( 0 ), RowSpacing = 0 };

			// Added to cell (0,0); the image added next spans column 0, rows 0–2, and covers it.
			content.Children.Add( new Label() {	
				Text = "Tutorial Page " + index,
				XAlign = TextAlignment.Center,
				YAlign = TextAlignment.Center,
			} );

			content.Children.Add( tutImage, 0, 1, 0, 3  );

			// Only slides given a command get a button, which sits over rows 1–2 with 55 units of
			// bottom padding.
			if (buttonCommand != null) 
			{
				Button endTutButton = new Button () {
					Text = "      End Tutorial      ",
					Command = buttonCommand,
					Style = AppMasterStyle.ButtonStyle,
					HorizontalOptions = LayoutOptions.Center,
					HeightRequest = 35
				};
				StackLayout buttonWrapper = new StackLayout () {
					Padding = new Thickness (0, 0, 0, 55),
					VerticalOptions = LayoutOptions.EndAndExpand,
					Children = {
						endTutButton
					}
				};
				content.Children.Add( buttonWrapper, 0, 1, 1, 3 );
			}
			Content = content;
		}
    }
}
