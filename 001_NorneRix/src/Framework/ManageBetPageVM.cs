/*
 * Holds the bindable state of a bet management page: flags for which bars are shown, the status
 * and action-bar texts, and two action-bar commands, all wrapped around the shared bet view model
 * passed to the base class. Most setters skip the notification when the value is unchanged.
 * RefreshOnBet re-announces every property at once. The page should call OnAppearing when shown
 * and OnDisappearing when hidden. Appearing may reload posts, clears the notification status and
 * decides whether hiding should rebuild the bet's actions.
 */
using System.Threading.Tasks;
using NorneRix.DataObjects;
using NorneRix.Framework;
using Xamarin.Forms;

namespace NorneRix.Framework {
    public class ManageBetPageVM : AbstractBetVM {
        /// <summary>
        /// Set in OnAppearing and read then reset in OnDisappearing, so each appearance leads to at
        /// most one action rebuild.
        /// </summary>
        private bool shouldRefreshActionOnDisappear;

        private bool _showCreatePostBar;
        private bool _showStatusBar;
        private string _statusBarText;
        private bool _showNotification;
        private bool _showActionBar;
        private string _actionBarItem1Text;
        private string _actionBarItem2Text;
        private bool _showActionBarItem1;
        private bool _showActionBarItem2;
        private Command _actionBarItem1Command;
        private Command _actionBarItem2Command;

        /// <summary>
        /// Icon sources resolved once per instance from the Bets resource group.
        /// </summary>
        public ImageSource PostVideoImage = ResourceHelper.GetImageName("Bets", "BetVideoIcon", ".png");
        public ImageSource PostPhotoImage = ResourceHelper.GetImageName("Bets", "BetPhotoIcon", ".png");
        public ImageSource PostTextImage = ResourceHelper.GetImageName("Bets", "BetTextIcon", ".png");

        /// <summary>
        /// Raising the notifications right after base construction lets any already-attached
        /// bindings read the initial values.
        /// </summary>
        public ManageBetPageVM(BetVM betVM) : base(betVM) {
            RefreshOnBet();
        }

        /// <summary>
        /// Only raises change notifications, for all eleven bound properties, without changing any
        /// value, so bindings re-read whatever the backing fields currently hold.
        /// </summary>
        public override void RefreshOnBet() {
            OnPropertyChanged("ShowCreatePostBar");
            OnPropertyChanged("ShowStatusBar");
            OnPropertyChanged("StatusBarText");
            OnPropertyChanged("ShowNotification");
            OnPropertyChanged("ShowActionBar");
            OnPropertyChanged("ActionBarItem1Text");
            OnPropertyChanged("ActionBarItem2Text");
            OnPropertyChanged("ShowActionBarItem1");
            OnPropertyChanged("ShowActionBarItem2");
            OnPropertyChanged("ActionBarItem1Command");
            OnPropertyChanged("ActionBarItem2Command");
        }

        /// <summary>
        /// The wait for ClearNotificationStatusAsync runs before the refresh decision. In the
        /// condition &amp;&amp; binds tighter than ||, so a refresh is skipped only for a proposed
        /// bet seen by the opponent, or a won bet seen by someone not on the winning team. For
        /// example, a Won bet viewed by a winning-team member fails both clauses, so the flag is
        /// set.
        /// </summary>
        public async Task OnAppearing(bool fullScreen) {
            if (fullScreen) {
                betVM.PostsVM.RefreshPosts();
            }

            await betVM.Actions.ClearNotificationStatusAsync();

            if (betVM.Bet.Status == BetStatus.Proposed && betVM.Helpers.IsUserOnTeamOpponent ||
                betVM.Bet.Status == BetStatus.Won && !betVM.Helpers.IsUserOnTeamWon) {
                //No need to refresh for those that need to accept/withdraw the bet
            } else {
                shouldRefreshActionOnDisappear = true;
            }
        }

        /// <summary>
        /// The flag is cleared whether or not it was set, so a second call without a new
        /// OnAppearing does nothing.
        /// </summary>
        public void OnDisappearing() {
            if (shouldRefreshActionOnDisappear) {
                betVM.EstablishActionsVM.EstablishActions();
            }

            shouldRefreshActionOnDisappear = false;
        }

        #region Action Bar Items
        public bool ShowCreatePostBar {
            get { return _showCreatePostBar; }
            set {
                // Comparing through the getter reads the backing field; an equal value returns
                // early and raises no notification.
                if (value == ShowCreatePostBar)
                    return;

                _showCreatePostBar = value;
                OnPropertyChanged("ShowCreatePostBar");
            }
        }

        public bool ShowStatusBar {
            get { return _showStatusBar; }
            set {
                if (value == ShowStatusBar)
                    return;

                _showStatusBar = value;
                OnPropertyChanged("ShowStatusBar");
            }
        }

        public string StatusBarText {
            get { return _statusBarText; }
            set {
                // For strings == compares content, so assigning an equal string, or null over
                // null, raises nothing.
                if (value == StatusBarText)
                    return;

                _statusBarText = value;
                OnPropertyChanged("StatusBarText");
            }
        }

        public bool ShowNotification {
            get { return _showNotification; }
            // This setter has no equality guard, so every assignment notifies, even with the same
            // value.
            set {
                _showNotification = value;
                OnPropertyChanged("ShowNotification");
            }
        }

        public bool ShowActionBar {
            get { return _showActionBar; }
            set {
                if (value == ShowActionBar)
                    return;

                _showActionBar = value;
                OnPropertyChanged("ShowActionBar");
            }
        }
        #endregion

        #region Establish Actions
        public string ActionBarItem1Text {
            get { return _actionBarItem1Text; }
            set {
                if (value == ActionBarItem1Text)
                    return;

                _actionBarItem1Text = value;
                OnPropertyChanged("ActionBarItem1Text");
            }
        }

        public string ActionBarItem2Text {
            get { return _actionBarItem2Text; }
            set {
                if (value == ActionBarItem2Text)
                    return;

                _actionBarItem2Text = value;
                OnPropertyChanged("ActionBarItem2Text");
            }
        }

        public bool ShowActionBarItem1 {
            get { return _showActionBarItem1; }
            set {
                if (value == ShowActionBarItem1)
                    return;

                _showActionBarItem1 = value;
                OnPropertyChanged("ShowActionBarItem1");
            }
        }

        public bool ShowActionBarItem2 {
            get { return _showActionBarItem2; }
            set {
                if (value == ShowActionBarItem2)
                    return;

                _showActionBarItem2 = value;
                OnPropertyChanged("ShowActionBarItem2");
            }
        }

        public Command ActionBarItem1Command {
            get { return _actionBarItem1Command; }
            set {
                // Command is compared by reference, so a new Command instance always notifies,
                // even if it does the same thing.
                if (value == ActionBarItem1Command)
                    return;

                _actionBarItem1Command = value;
                OnPropertyChanged("ActionBarItem1Command");
            }
        }

        public Command ActionBarItem2Command {
            get { return _actionBarItem2Command; }
            set {
                if (value == ActionBarItem2Command)
                    return;

                _actionBarItem2Command = value;
                OnPropertyChanged("ActionBarItem2Command");
            }
        }
        #endregion
    }
}
