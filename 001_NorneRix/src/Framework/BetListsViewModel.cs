/*
 * Keeps the signed-in customer's bets sorted into observable lists of view models: one per user
 * status, plus spectating, newsfeed and a master AllBets list. The lists are refreshed by paging
 * bets from BetProxy. Each fetched bet goes through HandleBetRecivedFromProxy, which merges it
 * with any existing view model by Bet.Id. It then goes to UpdateBetInBetLists, which chooses the
 * lists it belongs in from its status and the user's role in it. Every update ends with
 * RefreshBadges, which recounts the bets awaiting notification into Badges. Each list is locked on
 * its own instance around changes, and Reset empties everything and seeds the four badge keys.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using NorneRix.DataFilters;
using NorneRix.DataObjects;
using NorneRix.Proxies;
using NorneRix.Framework;
using NorneRix.Framework.Extentions;
using Xamarin;
using NorneRix.Communication;

namespace NorneRix.Framework
{
    public class BetListsViewModel : ManagedViewModel
    {
        /// <summary>
        /// Passed to BetProxy.GetAsync as the count argument for each page request.
        /// </summary>
        const int kVideoCount = 20;
        const int kPageSize = 20;
        /// <summary>
        /// Pages are numbered from 0, and the loop stops once pageNumber exceeds this value. So one
        /// refresh makes at most six requests: pages 0 through 5.
        /// </summary>
        const int kMaxPages = 5;

        /// <summary>
        /// Overrides the base class refresh interval with ten seconds.
        /// </summary>
        protected override TimeSpan ForgroundRefreshRate { get; set; } = new TimeSpan(0, 0, 0, 10);

        public ObservableCollection<BetVM> UserActiveBets { get; } = new ObservableCollection<BetVM>();

        public ObservableCollection<BetVM> UserHistoryBets { get; } = new ObservableCollection<BetVM>();

        public ObservableCollection<BetVM> UserPayUpBets { get; } = new ObservableCollection<BetVM>();

        public ObservableCollection<BetVM> UserPendingBets { get; } = new ObservableCollection<BetVM>();

        public ObservableCollection<BetVM> SpectatingBets { get; } = new ObservableCollection<BetVM>();

        public ObservableCollection<BetVM> AllBets { get; } = new ObservableCollection<BetVM>();

        public ObservableCollection<BetVM> NewsfeedBets { get; } = new ObservableCollection<BetVM>();

        public ObservableDictionary<BetStatus, int> Badges { get; } = new ObservableDictionary<BetStatus, int>();

        public BetListsViewModel()
        {

        }

        /// <summary>
        /// Each list is cleared under its own lock. Badges is then reseeded so that the four status
        /// keys RefreshBadges assigns exist again with a count of 0.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            lock (UserActiveBets)
                UserActiveBets.Clear();
            lock (UserHistoryBets)
                UserHistoryBets.Clear();
            lock (UserPayUpBets)
                UserPayUpBets.Clear();
            lock (UserPendingBets)
                UserPendingBets.Clear();
            lock (SpectatingBets)
                SpectatingBets.Clear();
            lock (AllBets)
                AllBets.Clear();
            lock (NewsfeedBets)
                NewsfeedBets.Clear();
            lock (Badges)
            {
                Badges.Clear();
                Badges.Add(BetStatus.Pending, 0);
                Badges.Add(BetStatus.Active, 0);
                Badges.Add(BetStatus.Accepted, 0);
                Badges.Add(BetStatus.History, 0);
            }
        }

        /// <summary>
        /// Pages through the customer's bets and feeds each one to HandleBetRecivedFromProxy. It
        /// calls RefreshDidSucceed(true) only after the loop ends with an empty page or the page
        /// limit. A failed page reports false and returns at once, and bets merged from earlier
        /// pages stay in the lists.
        /// </summary>
        protected override async Task RefreshAysnc()
        {
            var filter = new BetListFilter();
            //We want all the bets the user is on
            filter.WithMember = new MemberFilter { CustomerId = AppMain.Customer.Id };

            int pageNumber = 0;

            ITrackHandle handle = null;
            // A MinValue lastRefreshSucceeded marks a refresh with no earlier success, so only
            // that one is timed.
            if (lastRefreshSucceeded == DateTime.MinValue)
            {
                handle = Insights.TrackTime("BootUp: Time of 1st BetListsViewModel added to BetsList");
                handle.Start();
            }

            do
            {


                //in case we have any bets, ask only newly updated bets
                if (lastRefreshSucceeded != DateTime.MinValue)
                    filter.UpdatedAfter = lastRefreshSucceeded;

                // Once a refresh has succeeded, UpdatedAfter limits the results to bets changed
                // since then. An empty first page therefore just means nothing changed.
                Response<PagedResult<Bet>> betsResponse = await BetProxy.GetAsync(filter, pageNumber, kVideoCount, BetHelperVM.StortByBackendRequest);

                if (!betsResponse.IsSuccessStatusCode)
                {
                    EventLogHelper.ProxyFailedWarning("BetProxy.GetAsync", betsResponse);
                    RefreshDidSucceed(false);
                    return;
                }
                else if (betsResponse.Result.Items != null && betsResponse.Result.Items.Count != 0)
                {
                    foreach (Bet bet in betsResponse.Result.Items)
                    {
                        HandleBetRecivedFromProxy(bet);
                        // The timer stops after the first bet has been placed in the lists.
                        // Nulling the handle makes sure Stop runs once per timed refresh.
                        if (handle != null)
                        {
                            handle.Stop();
                            handle = null;
                        }
                    }
                }
                else
                {//No change to the users bets since last refresh
                    // An empty or null item list is the only exit besides the page limit. A short
                    // page that still has items does not stop the loop.
                    break;
                }

                pageNumber++;

                //Exit the control loop if this goes past our max pages
                // Handles if we have a large ammount of unloaded bets
                if (pageNumber > kMaxPages)
                    break;

            } while (true); // exit contorl condition

            RefreshDidSucceed(true);
        }

        /// <summary>
        /// Static, so every instance shares this one lock when merging bets received from the
        /// proxy.
        /// </summary>
        static object addBetLock = new object();

        /// <summary>
        /// Reusing the view model already in AllBets for this Bet.Id keeps one instance per bet,
        /// and later Remove(betVM) calls pass that instance. Because addToNewsfeed defaults to
        /// false, a refresh call clears IsNewsfeedItem. UpdateBetInBetLists then drops the bet from
        /// NewsfeedBets. IsSponsored and IsTrending are only overwritten when the bet is added to
        /// the newsfeed.
        /// </summary>
        public void HandleBetRecivedFromProxy(Bet bet, bool addToNewsfeed = false, bool isSponsored = false, bool isTrending = false)
        {
            lock (addBetLock)
            {
                BetVM vm = AllBets.FirstOrDefault(x => x.Bet.Id == bet.Id);

                if (vm != null)
                {
                    vm.SetBet(bet);
                }
                else
                {
                    vm = new BetVM(bet);
                }
                vm.NewsfeedItem.IsNewsfeedItem = addToNewsfeed;
                if (addToNewsfeed)
                {
                    vm.NewsfeedItem.IsSponsored = isSponsored;
                    vm.NewsfeedItem.IsTrending = isTrending;
                }

                UpdateBetInBetLists(vm);
            }
        }

        /// <summary>
        /// Removes the bet from the user lists first, then from NewsfeedBets, then from AllBets.
        /// Each list is taken under its own lock.
        /// </summary>
        void RemoveFromEveryList(BetVM betVM)
        {
            RemoveFromUserLists(betVM);

            lock (NewsfeedBets)
            {
                if (NewsfeedBets.FirstOrDefault(x => x.Bet.Id == betVM.Bet.Id) != null)
                    NewsfeedBets.Remove(betVM);
            }

            lock (AllBets)
            {
                if (AllBets.FirstOrDefault(x => x.Bet.Id == betVM.Bet.Id) != null)
                    AllBets.Remove(betVM);
            }
        }

        /// <summary>
        /// Each user list is searched by Bet.Id, and whatever entry matches is removed. This is how
        /// a bet is taken out of its old status list before it goes into a new one.
        /// </summary>
        void RemoveFromUserLists(BetVM betVM)
        {
            lock (UserPendingBets)
            {
                var betMgUserPending = UserPendingBets.Where(x => x.Bet.Id == betVM.Bet.Id).FirstOrDefault();
                if (betMgUserPending != null)
                    UserPendingBets.Remove(betMgUserPending);
            }

            lock (UserActiveBets)
            {
                var betMgUserActive = UserActiveBets.Where(x => x.Bet.Id == betVM.Bet.Id).FirstOrDefault();
                if (betMgUserActive != null)
                    UserActiveBets.Remove(betMgUserActive);
            }

            lock (UserPayUpBets)
            {
                var betMgUserPayUp = UserPayUpBets.Where(x => x.Bet.Id == betVM.Bet.Id).FirstOrDefault();
                if (betMgUserPayUp != null)
                    UserPayUpBets.Remove(betMgUserPayUp);
            }

            lock (UserHistoryBets)
            {
                var betMgUserHistory = UserHistoryBets.Where(x => x.Bet.Id == betVM.Bet.Id).FirstOrDefault();
                if (betMgUserHistory != null)
                    UserHistoryBets.Remove(betMgUserHistory);
            }
        }

        /// <summary>
        /// Decides which lists a bet belongs in. A bet that is concluded, refunded or a
        /// non-challenge open bet is removed everywhere. So is a bet where the user is on neither
        /// team, not spectating and it is not a newsfeed item. Any other bet is kept in AllBets and
        /// then placed in newsfeed, spectating and user status lists. Badges are recounted on every
        /// path.
        /// </summary>
        public void UpdateBetInBetLists(BetVM betVM)
        {
            bool isConcluded = betVM.Bet.Status == BetStatus.Concluded || betVM.Bet.Status == BetStatus.Refunded;

            //Even if the viewer has not yet placed a wager, Once their in the Arena the bet should be removed from the newsfeed
            if (!betVM.RalviBex.IsChallenge && betVM.Bet.Status == BetStatus.Open)
                isConcluded = true;

            if (isConcluded)
            {
                RemoveFromEveryList(betVM);

                RefreshBadges();
                return;
            }

            // Being on either the maker's or the opponent's team is what qualifies a bet for the
            // user status lists.
            bool onATeam = betVM.Helpers.IsUserOnTeamBetMaker || betVM.Helpers.IsUserOnTeamOpponent;

            bool isSpectating = betVM.Helpers.IsUserOnTeamAudience;

            bool isNewsfeedItem = betVM.NewsfeedItem.IsNewsfeedItem;

            if (!onATeam && (!isSpectating && !isNewsfeedItem))
            {
                RemoveFromEveryList(betVM);

                RefreshBadges();
                return;
            }

            lock (AllBets)
            {
                if (AllBets.FirstOrDefault(x => x.Bet.Id == betVM.Bet.Id) == null)
                    AllBets.Add(betVM);
            }



            #region Newsfeed
            if (isNewsfeedItem)
            {
                lock (NewsfeedBets)
                {
                    // NewsfeedBets is ordered as sponsored bets, then trending, then normal. For
                    // example, with [S, S, T, N] the sponsored limit is 2 and the trending limit
                    // is 3. With no trending entries, the trending limit falls back to the
                    // sponsored limit.
                    BetVM lastSponsoredBet = NewsfeedBets
                    .LastOrDefault(x => x.NewsfeedItem.IsSponsored);
                    int sponsoredLimmitInList = lastSponsoredBet != null ? NewsfeedBets.IndexOf(lastSponsoredBet) + 1 : 0;

                    BetVM lastTrendingBet = NewsfeedBets
                    .LastOrDefault(x => x.NewsfeedItem.IsTrending);
                    int trendingLimmitInList = lastTrendingBet != null ? NewsfeedBets.IndexOf(lastTrendingBet) + 1 : sponsoredLimmitInList;


                    // A new sponsored bet is inserted at the sponsored limit. Any other new bet is
                    // inserted at the trending limit, so it sits at the top of the normal block.
                    if (NewsfeedBets.FirstOrDefault(x => x.Bet.Id == betVM.Bet.Id) == null)
                    {
                        if (!betVM.NewsfeedItem.IsSponsored && !betVM.NewsfeedItem.IsSponsored)
                            NewsfeedBets.Insert(trendingLimmitInList, betVM);
                        else if (betVM.NewsfeedItem.IsSponsored)
                            NewsfeedBets.Insert(sponsoredLimmitInList, betVM);
                        else if (betVM.NewsfeedItem.IsTrending)
                            NewsfeedBets.Insert(trendingLimmitInList, betVM);
                    }
                    else
                    {
                        // Existing sponsored or trending entries only move up to their limit,
                        // never down. An entry that is now normal but still sits above the
                        // trending limit moves to limit minus one. Taking it out of its earlier
                        // slot shifts the later items down by one. For example, in [S, X, T, N]
                        // where X became normal, the limit is 3, so X moves from index 1 to 2,
                        // giving [S, T, X, N].
                        int curIndex = NewsfeedBets.IndexOf(betVM);
                        if (betVM.NewsfeedItem.IsSponsored && curIndex > sponsoredLimmitInList)
                            NewsfeedBets.Move(curIndex, sponsoredLimmitInList);
                        else if (betVM.NewsfeedItem.IsTrending && curIndex > trendingLimmitInList)
                            NewsfeedBets.Move(curIndex, trendingLimmitInList);
                        //If this has been made a normal bet, but is still in the wrong spot
                        else if (curIndex < trendingLimmitInList && !betVM.NewsfeedItem.IsSponsored && !betVM.NewsfeedItem.IsTrending)
                            NewsfeedBets.Move(curIndex, trendingLimmitInList - 1);
                    }
                }
            }
            else
            {
                lock (NewsfeedBets)
                {
                    if (NewsfeedBets.FirstOrDefault(x => x.Bet.Id == betVM.Bet.Id) != null)
                        NewsfeedBets.Remove(betVM);
                }
            }
            #endregion

            lock (SpectatingBets)
            {
                // Spectating membership follows IsUserOnTeamAudience alone. The bet is added
                // through AddItem, keyed on SortByDateTime.
                if (isSpectating)
                {
                    if (SpectatingBets.FirstOrDefault(x => x.Bet.Id == betVM.Bet.Id) == null)
                        SpectatingBets.AddItem(x => x.Helpers.SortByDateTime, betVM);
                }
                else
                {
                    if (SpectatingBets.FirstOrDefault(x => x.Bet.Id == betVM.Bet.Id) != null)
                        SpectatingBets.Remove(betVM);
                }
            }

            // Each status block first clears the bet from every user list, then adds it to its own
            // list. A bet therefore sits in at most one of them. Blocks are skipped when the bet
            // is already in the target list. Statuses that match no block leave the user lists as
            // they were.
            if (onATeam)
            {
                #region Pending Challenges
                if (betVM.Bet.Status == BetStatus.Pending && UserPendingBets.FirstOrDefault(x => x.Bet.Id == betVM.Bet.Id) == null)
                {
                    RemoveFromUserLists(betVM);
                    lock (UserPendingBets)
                        UserPendingBets.AddItem(x => x.Helpers.SortDateTime, betVM);
                }
                #endregion

                #region Active Challenges
                if (betVM.Bet.Status == BetStatus.Active && UserActiveBets.FirstOrDefault(x => x.Bet.Id == betVM.Bet.Id) == null)
                {
                    RemoveFromUserLists(betVM);
                    lock (UserActiveBets)
                        UserActiveBets.AddItem(x => x.Helpers.SortDateTime, betVM);
                }
                #endregion

                #region Challenges Pay Up
                if (betVM.Bet.Status == BetStatus.Accepted && UserPayUpBets.FirstOrDefault(x => x.Bet.Id == betVM.Bet.Id) == null)
                {
                    RemoveFromUserLists(betVM);
                    lock (UserPayUpBets)
                        UserPayUpBets.AddItem(x => x.Helpers.SortDateTime, betVM);
                }
                #endregion

                #region History Challenges
                // Both History and Expired bets go into UserHistoryBets.
                if (betVM.Bet.Status == BetStatus.History || betVM.Bet.Status == BetStatus.Expired)
                {
                    if (UserHistoryBets.FirstOrDefault(x => x.Bet.Id == betVM.Bet.Id) == null)
                    {
                        RemoveFromUserLists(betVM);
                        lock (UserHistoryBets)
                            UserHistoryBets.AddItem(x => x.Helpers.SortDateTime, betVM);
                    }
                }
                #endregion
            }
            else
            {
                //Verify this bet has been removed from the results
                RemoveFromUserLists(betVM);
            }

            RefreshBadges();
        }

        /// <summary>
        /// Returns early while AllBets is empty, which leaves the previous Badges values in place.
        /// Otherwise, for each user list it counts bets whose status matches that list, that list
        /// the customer as a member, and whose notification status is Pending. The history count
        /// matches BetStatus.History only.
        /// </summary>
        void RefreshBadges()
        {
            lock (this.AllBets)
            {
                if (this.AllBets.Count == 0)
                    return;
            }

            int challengesBadge;
            lock (UserPendingBets)
            {
                challengesBadge =
                    UserPendingBets
               .Where(b => b.Bet.Status == BetStatus.Pending && b.Bet.GetMember(AppMain.Customer.Id) != null)
               .Count(bet => bet.Bet.EdgeData.NotificationStatus == BetNotificationStatus.Pending);
            }

            int activeChallengesBadge;
            lock (UserActiveBets)
            {
                activeChallengesBadge =
                  UserActiveBets
                . Where(b => b.Bet.Status == BetStatus.Active && b.Bet.GetMember(AppMain.Customer.Id) != null)
                . Count(bet => bet.Bet.EdgeData.NotificationStatus == BetNotificationStatus.Pending);
            }

            int payUpsBadge;
            lock (UserPayUpBets)
            {
                payUpsBadge =
                    UserPayUpBets
                    .Where(b => b.Bet.Status == BetStatus.Accepted && b.Bet.GetMember(AppMain.Customer.Id) != null)
                    .Count(bet => bet.Bet.EdgeData.NotificationStatus == BetNotificationStatus.Pending);
            }

            int historyBadge;
            lock (UserHistoryBets)
            {
                historyBadge =
                    UserHistoryBets
                    .Where(b => b.Bet.Status == BetStatus.History && b.Bet.GetMember(AppMain.Customer.Id) != null)
                    .Count(bet => bet.Bet.EdgeData.NotificationStatus == BetNotificationStatus.Pending);
            }

            // Overwrites the four keys that Reset seeds, all under one lock so that readers of
            // Badges see one consistent set.
            lock (Badges)
            {
                Badges[BetStatus.Pending] = challengesBadge;
                Badges[BetStatus.Active] = activeChallengesBadge;
                Badges[BetStatus.Accepted] = payUpsBadge;
                Badges[BetStatus.History] = historyBadge;
            }
        }
    }
}
