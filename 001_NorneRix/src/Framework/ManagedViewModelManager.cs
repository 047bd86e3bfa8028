/*
 * Keeps one shared instance of each of five view models and drives their refresh cycle.
 * Initialize, meant to run once, registers cross-thread synchronization on the bound collections
 * and subscribes to AppMain.OnCustomerPopulated. Each time that event fires, every view model is
 * reset and then refreshed, and a new token is stored in gloablGuid. While logged in, a
 * five-second timer then asks every view model to refresh if needed. HandleLogOut empties the
 * token, which stops that timer on its next tick, and clears the bet lists.
 */
using System;
using System.Collections.ObjectModel;
using Newtonsoft.Json;
using NorneRix.DataFilters;
using NorneRix.DataObjects;
using NorneRix.Proxies;
using Xamarin.Forms;

namespace NorneRix.Framework {
    public static class ManagedViewModelManager {
        public static readonly SportEventsViewModel SportEventsViewModel = new SportEventsViewModel();
        public static readonly NewsfeedViewModel NewsfeedViewModel = new NewsfeedViewModel();
        public static readonly TitleViewModel TitleViewModel = new TitleViewModel();
        public static readonly OpponentsViewModel OpponentsViewModel = new OpponentsViewModel();
        public static readonly BetListsViewModel BetListsViewModel = new BetListsViewModel();

        /// <summary>
        /// This array sets the order of reset and refresh, and only view models listed here are
        /// reset on population or polled by the timer.
        /// </summary>
        private static readonly ManagedViewModel[] allLiveDataTypes = new ManagedViewModel[] { SportEventsViewModel, NewsfeedViewModel, TitleViewModel, OpponentsViewModel, BetListsViewModel };

        public static void HandleLogOut() {
            // Once the token is empty, the running timer's captured token no longer matches, so
            // its next tick returns false and polling ends.
            gloablGuid = string.Empty;
            // The other view models keep their data here; they are reset only when
            // OnCustomerPopulated fires again.
            BetListsViewModel.AllBets.Clear();
            BetListsViewModel.Badges.Clear();
            BetListsViewModel.NewsfeedBets.Clear();
            BetListsViewModel.SpectatingBets.Clear();
            BetListsViewModel.UserActiveBets.Clear();
            BetListsViewModel.UserHistoryBets.Clear();
            BetListsViewModel.UserPayUpBets.Clear();
            BetListsViewModel.UserPendingBets.Clear();
        }

