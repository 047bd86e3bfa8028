/*
 * Drives the submission side of a bet held by a shared BetVM. InitialiseBetAsync creates the bet
 * on the backend in an initialising state. SendBetAsync sets the outgoing status, waits for title
 * and terms uploads, sends contact and Facebook invitations, then creates or updates the bet and
 * stores the returned copy through betVM.SetBet. An exception while sending invitations stops
 * submission before any create or update call. After a successful send, LogBet emits analytics
 * events for teams, shared networks, hashtags, privacy and status, while the invite message text
 * is built from the customer name, the title text and the prize texts.
 */
using System;
using System.Collections.Generic;
using NorneRix.DataObjects;
using NorneRix.App;
using System.Linq;
using System.Threading.Tasks;
using System.Text;
using XLabs.Ioc;

namespace NorneRix.Framework
{
    /// <summary>
    /// Holds no fields of its own; every method reads and writes the bet through the betVM supplied
    /// to the base constructor.
    /// </summary>
    public class CreateBetActionsVM : AbstractBetVM
    {
        #region Public Methods

        public CreateBetActionsVM(BetVM betVM)
            : base(betVM)
        {
            // RefreshOnBet is empty in this class, so this call does nothing here.
            RefreshOnBet();
        }

        public override void RefreshOnBet()
        {
        }

        /// <summary>
        /// Marks the bet Initialising before the create call so that status is what gets sent. On
        /// failure the response is returned as is and the local bet is not replaced; on success the
        /// returned bet is installed and an auto-expiry or manual-end event is logged for the bet
        /// type.
        /// </summary>
        public async Task<Communication.Response<Bet>> InitialiseBetAsync()
        {
            betVM.Bet.Status = BetStatus.Initialising;
            
                var response = await NorneRix.Proxies.BetProxy.CreateAsync(betVM.Bet);
                if (!response.IsSuccessStatusCode)
                {
                    EventLogHelper.ProxyFailedWarning("BetProxy.CreateAsync", response);
                    return response;
                }

                //Bet must be set before flurry logging so the bet difficulty is set, for the expiry date difficulties
                betVM.SetBet(response.Result);

                if (betVM.Bet.AutoExpiry)
                {
                    EventLogHelper.Log(Events.GetBetAutoExpiryEvent(betVM.Bet.Type));
                }
                else
                {
                    EventLogHelper.Log(Events.GetBetManualyEndEvent(betVM.Bet.Type));
                }

                return response;
            }

