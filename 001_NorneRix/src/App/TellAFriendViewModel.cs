/*
 * Builds a list of sharing options, each a settings cell whose callback sends the app's download
 * links through a platform share service filtered to one channel. Selecting a cell runs its
 * callback, then the selection is reset.
 */
using System.Collections.ObjectModel;
using Xamarin.Forms;
using NorneRix.App;
using NorneRix.Framework;
using NorneRix.Proxies;

namespace NorneRix.App
{
    public class TellAFriendViewModel : BaseListViewModel<OptionCellBaseViewModel, SettingsCell>
    {
        public TellAFriendViewModel()
        {
            // Resolved once here; all four callbacks capture this same instance.
            var socialShareService = DependencyService.Get<ISocialShare>();

            var collection = new ObservableCollection<OptionCellBaseViewModel>
                {
                    new SettingsCellViewModel<ContentPage>("Facebook", async () => 
                        {
                            // Facebook, Email and SMS share the same text: the iOS store link,
                            // then the Android store link, separated by blank lines.
                            await socialShareService.ShareAsync(
								"\n Download iOS: " + AppSettings.AppStoreLink 
								+ "\n\n Download Android: " + AppSettings.GooglePlayLink, null, SocialShareFilter.Facebook);
                        }),
                    new SettingsCellViewModel<ContentPage>("Email", async () => 
                        {
							await socialShareService.ShareAsync(
								"\n Download iOS: " + AppSettings.AppStoreLink 
                                + "\n\n Download Android: " + AppSettings.GooglePlayLink, null, SocialShareFilter.Mail);
                        }),
                    new SettingsCellViewModel<ContentPage>("SMS", async () => 
                        {
							await socialShareService.ShareAsync(
								"\n Download iOS: " + AppSettings.AppStoreLink 
                                + "\n\n Download Android: " + AppSettings.GooglePlayLink, null, SocialShareFilter.Sms);
                        }),
                    new SettingsCellViewModel<ContentPage>("Twitter", async () => 
                        {
                            // Twitter gets a shorter fixed message instead of the two store links.
                            await socialShareService.ShareAsync(
                                "\n Checkout the RalviBex! \n\n http://download.example", null, SocialShareFilter.Twitter);
                        })
                };
            ListItems = collection;

        }

		protected async override void Cell_Selected ()
		{
			// A missing selection or callback is skipped without error.
			if(SelectedItem!=null && SelectedItem.CallbackAction!=null)
			{
				SelectedItem.CallbackAction.Invoke();
			}
			// Reset on every pass, even when no callback ran.
			SelectedItem = null;
		}
    }
}
