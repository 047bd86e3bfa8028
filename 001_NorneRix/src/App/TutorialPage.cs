/*
 * Four-slide tutorial carousel with no navigation bar. Only the last slide has an end button. That
 * button either runs an outside EndTutorialCommand or clears each slide's content and pops the
 * detail page. Pager dots are shown or hidden depending on the platform and on whether the last
 * slide is current.
 */
using System;
using System.Linq;
using Xamarin.Forms;

namespace NorneRix.App
{
	public class TutorialPage : ChCarouselPageRenderer
	{
		public Command EndTutorialCommand;

		public TutorialPage ()
		{
			// When EndTutorialCommand is set, it takes over entirely. Otherwise the slides'
			// Content is released and a collection is forced before popping.
			Command buttonCommand = new Command(async(o) => 
				{
				if(this.EndTutorialCommand != null)
				{
					this.EndTutorialCommand.Execute(o);		
				}
				else
				{
					for(int i=0;i<Children.Count;i++)
					{
						Children[i].Content = null;
					}
					GC.Collect();
					await NorneRix.Framework.NavigationHelper.PopDetailPageAsync();
				}
			});
			NavigationPage.SetHasNavigationBar (this, false);

			Title = "Tutorial";

			Children.Add (new TutorialImagePage (0));
			Children.Add (new TutorialImagePage (1));
			Children.Add (new TutorialImagePage (2));
			// Only index 3, the last slide, receives the end button.
			Children.Add (new TutorialImagePage (3, buttonCommand));

			CurrentPage = Children[0];
			
			PagerPadding = new Thickness(0,0,0,60);
			SelectedPagerItemColor = Color.FromRgb(41, 171, 226);
			PagerItemColor = Color.FromRgb(153, 153, 153);
			
			// Android shows the pager only on the last slide; other platforms hide it there and
			// show it everywhere else.
			CurrentPageChanged += (sender, e) =>
			{
				if(Device.OS == TargetPlatform.Android)
				{
					IsPagerVisible = (CurrentPage == (Children.Last()));	
				}
				else
				{
					IsPagerVisible = !(CurrentPage == (Children.Last()));	
				}
			};
		}
	}
}
