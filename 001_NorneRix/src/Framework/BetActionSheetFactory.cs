/*
 * Shows context action sheets for bets and their responses through one shared instance. Each sheet
 * builds a list of option labels from the bet's kind, its status, the current page and the user's
 * team. It shows the labels with DisplayActionSheet and runs the Command property that matches the
 * chosen label. Callers assign most commands before a sheet opens; the challenge sheet rebinds
 * three of them itself, and the last assignment wins for every later sheet.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using System.Threading.Tasks;
using System.Linq;
using NorneRix.DataObjects;
using NorneRix.App;


namespace NorneRix.Framework
{
    public class BetActionSheetFactory
    {
        public enum FromScreen
        {
            BetList,
            ManagePage
        }

        /// <summary>
        /// Created eagerly; the private constructor blocks other instances, so every caller shares
        /// the same command properties.
        /// </summary>
        private static BetActionSheetFactory _instance = new BetActionSheetFactory();

        private BetActionSheetFactory()
        {

        }

        public static BetActionSheetFactory Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// Commands run without null checks, so any command a sheet can offer must be assigned
        /// before the user picks that option.
        /// </summary>
        public Command ViewFullBetCommand { get; set; }

        public Command FollowBetCommand { get; set; }

        public Command ReportBetCommand { get; set; }

        public Command DeleteBetCommand { get; set; }

        public Command CloseBetCommand { get; set; }

        public Command PerformBetCommand { get; set; }

        public Command AcceptBetCommand { get; set; }

        public Command RejectBetCommand { get; set; }

        public Command RemindBetCommand { get; set; }

        public Command PayupBetCommand { get; set; }

        public Command VictoryBetCommand { get; set; }

        public Command ReBetCommand { get; set; }

        public Command ShareBetCommand { get; set; }

        public Command RulesOfBetCommand { get; set; }

        public Command PromoteCommand { get; set; }

        public Command VideoReplyCommand { get; set; }

        /// <summary>
        /// Because this is async void, callers cannot await it. Challenges go to the challenge
        /// sheet and all other bets go to the regular bet sheet.
        /// </summary>
        public async void DisplayActionSheetForBet(BetVM betVM)
        {
			if (betVM.RalviBex.IsChallenge)
				await DisplayActionSheetForChallange(betVM);
			else
				await DisplayActionSheetForYBM (betVM);
        }

        async Task DisplayActionSheetForChallange(BetVM betVM)
        {
			var bet = betVM.Bet;
			// The as-cast assumes the main page's Detail is a NavigationPage; otherwise it yields
			// null and reading CurrentPage throws.
			var detailPage = (NavigationHelper.MainPage.Detail as NavigationPage).CurrentPage;
            var actionList = new List<string>();
			// A direct cast, so AppMain.Customer must be a CustomerLight at this point.
			var customer = (CustomerLight)AppMain.Customer;

			// Labels appear in insertion order; for example, a verified user on NewsFeedPage
			// viewing a bet with rules sees Nominate, View Responses, Flag, Share, Rules.
			if (customer.Verified) {
				actionList.Add ("Nominate Your Followers");
			}
			if (detailPage is NewsFeedPage) {
				actionList.Add ("View Responses");
			}
			actionList.Add ("Flag As Inappropriate");
			actionList.Add ("Share Challenge");
			if (betVM.Helpers.HasRules)
				actionList.Add ("Rules");

			// Rebinds the shared commands to this bet's actions each time, replacing earlier ones;
			// other sheets keep using these until they are replaced again.
			ShareBetCommand = new Command(betVM.Actions.ShareBetAction);
			PromoteCommand = new Command (betVM.Actions.PromoteBetAction);
			VideoReplyCommand = new Command (betVM.Actions.ReplyVideoAction);
            
            var result = await NavigationHelper.CurrentPage.DisplayActionSheet(null,
                "Cancel", null, actionList.ToArray());
            // Cases match the label text, so each string must stay identical to the label added
            // above. Cancel or a dismissed sheet matches no case and does nothing.
            switch (result)
            {
                case "Flag As Inappropriate":
                    ReportBetCommand.Execute(null);
                    break;
                case "View Responses":
                    ViewFullBetCommand.Execute(null);
                    break;
                case "Share Challenge":
                    ShareBetCommand.Execute(null);
                    break;
                case "Rules":
                    RulesOfBetCommand.Execute(null);
                    break;
				case "Nominate Your Followers":
					PromoteCommand.Execute (null);
					break;
				case "Send Video Message":
					VideoReplyCommand.Execute (null);
					break;
            }
        }

        async Task DisplayActionSheetForYBM(BetVM betVM)
        {
            var bet = betVM.Bet;
			var detailPage = (NavigationHelper.MainPage.Detail as NavigationPage).CurrentPage;
            var actionList = new List<string>();

			// Flag and Rebet are offered for every bet; the rest depend on page, status, bet type
			// and the user's team.
			actionList.Add ("Flag Bet");
			actionList.Add ("Rebet");
			if (detailPage is NewsFeedPage) {
				actionList.Add ("View Full Bet");
			}
            switch (bet.Status)
            {
                // A user on both teams gets all four pending options.
                case BetStatus.PendingAccept:
				if (betVM.Helpers.IsUserOnTeamOpponent) {
					actionList.Add ("Accept Bet");
					actionList.Add ("Reject Bet");
				}

				if (betVM.Helpers.IsUserOnTeamBetMaker) {
					actionList.Add ("Remind To Accept");
					actionList.Add ("Delete Bet");
				}
                    break;

                // YouDidIt bets add nothing. Open bets let either side close. Single and Round
                // bets let only the maker's team perform.
                case BetStatus.Active:
                    if (bet.Type == BetType.YouDidIt)
                        break;

                    if (bet.Type == BetType.Open)
                    {
					if (betVM.Helpers.IsUserOnTeamBetMaker || betVM.Helpers.IsUserOnTeamOpponent) {
							actionList.Add ("Close Bet");
                        }
                        break;
                    }

				if (bet.Type == BetType.Single || bet.Type == BetType.Round) {
					if (betVM.Helpers.IsUserOnTeamBetMaker) {
							actionList.Add ("Perform Bet");
                        }
                    }
                    
                    break;

                // The losing team records payup; the winning team gets Reminder, plus Record
                // Victory while no victory video exists yet.
                case BetStatus.AwaitingPayup:
				if (betVM.Helpers.IsUserOnTeamLost) {
					actionList.Add ("Record Payup");
				} else if(betVM.Helpers.IsUserOnTeamWon){
					if(betVM.Content.VictoryVideoContentVM ==null)
						actionList.Add("Record Victory");
					actionList.Add ("Reminder");
                    }
                    break;

                // Once payup is accepted, only the winners can still add a victory video, and only
                // if none exists.
                case BetStatus.AcceptedPayup:
				if (betVM.Helpers.IsUserOnTeamWon && betVM.Content.VictoryVideoContentVM == null)
					actionList.Add ("Record Victory");
                    break; 

                default:
                    break;
            }
         
			// Unlike the other sheets, this one shows the bet's title text as its heading.
			var result = await NavigationHelper.CurrentPage.DisplayActionSheet(betVM.Shared.TitleText, "Cancel", null, actionList.ToArray());
            switch (result)
            {
                case "Flag Bet":
				ReportBetCommand.Execute(null);
                    break;

                case "View Full Bet":
				ViewFullBetCommand.Execute(null);
                    break;

                case "Follow":
				FollowBetCommand.Execute(null);
                    break;

                case "Rebet":
				ReBetCommand.Execute(null);
                    break;

                case "Delete Bet":
				DeleteBetCommand.Execute(null);
                    break;

                case "Perform Bet":
				PerformBetCommand.Execute(null);
                    break;

                case "Close Bet":
				CloseBetCommand.Execute(null);
                    break;

                case "Accept Bet":
				AcceptBetCommand.Execute(null);
                    break;

                case "Reject Bet":
				RejectBetCommand.Execute(null);
                    break;

                case "Remind To Accept":
				RemindBetCommand.Execute(null);
                    break;

                case "Reminder":
				RemindBetCommand.Execute(null);
                    break;

                case "Record Payup":
				PayupBetCommand.Execute(null);
                    break;

                case "Record Victory":
				VictoryBetCommand.Execute(null);
                    break;
            }
        }

		/// <summary>
		/// Sheet for a response item: Send Video Message appears only when the creator is
		/// unverified and is not the current customer. Share runs the content's own
		/// TapSocialShareCommand instead of a factory command.
		/// </summary>
		public async void DisplayActionSheetForBet(ContentViewModel contentVM, string customerID = null)
        {
            var actionList = new List<string>();

            bool withCustomer = false;
            if (customerID != null)
            {
                withCustomer = true;
            }

			if (!contentVM.Creator.Verified && contentVM.Creator.Id != AppMain.Customer.Id) {
				actionList.Add ("Send Video Message");
			}        
			actionList.Add("Flag As Inappropriate");
			actionList.Add ("Share Response");
            var result = await NavigationHelper.CurrentPage.DisplayActionSheet(null,
                "Cancel", null, actionList.ToArray());
            switch (result)
            {
                case "Promote":
                    PromoteCommand.Execute(null);
                    break;

                case "Flag As Inappropriate":
				ReportBetCommand.Execute(null);
                    break;

				case "Share Response":
					contentVM.TapSocialShareCommand.Execute(null);
					break;
                
			case "Send Video Message":
				VideoReplyCommand.Execute(null); 
                    break;
            }
        }


		/// <summary>
		/// Sheet for a video reply: it offers only flag and share, and both run through the shared
		/// factory commands.
		/// </summary>
		public async void DisplayActionSheetForBet(VideoReplyViewModel contentVM, string customerID = null)
		{
			var actionList = new List<string>();

			bool withCustomer = false;

			actionList.Add("Flag As Inappropriate");
			actionList.Add ("Share Challenge");
			var result = await NavigationHelper.CurrentPage.DisplayActionSheet(null,
				"Cancel", null, actionList.ToArray());
			switch (result)
			{
          
				case "Flag As Inappropriate":
				ReportBetCommand.Execute(null);
					break;

				case "Share Challenge":
				ShareBetCommand.Execute (null);
					break;
                
			}
		}
    }
}