        public async Task<Communication.Response<Bet>> SendBetAsync()
        {

			Communication.Response<Bet> createResponse = null;
			// Group and Team bets go straight to BettingInProgress; every other team family, for
			// example Runner, starts as WaitingForAccept.
			betVM.Bet.Status = betVM.Bet.TeamFamily == BetTeamFamily.Group || betVM.Bet.TeamFamily == BetTeamFamily.Team ? BetStatus.BettingInProgress : BetStatus.WaitingForAccept;

            EventLogHelper.Log(Events.GetBetSubmittedEvent(betVM.Bet.Type), betVM.Bet);
            betVM.Bet.LastUserChange = DateTime.UtcNow;

			// Title and Terms are cast to CachedContent, which throws if either holds another
			// content type; these awaits hold the send until both uploads have finished.
			await ((CachedContent)betVM.Bet.Title).WaitUntilUploadedAsync ();
			await ((CachedContent)betVM.Bet.Terms).WaitUntilUploadedAsync ();

            // SendSMSInvitesAsync returns false only when an exception reaches its catch; a failed
            // invitation call is logged and skipped, so true does not mean every invite went out.
            var invitesSent = await this.SendSMSInvitesAsync();

            // If we dont send the SMS invites, dont attempt any others
            if (!invitesSent)
            {
                // This failure response carries no Result or Meta, so callers can only see
                // IsSuccessStatusCode being false.
                return new Communication.Response<Bet>()
                    {
                        IsSuccessStatusCode = false
                    };
            }

            invitesSent = await this.SendFacebookInvitesAsync();

            if (!invitesSent)
            {
                return new Communication.Response<Bet>()
                {
                    IsSuccessStatusCode = false
                };
            }

            // remove the teams where the size is 0
            betVM.Bet.Teams = betVM.Bet.Teams.Where(t => t.Members.Count != 0).ToList();

            // The filtered team list is captured before the backend call and put back onto the
            // returned bet further down, so the local teams replace whatever teams the server
            // sends back.
            var teams = betVM.Bet.Teams.ToArray();

            // If the bet has not been created, create it, otherwise update it
            if(betVM.Bet.Id == null)
            {
                createResponse = await NorneRix.Proxies.BetProxy.CreateAsync(betVM.Bet);
                if (!createResponse.IsSuccessStatusCode)
                {
                    EventLogHelper.ProxyFailedWarning("BetProxy.CreateAsync", createResponse);
                }
            }
            else
            {
                createResponse = await NorneRix.Proxies.BetProxy.UpdateAsync(betVM.Bet);
                if (!createResponse.IsSuccessStatusCode)
                {
                    EventLogHelper.ProxyFailedWarning("BetProxy.UpdateAsync", createResponse, betVM.Bet.Id);
                }
            }

            if (!createResponse.IsSuccessStatusCode)
            {
                // On failure the current local bet is re-applied through SetBet, an error event is
                // logged with the response Meta, and the Meta is handed to
                // AppMain.HandleBackendResponse before returning.
                betVM.SetBet(betVM.Bet);
				EventLogHelper.Log (Events.GetBetErrorEvent(betVM.Bet.Type), createResponse.Meta);
                AppMain.HandleBackendResponse(createResponse.Meta);
                return createResponse;
            }

            // SetBet runs twice: first with the server's bet, then again after the captured teams
            // have been restored onto that same object.
            betVM.SetBet(createResponse.Result);

            createResponse.Result.Teams = teams.ToList();
            betVM.SetBet(createResponse.Result);
            if (betVM.Bet.TeamFamily == BetTeamFamily.Runner)
            {
                // CheckFriendshipAsync has an empty body, so this await completes at once.
                await CheckFriendshipAsync();
            }

            // LogBet runs only after a successful send and after SetBet, so it reads the server's
            // bet carrying the local teams.
            this.LogBet();

               return createResponse;
			}

        #endregion

        #region Private Methods

        private async Task CheckFriendshipAsync()
        {
        }

        /// <summary>
        /// Picks every member across all teams who is a potential customer sourced from device
        /// contacts. For each, it registers an Invitation with the backend, stores the returned Id
        /// on the matching bet member, and starts the SMS send without awaiting it.
        /// </summary>
        private async Task<bool> SendSMSInvitesAsync()
        {
            try
            {
                var potentials = betVM.TeamManagement.MembersOfAllTeams.Where(c => c.IsPotentialCustomer && c.PotentialCustomer.PotentialCustomerType == PotentialCustomerType.Contacts).ToList();
                foreach (var potential in potentials)
                {

                    var invite = new Invitation()
                        {
                            Email = potential.PotentialCustomer.Email,
                            PhoneNumber = potential.PotentialCustomer.PhoneNumber,
                            SocialNetworkSource = potential.PotentialCustomer.SourceNetwork,
                        };
                    var response = await NorneRix.Proxies.InvitationProxy.SendAsync(invite);
                    if (!response.IsSuccessStatusCode)
                    {
                        EventLogHelper.ProxyFailedWarning("InvitationProxy.CreateAsync", response);
                        continue;
                    }

                    invite = response.Result;

                    // If GetMember returns null, the next line throws, the catch logs the
                    // exception and the method returns false, which makes SendBetAsync stop.
                    var betMember = betVM.Bet.GetMember(potential.Id);
                    betMember.InvitationId = invite.Id;
                    Task<bool> taskResult = this.betVM.SendSMSAsync(potential, this.GetInviteCopy(), betMember);
                    // The SMS task is not awaited and the continuation is empty, so its result and
                    // any fault never reach this method's catch.
                    taskResult.ContinueWith((previous) =>
                    {
						// No action is required on completion of this task
                    });
                }

                return true;
            }
            catch (Exception ex)
            {
                EventLogHelper.Exception(ex);
                return false;
            }
        }

