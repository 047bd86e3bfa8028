/*
 * Page helpers that pick background image names, show a platform text-input alert and build a
 * full-page scroll container. GetContainerScrollView and UpdateContainerScrollViewSize work as a
 * pair. On Android the first fills the screen through layout options. On iOS the second must be
 * called once the page has a size, and it copies the page's width and height into size requests.
 */
using System.Threading.Tasks;

using Xamarin.Forms;
namespace NorneRix.Framework
{
	public static class PageExtensions
	{
		public static string GetBackgroundName (this Page aPage)
		{
            return GetBackgroundName(aPage, "BlueBg");
		}

        public static string GetBackgroundName(this Page aPage, string fileName)
        {
            if (DeviceHelper.Is568Display)
            {
                // When DeviceHelper.Is568Display is true, "BlueBg" becomes "BlueBg-568h" before
                // the folder and the .png extension are added.
                fileName += "-568h";
            }
            return ResourceHelper.GetImageName("Shared", fileName, ".png");
        }


		public static void SetBackground (this Page aPage, string imageName)
		{
			aPage.BackgroundImage = imageName;
		}

		public static Task<TextInputResult> DisplayTextInputAlert (this Page aPage, string title, string message, string okButton, string cancelButton)
		{
			// The page itself is not used; the alert comes from the ITextInputAlert implementation
			// registered with DependencyService.
			var alertView = DependencyService.Get<ITextInputAlert> ();
			return alertView.DisplayTextInputAlert (title, message, okButton, cancelButton);
		}

		public static ScrollView GetContainerScrollView(this Page aPage)
		{
			var customAbsoluteLayout = new AbsoluteLayout (){
				HorizontalOptions=LayoutOptions.FillAndExpand,
				VerticalOptions=LayoutOptions.FillAndExpand
			};
			var scrollView = new ScrollView {
				Content = customAbsoluteLayout
			};

			if (Device.OS == TargetPlatform.Android) {
				scrollView.HorizontalOptions = LayoutOptions.FillAndExpand;
				scrollView.VerticalOptions = LayoutOptions.FillAndExpand;
			}

			return scrollView;
		}

		public static void UpdateContainerScrollViewSize (this Page aPage, ScrollView scrollView)
		{	
			if (Device.OS == TargetPlatform.iOS) {
				scrollView.WidthRequest = aPage.Width;
				scrollView.HeightRequest = aPage.Height;
			}
		}
	}
}
