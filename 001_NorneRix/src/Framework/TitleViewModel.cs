/*
 * Keeps a list of bet suggestions refreshed from BetSuggestionProxy, merging each server result
 * into the stored collection by Title instead of replacing it. Readers get a snapshot copy taken
 * under a lock through Suggestions. The refresh reports to the base class whether anything new
 * arrived.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using NorneRix.Communication;
using NorneRix.DataObjects;
using NorneRix.Proxies;

namespace NorneRix.Framework
{
    public class TitleViewModel : ManagedViewModel
    {
        protected override TimeSpan ForgroundRefreshRate { get; set; } = new TimeSpan(0, 0, 0, 30);

        private object _suggestionsLock = new object();

        private ObservableCollection<BetSuggestion> _suggestions { get; set; }
        public ObservableCollection<BetSuggestion> Suggestions
        {
            get
            {
                // Each read allocates a new collection copied under the lock, so adding to or
                // removing from the returned collection leaves _suggestions unchanged.
                lock (_suggestionsLock)
                {
                    var local = new List<BetSuggestion>(_suggestions.Count);
                    local.AddRange(_suggestions);
                    return new ObservableCollection<BetSuggestion>(local);
                }
            }
            private set
            {
                lock (_suggestionsLock)
                {
                    _suggestions = value;
                }
            }
        }

        public TitleViewModel()
        {
            Suggestions = new ObservableCollection<BetSuggestion>();
            this.Count = 0;
        }

        public override void Reset()
        {
        }
        private int Count { get; set; }

        protected override async Task RefreshAysnc()
        {
            Response<List<BetSuggestion>> response = await BetSuggestionProxy.GetAsync();

            //server check
            if (!response.IsSuccessStatusCode)
            {
                EventLogHelper.ProxyFailedWarning("BetSuggestionProxy.GetAsync", response);
                return;
            }

            bool addedNew = false;
            foreach (BetSuggestion suggestion in response.Result)
            {
                // Matching is by Title only: a stored suggestion with a null Title never matches,
                // and an incoming one with a null Title is always added. Suggestions missing from
                // the response are never removed.
                BetSuggestion existing = this._suggestions
                    .FirstOrDefault(x => x.Title != null && x.Title.Equals(suggestion.Title));

                if (existing == null)
                {
                    this._suggestions.Add(suggestion);
                    addedNew = true;
                }
                else
                {
                    // Only IsRecent and Order are copied onto a matched suggestion; its other
                    // fields keep the values from when it was first added.
                    existing.IsRecent = suggestion.IsRecent;
                    existing.Order = suggestion.Order;
                }
            }

            RefreshDidSucceed(addedNew);
        }

    }
}
