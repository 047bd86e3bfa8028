/*
 * Counts playback and sharing hits in memory, per bet id and per response id, and later sends the
 * counts to the server through HitProxy. The first hit calls LazyInit, which hooks app sleep,
 * resume and logout, creates both dictionaries and starts a one-shot timer. When the timer fires,
 * SyncToServer swaps the dictionaries out under the lock and posts them, so the next hit creates
 * fresh dictionaries and a new timer. Sleep and resume also start a sync, and logout drops unsent
 * counts. cacheLock guards the dictionary references that all these paths share.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Xamarin.Forms;

using NorneRix.DataObjects;
using NorneRix.Communication;
using NorneRix.Proxies;

namespace NorneRix.Framework
{
    public static class HitCache
    {
        /// <summary>
        /// Guards the two dictionary references, which are null before the first hit, after each
        /// sync and after logout.
        /// </summary>
        private static readonly object cacheLock = new object();
        private static Dictionary<String, BetHits> betHits = null;
        private static Dictionary<String, Hits> responseHits = null;
        /// <summary>
        /// Set once the AppMain handlers are attached, so later LazyInit calls skip attaching them.
        /// </summary>
        private static bool hasAttachedAppMain = false;

        /// <summary>
        /// Adds one to the counter that matches type for betId, creating a zeroed BetHits entry on
        /// first use; two Impression calls for "b1" leave betHits["b1"].Impressions at 2. The entry
        /// is found under the lock, and the increment runs after the lock is released. A type with
        /// no case still creates the entry, which is then sent with zero counts.
        /// </summary>
        public static void RecordBetHit(String betId, BetHitType type)
        {
            LazyInit();

            BetHits td;

            lock (cacheLock)
            {
                // Runs again under the lock in case a sync or logout cleared the dictionaries
                // since the call above; the lock is re-entrant.
                LazyInit();

                if (betHits.ContainsKey(betId))
                {
                    td = betHits[betId];
                }
                else 
                {
                    td = new BetHits();
                    betHits.Add(betId, td);
                }
            }

            switch (type)
            {
                case BetHitType.AutoPlay:
                    td.AutoPlay++;
                    break;

                case BetHitType.Impression:
                    td.Impressions++;
                    break;

                case BetHitType.PlayedToEnd:
                    td.PlayedToEnd++;
                    break;

                case BetHitType.Replayed:
                    td.Replayed++;
                    break;

                case BetHitType.Shared:
                    td.Shares++;
                    break;

                case BetHitType.Viewed:
                    td.Views++;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Follows the same pattern as RecordBetHit, but for response ids and their Hits counters.
        /// </summary>
        public static void RecordResponseHit(String responseId, BetResponseHitType type)
        {
            LazyInit();

            Hits td;

            lock(cacheLock)
            {
                LazyInit();

                if (responseHits.ContainsKey(responseId))
                {
                    td = responseHits[responseId];
                }
                else 
                {
                    td = new Hits();
                    responseHits.Add(responseId, td);
                }
            }

            switch (type)
            {
                case BetResponseHitType.AutoPlay:
                    td.AutoPlay++;
                    break;

                case BetResponseHitType.Impression:
                    td.Impressions++;
                    break;

                case BetResponseHitType.PlayedToEnd:
                    td.PlayedToEnd++;
                    break;

                case BetResponseHitType.Replayed:
                    td.Replayed++;
                    break;

                case BetResponseHitType.Shared:
                    td.Shares++;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Attaches the AppMain handlers on the first call. It then creates both dictionaries if
        /// they are null and starts the push timer only in that case, since the early return under
        /// the lock skips the timer when the dictionaries already exist.
        /// </summary>
        private static void LazyInit()
        {
            if (!hasAttachedAppMain)
            {
                AppMain.OnSleep += SyncToServerHandler;
                AppMain.OnResume += SyncToServerHandler;
                AppMain.OnLogOut += OnLogOut;

                hasAttachedAppMain = true;
            }

            lock (cacheLock)
            {
                if (betHits != null)
                {
                    return;
                }

                betHits = new Dictionary<String, BetHits>();
                responseHits = new Dictionary<String, Hits>();
            }

            // Returning false makes the timer fire only once. The sync runs on the main thread
            // after HitsPushInterval seconds, and the next hit after that sync starts a new timer.
            Device.StartTimer(TimeSpan.FromSeconds(FrameworkSettings.HitsPushInterval), () =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                        {
                            await SyncToServer();
                        });

                    return false;
                });
        }

        /// <summary>
        /// Dropping the references discards unsent counts. A pending timer then finds betHits null
        /// and does nothing, unless a new hit has recreated the dictionaries by then.
        /// </summary>
        private static void OnLogOut()
        {
            lock (cacheLock) 
            {
                betHits = null;
                responseHits = null;
            }
        }

        private static void SyncToServerHandler(object sender, EventArgs e)
        {
            // Starts the sync without awaiting it, so the event handler returns at once.
            SyncToServer();
        }

        private static async Task SyncToServer()
        {
            if (betHits != null)
            {
                Dictionary<String, BetHits> betHitsToSync = null;
                Dictionary<String, Hits> responseHitsToSync = null;

                lock (cacheLock) 
                {
                    // tally the values in betHits, clear the original and let it be so a new one is created next time there is a hit
                    betHitsToSync = betHits;
                    responseHitsToSync = responseHits;

                    betHits = null;
                    responseHits = null;
                }

                // A logout or another sync may have taken them since the check above.
                if (betHitsToSync == null)
                {
                    return;
                }

                // Posts only the non-empty dictionaries, in parallel when both have entries. It
                // logs a warning for each request whose response is not a success status, and
                // nothing puts the counts back after a failure.
                if (betHitsToSync.Count > 0 && responseHitsToSync.Count > 0)
                {
                    var betHitsTask = HitProxy.CreateAsync(betHitsToSync);
                    var responseHitsTask = HitProxy.CreateAsync(responseHitsToSync);

                    await Task.WhenAll(new Task[]{ betHitsTask, responseHitsTask });

                    if (!betHitsTask.Result.IsSuccessStatusCode)
                    {
                        EventLogHelper.ProxyFailedWarning("HitProxy.CreateAsync(betHitsToSync)", betHitsTask.Result);
                    }

                    if(!responseHitsTask.Result.IsSuccessStatusCode)
                    {
                        EventLogHelper.ProxyFailedWarning("HitProxy.CreateAsync(responseHitsToSync)", responseHitsTask.Result);
                    }
                }
                else if (betHitsToSync.Count > 0)
                {
                    var betHitsTask = HitProxy.CreateAsync(betHitsToSync);

                    await Task.WhenAll(new Task[] { betHitsTask });

                    if (!betHitsTask.Result.IsSuccessStatusCode)
                    {
                        EventLogHelper.ProxyFailedWarning("HitProxy.CreateAsync(betHitsToSync)", betHitsTask.Result);
                    }
                }
                else if(responseHitsToSync.Count > 0)
                {
                    var responseHitsTask = HitProxy.CreateAsync(responseHitsToSync);

                    await Task.WhenAll(new Task[] { responseHitsTask });

                    if(!responseHitsTask.Result.IsSuccessStatusCode)
                    {
                        EventLogHelper.ProxyFailedWarning("HitProxy.CreateAsync(responseHitsToSync)", responseHitsTask.Result);
                    }
                }
            }
        }
    }
}