        /// <summary>
        /// For a multi-side Team bet, one InviteToBetAsync call is made with the keys team0 and
        /// team1, both mapped to AppSettings.BitlyLink, and the per-member loop is skipped.
        /// Otherwise each Facebook-sourced potential customer goes through the same invitation flow
        /// as SMS, with the invitation Id also passed to SendFBRequestAsync.
        /// </summary>
        private async Task<bool> SendFacebookInvitesAsync()
        {
            try
            {
                var potentials = betVM.TeamManagement.MembersOfAllTeams.Where(c => c.IsPotentialCustomer && c.PotentialCustomer.PotentialCustomerType == PotentialCustomerType.Facebook).ToList();
                if (betVM.Bet.TeamFamily == BetTeamFamily.Team && betVM.Bet.IsMultiSideTeam)
                {
                    // The Facebook service is looked up in the XLabs IoC resolver each time this
                    // branch runs.
                    var facebookService = Resolver.Resolve<IFacebookService>();
                    var urls = new Dictionary<string, string>()
                    {
                        {"team0", AppSettings.BitlyLink},
                        {"team1", AppSettings.BitlyLink},
                    };
                    await facebookService.InviteToBetAsync(urls);
                }
                else
                {
                    foreach (var potential in potentials)
                    {

                        var invite = new Invitation()
                            {
                                Email = potential.PotentialCustomer.Email,
                                PhoneNumber = potential.PotentialCustomer.PhoneNumber,
                                SocialNetworkSource = potential.PotentialCustomer.SourceNetwork,
                            };
                        var response = await NorneRix.Proxies.InvitationProxy.SendAsync(invite);
                        if (!response.IsSuccessStatusCode)
                        {
                            EventLogHelper.ProxyFailedWarning("InvitationProxy.CreateAsync", response);
                            continue;
                        }

                        invite = response.Result;

                        var betMember = betVM.Bet.GetMember(potential.Id);
                        betMember.InvitationId = invite.Id;

                        Task<bool> taskResult = this.betVM.SendFBRequestAsync(potential, this.GetInviteCopy(), betMember, invite.Id);
                        taskResult.ContinueWith((previous) =>
                        {
                            // No action is required on completion of this task
                        });
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                EventLogHelper.Exception(ex);
                return false;
            }
        }

        /// <summary>
        /// Joins the bet-maker team's prizes, then the opponent team's, separated by ", ". The loop
        /// stops at the first null or empty text, so later prizes are dropped: texts Pizza, Beer,
        /// "", Cake give "Pizza, Beer". No prizes gives an empty string.
        /// </summary>
        private string PrizesText
        {
            get
            {
                string result = string.Empty;
                var prizes = betVM.TeamManagement.BetMakerTeam.Prizes.Concat(betVM.TeamManagement.OpponentTeam.Prizes);
                foreach (var prize in prizes)
                {
                    if (string.IsNullOrEmpty(prize.Text))
                    {
                        break;
                    }

                    // Because an empty prize ends the loop, result is empty only before the first
                    // prize is added, so this check marks the first item.
                    if (result == string.Empty)
                    {
                        result = prize.Text;
                    }
                    else
                    {
                        result = result + ", " + prize.Text;
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Produces two sentences, for example "{name} challenges you to {title} for Pizza, Beer on
        /// Youbetme. Download here {link} and see what your friends are up to." When there are no
        /// prizes, the "for" clause is left with nothing between "for" and "on".
        /// </summary>
        private string GetInviteCopy()
        {
            var copy = new StringBuilder();

            // AppMain.Customer is cast to Customer, which throws if it holds another type.
            var model = (Customer)AppMain.Customer;
            copy.AppendFormat("{0} challenges you to {1} for {2} on Youbetme.", model.Name, betVM.Shared.TitleText, this.PrizesText);

            copy.AppendFormat(" Download here {0} and see what your friends are up to.", AppSettings.BitlyLink);

            return copy.ToString();
        }

        /// <summary>
        /// Each event-name helper may return null, and that event is then skipped. The privacy,
        /// per-type completed and NewBetCompleted events are logged without any such check.
        /// </summary>
        private void LogBet()
        {
            var team = betVM.Bet.GetTeamBySide(BetTeamSide.BetMaker);
            // The teammate event needs at least two members on the bet-maker side.
            if (team != null && team.Members != null && team.Members.Count > 1)
            {
                var betTeammateEventName = Events.GetBetTeammateEvent(betVM.Bet.Type);
                if (betTeammateEventName != null)
                {
                    EventLogHelper.Log(betTeammateEventName);
                }
            }

            team = betVM.Bet.GetTeamBySide(BetTeamSide.Opponent);
            if (team != null && team.Members != null)
            {
                var betOpponentEventName = Events.GetBetOpponentEvent(betVM.Bet.Type, team.Members);
                if (betOpponentEventName != null)
                {
                    EventLogHelper.Log(betOpponentEventName);
                }
            }

            team = betVM.Bet.GetTeamBySide(BetTeamSide.Audience);
            if (team != null && team.Members != null)
            {
                var betSpectatorEventName = Events.GetBetSpectatorEvent(betVM.Bet.Type);
                if (betSpectatorEventName != null)
                {
                    // The spectator event carries the audience member count, which can be zero
                    // because only a null Members list is excluded.
                    EventLogHelper.Log(betSpectatorEventName, team.Members.Count);
                }
            }

            // The member is looked up by Bet.CustomerId, and the Facebook, Twitter and Tumblr
            // checks below all read that member's EnabledNetworks.
            var me = betVM.Bet.GetMember(betVM.Bet.CustomerId);

            // Facebook
            if (me != null && me.EnabledNetworks.Contains(SocialNetworkType.Facebook))
            {
                var betFacebookEventName = Events.GetBetShareFacebookEvent(betVM.Bet.Type);
                if (betFacebookEventName != null)
                {
                    EventLogHelper.Log(betFacebookEventName);
                }
            }

            // Twitter
            if (me != null && me.EnabledNetworks.Contains(SocialNetworkType.Twitter))
            {
                var betTwitterEventName = Events.GetBetShareTwitterEvent(betVM.Bet.Type);
                if (betTwitterEventName != null)
                {
                    EventLogHelper.Log(betTwitterEventName);
                }
            }

			// Tumblr
			if (me != null && me.EnabledNetworks.Contains(SocialNetworkType.Tumblr))
			{
				var betTumblrEventName = Events.GetBetTumblrEvent(betVM.Bet.Type);
				if (betTumblrEventName != null)
				{
					EventLogHelper.Log(betTumblrEventName);
				}
			}

            if (betVM.Bet.HashTags != null && betVM.Bet.HashTags.Length > 0)
            {
                var hashTagEventName = Events.GetBetHashtagEvent(betVM.Bet.Type);
                if (hashTagEventName != null)
                {
                    EventLogHelper.Log(hashTagEventName);
                }
            }

            EventLogHelper.Log(Events.GetBetPrivacyEvent(betVM.Bet.Type, betVM.Bet.Privacy));

            // Base tracking
			switch (betVM.Bet.Status)
			{
				// unknown - shouldn't happen
				default:
					break;

				// waiting for accept
				case BetStatus.WaitingForAccept:
					// Only WaitingForAccept logs a status-specific event (PendingBet); every other
					// status, including unlisted ones, logs nothing here.
					EventLogHelper.Log(Events.PendingBet, betVM.Bet);
					break;

				// waiting for others
				case BetStatus.WaitingForOthers:
					break;

				// betting in progress
				case BetStatus.BettingInProgress:
					break;

				// betting complete
				case BetStatus.BettingCompleted:
					break;

				// cancelled
				case BetStatus.Cancelled:
					break;

				// rejected
				case BetStatus.Rejected:
					break;

				// created
				case BetStatus.Created:
					break;
			}

			EventLogHelper.Log(Events.GetBetCompletedEvent(betVM.Bet.Type), betVM.Bet);
			EventLogHelper.Log(Events.NewBetCompleted, betVM.Bet);
			if (betVM.Bet.IsFirstBet)
			{
				// This is added on top of the two completion events whenever the bet is flagged as
				// the first one.
				EventLogHelper.Log(Events.FirstBetCompleted, betVM.Bet);
			}
		}

        #endregion
        }
    }
