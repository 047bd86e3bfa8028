/*
 * Rebuilds the manage-bet page's context menu, notification flag, action bar and status bar from
 * the bet's status and which team the user is on. Each pass first clears the context actions and
 * resets the page flags, then a switch on status adds menu items, up to two action-bar buttons and
 * status text. The constructor runs this once, and RefreshOnBet runs it again so the page follows
 * the current bet. Statuses without a case keep only the reset state, with the create-post bar
 * shown.
 */
using System;
using NorneRix.DataObjects;
using Xamarin.Forms;

namespace NorneRix.Framework
{
    public class EstablishActionsVM : AbstractBetVM
    {
        #region Public Methods

        public EstablishActionsVM(BetVM betVM) :
            base(betVM)
        {
            RefreshOnBet();
        }

        public override void RefreshOnBet()
        {
            EstablishActions();
        }

        #endregion

        #region Public Methods

        public void EstablishActions()
        {
            // Clearing first keeps menu items from a previous status from piling up across
            // refreshes.
            betVM.Actions.ContextActions.Clear();

            // Reset manage bet page vm
            betVM.ManageBetPageVM.ShowNotification = false;

            betVM.ManageBetPageVM.ShowActionBar = false;

            betVM.ManageBetPageVM.ShowCreatePostBar = true;
            betVM.ManageBetPageVM.ShowStatusBar = false;

            // A pending notification turns the flag on here; the WaitingForAccept opponent case
            // and the unpaid-loser case below also force it on.
            if (this.IsNotificationForCustomerPending())
            {
                betVM.ManageBetPageVM.ShowNotification = true;
            }

            switch (betVM.Bet.Status)
            {
                case BetStatus.WaitingForAccept:
                    // The opponent check comes first, so a user who counts as being on both teams
                    // gets Accept and Reject, not Delete and Remind.
                    if (betVM.Helpers.IsUserOnTeamOpponent)
                    {
                        betVM.Actions.ContextActions.Add(betVM.Actions.AcceptMenuItem);
                        betVM.Actions.ContextActions.Add(betVM.Actions.RejectMenuItem);

                        // Change notification for young fella
                        betVM.ManageBetPageVM.ShowNotification = true;
                        // Reject becomes button 1 and Accept button 2, matching the order the menu
                        // items were added.
                        this.AddActionBar("Reject", betVM.Actions.RejectAction, "Accept", betVM.Actions.AcceptAction);
                    }
                    else if (betVM.Helpers.IsUserOnTeamBetMaker)
                    {
                        betVM.Actions.ContextActions.Add(betVM.Actions.SendReminderMenuItem);
                        betVM.Actions.ContextActions.Add(betVM.Actions.DeleteMenuItem);

                        this.AddActionBar("Delete", betVM.Actions.DeleteAction, "Remind", betVM.Actions.ReminderAction);
                    }

                    break;
                case BetStatus.BettingInProgress:
                    if (betVM.Helpers.IsUserOnTeamOpponent || betVM.Helpers.IsUserOnTeamBetMaker)
                    {
                        // Contest bets get Close bet, Guess and Experience bets get Perform bet,
                        // and any other bet type gets no action while in progress.
                        if (betVM.Bet.Type == BetType.Contest)
                        {
                            betVM.Actions.ContextActions.Add(betVM.Actions.CloseBetMenuItem);
                            this.AddActionBar("Close bet", betVM.Actions.CloseBetAction);
                        }
                        else if (betVM.Bet.Type == BetType.Guess || betVM.Bet.Type == BetType.Experience)
                        {
                            betVM.Actions.ContextActions.Add(betVM.Actions.PerformBetMenuItem);
                            this.AddActionBar("Perform bet", betVM.Actions.PerformBetAction);
                        }
                    }

                    break;
                case BetStatus.BettingCompleted:
                    if (betVM.Helpers.IsUserOnTeamOpponent || betVM.Helpers.IsUserOnTeamBetMaker)
                    {
                        // The losing side gets the pay-up prompt; the winning side gets a reminder
                        // and, while no victory video exists, a Victory button bound to
                        // PayupAction.
                        if (!betVM.Helpers.IsUserOnTeamWon)
                        {
                            this.AddStatusBar("Pay Up: Send proof of your pay up");
                            betVM.Actions.ContextActions.Add(betVM.Actions.PayupBetMenuItem);
                            
                            // Change notification for young fella
                            betVM.ManageBetPageVM.ShowNotification = true;
                            this.AddActionBar("Payup", betVM.Actions.PayupAction);
                        }
                        else
                        {
                            this.AddStatusBar("Pay Up: Waiting for opponent");

                            if (betVM.Content.VictoryVideoContentVM == null)
                            {
                                betVM.Actions.ContextActions.Add(betVM.Actions.VictoryMenuItem);
                            }

                            betVM.Actions.ContextActions.Add(betVM.Actions.SendReminderMenuItem);

                            // Actionbar only visible if no victory video submitted yet
                            if (betVM.Content.VictoryVideoContentVM == null)
                            {
                                this.AddActionBar("Remind", betVM.Actions.ReminderAction, "Victory", betVM.Actions.PayupAction);
                            }
                            else
                            {
                                this.AddActionBar("Remind", betVM.Actions.ReminderAction);
                            }
                        }
                    }

                    break;
                case BetStatus.Closed:
                    if (betVM.Helpers.IsUserOnTeamOpponent || betVM.Helpers.IsUserOnTeamBetMaker)
                    {
                        if (betVM.Helpers.IsUserOnTeamWon)
                        {
                            this.AddStatusBar("You won!");
                        }
                        else
                        {
                            this.AddStatusBar("You lost.");
                        }
                    }

                    break;
            }
        }
           