        private static void LockObservableCollectionsChanges() {
            // With a null context, Xamarin.Forms calls this callback whenever it touches the
            // collection, and the callback takes a lock on the collection object itself. This
            // serializes binding access with any other code that locks the same instance while
            // changing it off the UI thread.
            BindingBase.EnableCollectionSynchronization(BetListsViewModel.UserActiveBets, null, (Collection, Context, Action, WriteAccess) => {
                lock (Collection) {
                    Action.Invoke();
                }
            });
            BindingBase.EnableCollectionSynchronization(BetListsViewModel.UserPendingBets, null, (Collection, Context, Action, WriteAccess) => {
                lock (Collection) {
                    Action.Invoke();
                }
            });
            BindingBase.EnableCollectionSynchronization(BetListsViewModel.UserPayUpBets, null, (Collection, Context, Action, WriteAccess) => {
                lock (Collection) {
                    Action.Invoke();
                }
            });
            BindingBase.EnableCollectionSynchronization(BetListsViewModel.UserHistoryBets, null, (Collection, Context, Action, WriteAccess) => {
                lock (Collection) {
                    Action.Invoke();
                }
            });
            BindingBase.EnableCollectionSynchronization(BetListsViewModel.SpectatingBets, null, (Collection, Context, Action, WriteAccess) => {
                lock (Collection) {
                    Action.Invoke();
                }
            });
            BindingBase.EnableCollectionSynchronization(BetListsViewModel.AllBets, null, (Collection, Context, Action, WriteAccess) => {
                lock (Collection) {
                    Action.Invoke();
                }
            });
            BindingBase.EnableCollectionSynchronization(BetListsViewModel.NewsfeedBets, null, (Collection, Context, Action, WriteAccess) => {
                lock (Collection) {
                    Action.Invoke();
                }
            });
            BindingBase.EnableCollectionSynchronization(TitleViewModel.Suggestions, null, (Collection, Context, Action, WriteAccess) => {
                lock (Collection) {
                    Action.Invoke();
                }
            });
            BindingBase.EnableCollectionSynchronization(OpponentsViewModel.Contacts, null, (Collection, Context, Action, WriteAccess) => {
                lock (Collection) {
                    Action.Invoke();
                }
            });
            BindingBase.EnableCollectionSynchronization(OpponentsViewModel.FacebookFriends, null, (Collection, Context, Action, WriteAccess) => {
                lock (Collection) {
                    Action.Invoke();
                }
            });
            BindingBase.EnableCollectionSynchronization(OpponentsViewModel.ContactsAndFacebookFriends, null, (Collection, Context, Action, WriteAccess) => {
                lock (Collection) {
                    Action.Invoke();
                }
            });
            BindingBase.EnableCollectionSynchronization(OpponentsViewModel.RecentCustomers, null, (Collection, Context, Action, WriteAccess) => {
                lock (Collection) {
                    Action.Invoke();
                }
            });
            BindingBase.EnableCollectionSynchronization(BetListsViewModel.Badges, null, (Collection, Context, Action, WriteAccess) => {
                lock (Collection) {
                    Action.Invoke();
                }
            });

            // Sport event collections are registered the same way, so they too may be updated from
            // background work while bound.
            BindingBase.EnableCollectionSynchronization(SportEventsViewModel.SportEvents, null, (Collection, Context, Action, WriteAccess) => {
                lock (Collection) {
                    Action.Invoke();
                }
            });
            BindingBase.EnableCollectionSynchronization(SportEventsViewModel.AvailableSportEventsTitle, null, (Collection, Context, Action, WriteAccess) => {
                lock (Collection) {
                    Action.Invoke();
                }
            });
            BindingBase.EnableCollectionSynchronization(SportEventsViewModel.SportLeages, null, (Collection, Context, Action, WriteAccess) => {
                lock (Collection) {
                    Action.Invoke();
                }
            });
            BindingBase.EnableCollectionSynchronization(SportEventsViewModel.ListOfSportsEventsBySport, null, (Collection, Context, Action, WriteAccess) => {
                lock (Collection) {
                    Action.Invoke();
                }
            });

        }
        /// <summary>
        /// Holds the token of the current polling timer; it is empty before the first population
        /// and after logout.
        /// </summary>
        public static string gloablGuid = string.Empty;
        public static void Initialize() {
            try {
                // Any exception is swallowed. If one registration throws, the collections after it
                // stay unsynchronized, but the event subscription below still happens.
                LockObservableCollectionsChanges();
            } catch { }
            AppMain.OnCustomerPopulated += () => {
                // All view models are reset before any is refreshed, and then each refreshes once
                // at once rather than waiting for the first timer tick.
                foreach (var stalestViewModel in allLiveDataTypes) {
                    stalestViewModel.Reset();
                }

                foreach (var vm in allLiveDataTypes) {
                    vm.RefreshIfNeeded();
                }

                // Each population gets a new token. For example, population A stores token a and
                // starts a timer, then population B stores b; on A's next tick, a differs from b,
                // so A's timer returns false and only B's keeps polling.
                var newGuid = Guid.NewGuid().ToString();
                gloablGuid = newGuid;

                if (AppMain.IsLoggedIn) {
                    // Returning true schedules the next tick in five seconds, and returning false
                    // stops the timer. The timer also stops as soon as IsLoggedIn turns false,
                    // even if the token still matches.
                    Device.StartTimer(TimeSpan.FromSeconds(5), () => {
                        if (newGuid != gloablGuid || !AppMain.IsLoggedIn) {
                            return false;
                        }
                        // The refresh is queued on the main thread, and the timer returns true
                        // without waiting for it to finish.
                        Device.BeginInvokeOnMainThread(() => {
                            foreach (var vm in allLiveDataTypes) {
                                vm.RefreshIfNeeded();
                            }
                        }); return true;
                    });
                }
            };
        }
    }
}
