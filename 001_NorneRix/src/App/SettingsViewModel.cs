/*
 * Builds the settings rows, each a cell view model that either runs its own callback when selected
 * or creates a new page of its type parameter and pushes it as the detail page. The constructor
 * also reads the Android package version name and code into a display string. It sets up a logout
 * command that asks the user to confirm first, and may then offer to switch servers. The page
 * passed in is used only to show these alerts.
 */
using NorneRix.DataObjects;
using Xamarin.Forms;
using NorneRix.Proxies;
using NorneRix.Framework;
using System;
using System.Collections.ObjectModel;
using NorneRix.DataFilters;
using Android.Content;

namespace NorneRix.App
{
	public class SettingsViewModel : BaseListViewModel<OptionCellBaseViewModel, SettingsCell>
	{
		protected Command _logoutCommand;

		public SettingsViewModel(Page page)
		{
			Page = page;
			var mailService = DependencyService.Get<ISendEmailService>();

			// Log Out must stay the final row: the settings page treats the last item as logout,
			// and HideLogOut removes the last item.
			var options = new ObservableCollection<OptionCellBaseViewModel> {
				new SettingsCellViewModel<EditProfilePage>("Edit Profile"),
				new SettingsCellViewModel<TallAFriendPage>("Tell A Friend"),
				new SettingsCellViewModel<AboutPage>("About Challenged"),
				new SettingsCellViewModel<ContentPage>("Feedback", () => 
					{
						mailService.SendEmail(new [] { "feedback@mailhost.example" });
					}),
				new SettingsCellViewModel<AgreementPage>("Terms And Conditions"),
				new SettingsCellViewModel<TutorialPage>("Challenge Tutorial"),
				new SettingsCellViewModel<LoginPage>("Log Out"),
			};

			LogoutCommand = new Command(LogoutAction);
			ListItems = options;

			var context = Xamarin.Forms.Forms.Context;
			string version = context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionName;    
			int build = context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionCode;
			// For example, version name "1.2" and code 5 give "v1.2  build:5".
			VersionString = string.Format("v{0}  build:{1}", version, build);
		}

		protected Page Page { get; set;}

		protected override async void Cell_Selected()
		{
			if (SelectedItem != null) {
				if(SelectedItem.CallbackAction != null) {
					SelectedItem.CallbackAction.Invoke();
				} else {
					var nextPage = SelectedItem.NextPage;
					await NavigationHelper.SetDetailPageAsync(nextPage, NavTransitionStyle.Push);
				}
				// Clearing the selection lets the same row be chosen again later.
				SelectedItem = null;
			}
		}

		public string VersionString { get; }

		public Command LogoutCommand {
			get { return _logoutCommand; }
			set { _logoutCommand = value; OnPropertyChanged("LogoutCommand"); }
		}

		protected virtual async void LogoutAction()
		{
			if (await Page.DisplayAlert (StringConstants.AppName, "Are you sure you want to log out?", "Yes", "Cancel")) {
				if (AppSettings.EnableSwitchingServers) {
					// The prompt offers the server opposite to the current default.
					var alertMessage = AppSettings.DefaultToDevServer ? "Switch to LIVE server?" : "Switch to DEVELOPMENT server?";
					var doSwitch = await Page.DisplayAlert ("SWAP SERVERS ?", alertMessage, "Yes", "Cancel");
					if (doSwitch) {
						// Logout runs before the swap; if the swap is declined, only the logout
						// below runs.
						AppMain.Logout ();
						AppMain.SwapDevLiveServers ();
						return;
					}
				}
				AppMain.Logout ();
			}
		}
	}

	public class SettingsCellViewModel<T> : OptionCellBaseViewModel where T : Xamarin.Forms.Page, new()
	{
		public SettingsCellViewModel(string text, Action callbackAction = null) : base(text, callbackAction)
		{
		}

		public override Page NextPage
		{
			get
			{
				// Each read creates a new page instance, so every visit gets a fresh page.
				return new T();
			}
		}
	}
}
