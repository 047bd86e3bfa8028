/*
 * Posts reminders about a bet to the app server. Each method first rejects a blank bet id, then
 * builds the shared "bet/{id}/reminder" path through HttpHelper. It fills a Reminder body and
 * awaits HttpHelper.PostAsync with the shared StringContentFactory instance, returning that
 * Response<Reminder> unchanged. The three methods hit the same endpoint and differ only in the
 * Reminder's Type and Pitch.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using NorneRix.Communication;
using NorneRix.Communication.Http;
using NorneRix.DataObjects;

namespace NorneRix.Proxies
{
    public static class ReminderProxy
    {
        /// <summary>
        /// Remind to accept a bet
        /// </summary>
        public static async Task<Response<Reminder>> RemindToAcceptAsync(string betId, CancellationToken token = default(CancellationToken))
        {
            // Null, empty and whitespace-only ids are all rejected before any request is sent, and
            // the parameter name goes in as the exception message.
            if (string.IsNullOrWhiteSpace(betId)) throw new ArgumentException("betId");

            // The id is inserted as given, so "42" becomes "bet/42/reminder".
            string uri = HttpHelper.GetRequestUri(string.Format("bet/{0}/reminder", betId));
            // Accept reminders always carry ReminderPitch.None, so callers cannot choose a pitch
            // here.
            var reminder = new Reminder()
            {
                Type = ReminderType.Accept,
                Pitch = ReminderPitch.None,
            };

            var content = await HttpHelper.PostAsync<Reminder>(uri, StringContentFactory.Instance, reminder, token);

            return content;
        }

        /// <summary>
        /// Remind to close a bet
        /// </summary>
        public static async Task<Response<Reminder>> RemindToCloseAsync(string betId, ReminderPitch pitch, CancellationToken token = default(CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(betId)) throw new ArgumentException("betId");

            string uri = HttpHelper.GetRequestUri(string.Format("bet/{0}/reminder", betId));
            // The caller's pitch is passed through without any check.
            var reminder = new Reminder()
            {
                Type = ReminderType.Close,
                Pitch = pitch,
            };

            Response<Reminder> content = await HttpHelper.PostAsync<Reminder>(uri, StringContentFactory.Instance, reminder, token);

            return content;
        }

        /// <summary>
        /// Remind to pay a bet
        /// </summary>
        public static async Task<Response<Reminder>> RemindToPayAsync(string betId, ReminderPitch pitch, CancellationToken token = default(CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(betId)) throw new ArgumentException("betId");

            string uri = HttpHelper.GetRequestUri(string.Format("bet/{0}/reminder", betId));
            var reminder = new Reminder()
            {
                Type = ReminderType.Pay,
                Pitch = pitch,
            };

            var content = await HttpHelper.PostAsync<Reminder>(uri, StringContentFactory.Instance, reminder, token);

            return content;
        }
    }
}