        #endregion

        #region Private Methods

        /// <summary>
        /// Returns false when the current customer is not a member of the bet. Otherwise it returns
        /// true only when the bet's EdgeData.NotificationStatus is Pending, which is read from the
        /// bet and not from the member.
        /// </summary>
        private bool IsNotificationForCustomerPending()
        {
            // Is customer part of bet?
            var betMember = betVM.Bet.GetMember(AppMain.Customer.Id);
            if (betMember == null)
            {
                return false;
            }

            // Members status not pending = do not show notification option
            return (betVM.Bet.EdgeData.NotificationStatus == BetNotificationStatus.Pending);
        }

        /// <summary>
        /// Shows the bar with one button wired to a new Command and hides button 2, so a second
        /// button left over from an earlier refresh disappears.
        /// </summary>
        private void AddActionBar(string item1Title, Action item1Action)
        {
            betVM.ManageBetPageVM.ShowActionBar = true;

            betVM.ManageBetPageVM.ActionBarItem1Text = item1Title;
            betVM.ManageBetPageVM.ShowActionBarItem1 = true;
            betVM.ManageBetPageVM.ActionBarItem1Command = new Command(item1Action);

            betVM.ManageBetPageVM.ShowActionBarItem2 = false;
        }

        /// <summary>
        /// The one-button overload runs first and hides button 2, and that is why button 2 is
        /// switched back on only afterwards.
        /// </summary>
        private void AddActionBar(string item1Title, Action item1Action, string item2Title, Action item2Action)
        {
            this.AddActionBar(item1Title, item1Action);

            betVM.ManageBetPageVM.ShowActionBarItem2 = true;
            betVM.ManageBetPageVM.ActionBarItem2Text = item2Title;
            betVM.ManageBetPageVM.ActionBarItem2Command = new Command(item2Action);
        }

        /// <summary>
        /// The status bar stays visible with this text until the next EstablishActions resets
        /// ShowStatusBar.
        /// </summary>
        private void AddStatusBar(string statusText)
        {
            betVM.ManageBetPageVM.ShowStatusBar = true;
            betVM.ManageBetPageVM.StatusBarText = statusText;
        }
        #endregion
    }
}
