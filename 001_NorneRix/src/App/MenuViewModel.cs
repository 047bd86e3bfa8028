/*
 * Builds the slide-out menu as seven entries, each pairing a label and an icon with a page type,
 * and swaps the app's detail page to the chosen entry's NextPage. The inbox entry is also kept in
 * its own field, so SetBadge can set its badge together with the stored unread flag. After each
 * selection, the selected item is reset to null.
 */
using NorneRix.Framework;
using System.Collections.ObjectModel;
using NorneRix.UIFramework.Cells;
using NorneRix.DataObjects;
using Xamarin.Forms;

namespace NorneRix.App
{
    public class MenuViewModel : BaseListViewModel<OptionCellBaseViewModel, MenuCell>
    {
		/// <summary>
		/// Held apart from ListItems so SetBadge can reach the inbox entry without searching the
		/// list.
		/// </summary>
		MenuCellViewModel<InboxPage> inboxModel;

        public MenuViewModel()
        {

			inboxModel = new MenuCellViewModel<InboxPage>("Inbox", "icon_inbox");
            ListItems = new ObservableCollection<OptionCellBaseViewModel>
            {
				
				new MenuCellViewModel<ViewProfilePage>("Profile", "slidermenu_profile_icon"),
				new MenuCellViewModel<NewsFeedPage>("Newsfeed", "slidermenu_newsfeed_icon"),
				new MenuCellViewModel<ChallengesPage>("Challenges", "slidermenu_challenges_icon"),
				inboxModel,
				new MenuCellViewModel<PreCreateChallengePage>("Create", "slidermenu_create_icon"),
				new MenuCellViewModel<PeoplePage>("People", "slidermenu_people_icon"),
				new MenuCellViewModel<SettingsPage>("Settings", "slidermenu_settings_icon")
            };
        }

        protected async override void Cell_Selected()
        {
            Page toPage = null;

            if (this.SelectedItem != null)
            {
                toPage = this.SelectedItem.NextPage;
				await NavigationHelper.SetDetailPageAsync (toPage, NavTransitionStyle.Swap);
            }
			this.SelectedItem = null;
        }

		public void SetBadge(bool value)
		{
			// The setting and the visible badge are updated together, so the stored flag and the
			// menu agree.
			Settings.HasUnReadResponse = value;

			inboxModel.HasBadge = value;
		}
    }
}
