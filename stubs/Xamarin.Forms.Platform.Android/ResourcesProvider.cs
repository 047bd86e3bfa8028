// Stands in for Xamarin.Forms' Android platform's ResourcesProvider: the system resources that Forms
// applications inherit: the Device.Styles text styles at Android's text appearance sizes.
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
	sealed class ResourcesProvider : ISystemResourcesProvider
	{
		public IResourceDictionary GetSystemResources ()
		{
			return new ResourceDictionary {
				{ Device.Styles.TitleStyleKey, TextStyle (22) },
				{ Device.Styles.SubtitleStyleKey, TextStyle (18) },
				{ Device.Styles.BodyStyleKey, TextStyle (14) },
				{ Device.Styles.CaptionStyleKey, TextStyle (12) },
				{ Device.Styles.ListItemTextStyleKey, TextStyle (18) },
				{ Device.Styles.ListItemDetailTextStyleKey, TextStyle (14) },
			};
		}

		static Style TextStyle (double fontSize)
		{
			return new Style (typeof (Label)) { Setters = { new Setter { Property = Label.FontSizeProperty, Value = fontSize } } };
		}
	}
}
