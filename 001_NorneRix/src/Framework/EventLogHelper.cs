/*
 * Sends analytics events and error reports from the app to two sinks: a Flurry service resolved
 * through the Xamarin.Forms DependencyService, and Xamarin Insights. Each Log overload turns one
 * domain object into a flat string dictionary via a matching GetData overload, then forwards the
 * same event name and data to both sinks. The ProxyFailedWarning overloads and WarningEventAsync
 * report failed calls as warning-severity exceptions on a background task. Init should run before
 * logging so the Flurry session is started; every Flurry call is skipped when no IFlurryService
 * implementation was resolved.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using NORDEMEX.SDK;
using NorneRix.App;
using NorneRix.Communication;
using NorneRix.DataObjects;
using Xamarin;
using Xamarin.Forms;

namespace NorneRix.Framework
{
    public static class EventLogHelper
    {


        #region Fields

        /// <summary>
        /// Gates every Insights call in the class. It is a mutable static that starts as true, so
        /// switching it off silences Insights but leaves Flurry logging running.
        /// </summary>
        static bool LogToInsights = true;
        /// <summary>
        /// Set once in the static constructor. It stays null when the platform registered no
        /// IFlurryService, which is why every method checks it before use.
        /// </summary>
        private static IFlurryService flurryService;
        #endregion

        #region Ctor

        /// <summary>
        /// Runs before the first use of any member of the class, so the Flurry lookup happens once
        /// per process. The GlobalInstance fetch target makes DependencyService hand back a shared
        /// instance rather than creating a new one per call.
        /// </summary>
        static EventLogHelper()
        {
            flurryService = DependencyService.Get<IFlurryService>(DependencyFetchTarget.GlobalInstance);
        }
        #endregion



        #region Helpers

        /// <summary>
        /// Starts the Flurry session with the key from AppSettings. Events logged before this call
        /// reach Flurry without a started session, so call it at app start-up.
        /// </summary>
        public static void Init()
        {
            if (flurryService != null)
            {
                flurryService.StartSession(AppSettings.FlurryId);
            }
        }

        /// <summary>
        /// Tags later Flurry events with the given user id. Insights is not told about the user
        /// here.
        /// </summary>
        public static void SetUserId(string id)
        {
            if (flurryService != null)
            {
                flurryService.SetUserId(id);
            }
        }
        /// <summary>
        /// Passes the device position and its accuracy through to Flurry unchanged. It is a no-op
        /// when Flurry is unavailable.
        /// </summary>
        public static void SetLocation(double latitude, double longitude, float horizontalAccuracy, float verticalAccuracy)
        {
            if (flurryService != null)
            {
                flurryService.SetLocation(latitude, longitude, horizontalAccuracy, verticalAccuracy);
            }
        }

        #endregion


        #region Log Methods

        /// <summary>
        /// Like every Log overload, it calls GetData once per sink, so each sink gets its own
        /// dictionary. A null customer yields an empty dictionary rather than an exception.
        /// </summary>
        public static void Log(string eventName, Customer customer)
        {
            if (flurryService != null)
            {
                flurryService.LogEvent(eventName, GetData(customer));
            }

            if (LogToInsights)
            {
                Insights.Track(eventName, GetData(customer));
            }
        }


        public static void Log(string eventName, CustomerLight customer)
        {
            if (flurryService != null)
            {
                flurryService.LogEvent(eventName, GetData(customer));
            }

            if (LogToInsights)
            {
                Insights.Track(eventName, GetData(customer));
            }
        }

        public static void Log(string eventName, Bet bet)
        {
            if (flurryService != null)
            {
                flurryService.LogEvent(eventName, GetData(bet));
            }

            if (LogToInsights)
            {
                Insights.Track(eventName, GetData(bet));
            }
        }

        public static void Log(string eventName, BetPost post)
        {
            if (flurryService != null)
            {
                flurryService.LogEvent(eventName, GetData(post));
            }

            if (LogToInsights)
            {
                Insights.Track(eventName, GetData(post));
            }
        }

        public static void Log(string eventName, SocialNetwork network)
        {
            if (flurryService != null)
            {
                flurryService.LogEvent(eventName, GetData(network));
            }

            if (LogToInsights)
            {
                Insights.Track(eventName, GetData(network));
            }
        }

        public static void Log(string eventName, ValidationResult result)
        {
            if (flurryService != null)
            {
                flurryService.LogEvent(eventName, GetData(result));
            }

            if (LogToInsights)
            {
                Insights.Track(eventName, GetData(result));
            }
        }


        /// <summary>
        /// A null value is logged as an empty string under the key "Value".
        /// </summary>
        public static void Log(string eventName, string value)
        {
            if (flurryService != null)
            {
                flurryService.LogEvent(eventName, GetData(value));
            }

            if (LogToInsights)
            {
                Insights.Track(eventName, GetData(value));
            }
        }

        /// <summary>
        /// Copies an IDictionary into a new concrete Dictionary so the result can be mutated and
        /// captured by a background task without touching the caller's instance. Keys are unique in
        /// the source, so Add never sees a duplicate here.
        /// </summary>
        private static Dictionary<string, string> CovertDictionary(IDictionary<string, string> input)
        {
            Dictionary<string, string> converted = new Dictionary<string, string>();
            foreach (KeyValuePair<string,string> pair in input)
            {
                converted.Add(pair.Key, pair.Value);
            }

            return converted;
        }

        /// <summary>
        /// Merges input into existing in place. A key already present is prefixed with dots until
        /// it is free, so no entry is lost. For example, merging Message into a dictionary that
        /// already holds Message and .Message stores it as ..Message.
        /// </summary>
        private static void CovertAndConcatDictionary(Dictionary<string, string> existing, IDictionary<string, string> input)
        {

            foreach (KeyValuePair<string, string> pair in input)
            {
                string key = pair.Key;
                while (existing.ContainsKey(key))
                {
                    key = "." + key;
                }
                existing.Add(key, pair.Value);
            }
        }

        private static void DebugWrite(string error, Dictionary<string, string> data)
        {
            foreach (var kvp in data)
            {
            }
        }


        /// <summary>
        /// Serves as a named exception object handed to Insights.Report, carrying the failing
        /// call's name as its message. Nothing in this class throws it; it only labels warning
        /// reports.
        /// </summary>
        class ProxyCallFailedException : Exception
        {
            public ProxyCallFailedException(string s) : base(s)
            { }
        }


        /// <summary>
        /// The return value is decided synchronously: true only when SDKError builds an error from
        /// the response and that error says it should be shown. A null from FromResponse yields
        /// false. The report itself runs on a pool thread, and the caller does not wait for it.
        /// </summary>
        public static bool ProxyFailedWarning(string proxyFunctionName, Response response)
        {
            bool show_error_message_to_user = SDKError.FromResponse(response)?.ShowError() ?? false;

            // GetData(Response) always builds a Dictionary, so the as-cast never yields null. The
            // copy is made before Task.Run so the closure captures a fixed dictionary.
            var dict = CovertDictionary(GetData(response) as Dictionary<string, string>);
            DebugWrite(proxyFunctionName, dict);

            Task.Run(() =>
            {
                Exception generic = new ProxyCallFailedException(proxyFunctionName);
                if (LogToInsights)
                {
                    Insights.Report(generic, dict, Insights.Severity.Warning);
                }

                if (flurryService != null)
                {
                    // Flurry gets a fresh StatusCode and Message dictionary, not the copied dict
                    // that Insights receives.
                    flurryService.LogEvent(proxyFunctionName, GetData(response));
                }

            });

            return show_error_message_to_user;
        }


        /// <summary>
        /// Insights receives the string parameter under Value merged with the response's StatusCode
        /// and Message. For example, param "abc" with a 404 response gives Value=abc,
        /// StatusCode=404 and the response message. Flurry still receives only the response data.
        /// </summary>
        public static bool ProxyFailedWarning(string proxyFunctionName, Response response, string param)
        {
            bool show_error_message_to_user = SDKError.FromResponse(response)?.ShowError() ?? false;

            // The parameter's data goes in first. On a key clash the response fields are the ones
            // renamed with a leading dot.
            var dict = CovertDictionary(GetData(param) as Dictionary<string, string>);
            CovertAndConcatDictionary(dict, GetData(response));
            DebugWrite(proxyFunctionName, dict);


            Task.Run(() =>
            {
                Exception generic = new ProxyCallFailedException(proxyFunctionName);
                if (LogToInsights)
                {
                    Insights.Report(generic, dict, Insights.Severity.Warning);
                }

                if (flurryService != null)
                {
                    flurryService.LogEvent(proxyFunctionName, GetData(response));
                }
            });

            return show_error_message_to_user;
        }


        /// <summary>
        /// Same flow as the string overload. The Insights payload starts with the post's Id (when
        /// not blank), BetId, Text and Image, and the response's StatusCode and Message are
        /// appended; these key sets do not overlap, so no renaming occurs.
        /// </summary>
        public static bool ProxyFailedWarning(string proxyFunctionName, Response response, BetPost param)
        {
            bool show_error_message_to_user = SDKError.FromResponse(response)?.ShowError() ?? false;

            var dict = CovertDictionary(GetData(param) as Dictionary<string, string>);
            CovertAndConcatDictionary(dict, GetData(response));
            DebugWrite(proxyFunctionName, dict);


            Task.Run(() =>
            {
                Exception generic = new ProxyCallFailedException(proxyFunctionName);
                if (LogToInsights)
                {
                    Insights.Report(generic, dict, Insights.Severity.Warning);
                }

                if (flurryService != null)
                {
                    flurryService.LogEvent(proxyFunctionName, GetData(response));
                }
            });

            return show_error_message_to_user;
        }


        /// <summary>
        /// The integer is sent as its ToString() text under the key Value.
        /// </summary>
        public static void Log(string eventName, int value)
        {
            if (flurryService != null)
            {
                flurryService.LogEvent(eventName, GetData(value));
            }

            if (LogToInsights)
            {
                Insights.Track(eventName, GetData(value));
            }
        }

        public static void Log(string eventName, MetaData meta)
        {
            if (flurryService != null)
            {
                flurryService.LogEvent(eventName, GetData(meta));
            }

            if (LogToInsights)
            {
                Insights.Track(eventName, GetData(meta));
            }
        }

        public static void Log(string eventName, NorneRix.DataObjects.Device device)
        {
            if (flurryService != null)
            {
                flurryService.LogEvent(eventName, GetData(device));
            }

            if (LogToInsights)
            {
                Insights.Track(eventName, GetData(device));
            }
        }

        public static void Log(string eventName, League league)
        {
            if (flurryService != null)
            {
                flurryService.LogEvent(eventName, GetData(league));
            }

            if (LogToInsights)
            {
                Insights.Track(eventName, GetData(league));
            }
        }

        public static void Log(string eventName, SportEvent game)
        {
            if (flurryService != null)
            {
                flurryService.LogEvent(eventName, GetData(game));
            }

            if (LogToInsights)
            {
                Insights.Track(eventName, GetData(game));
            }
        }


        public static void Log(string eventName, List<string> items)
        {
            if (flurryService != null)
            {
                flurryService.LogEvent(eventName, GetData(items));
            }

            if (LogToInsights)
            {
                Insights.Track(eventName, GetData(items));
            }
        }

        public static void Log(string eventName, Invitee invitee)
        {
            if (flurryService != null)
            {
                flurryService.LogEvent(eventName, GetData(invitee));
            }

            if (LogToInsights)
            {
                Insights.Track(eventName, GetData(invitee));
            }
        }

        public static void Log(string eventName, List<Invitee> invitees)
        {
            if (flurryService != null)
            {
                flurryService.LogEvent(eventName, GetData(invitees));
            }

            if (LogToInsights)
            {
                Insights.Track(eventName, GetData(invitees));
            }
        }


        /// <summary>
        /// The caller's dictionary goes to both sinks as is, with no copy or null handling.
        /// </summary>
        public static void Log(string eventName, IDictionary<string, string> parametersDictionary)
        {
            if (flurryService != null)
            {
                flurryService.LogEvent(eventName, parametersDictionary);
            }

            if (LogToInsights)
            {
                Insights.Track(eventName, parametersDictionary);
            }
        }


        /// <summary>
        /// Sends the event with no parameters; the cast picks the Insights.Track overload that
        /// takes a dictionary.
        /// </summary>
        public static void Log(string eventName)
        {
            if (flurryService != null)
            {
                flurryService.LogEvent(eventName, null);
            }

            if (LogToInsights)
            {
                Insights.Track(eventName, (IDictionary<string, string>)null);
            }
        }


        /// <summary>
        /// Insights receives the full exception. Flurry only gets an event named Exception whose
        /// Value is the exception message.
        /// </summary>
        public static void Exception(Exception exception)
        {
            if (LogToInsights)
            {
                Insights.Report(exception);
            }

            if (flurryService != null)
            {
                flurryService.LogEvent("Exception", GetData(exception.Message));
            }
        }


        /// <summary>
        /// Logs a warning with the given values on a background task, like ProxyFailedWarning.
        /// </summary>
        public static Task WarningEventAsync(string eventName, params KeyValuePair<string, string>[] values)
        {
            var dict = new Dictionary<string, string>();
            foreach (var pair in values)
            {
                dict[pair.Key] = pair.Value;
            }

            return Task.Run(() =>
            {
                if (LogToInsights)
                {
                    Insights.Report(new ProxyCallFailedException(eventName), dict, Insights.Severity.Warning);
                }

                if (flurryService != null)
                {
                    flurryService.LogEvent(eventName, dict);
                }
            });
        }

        #endregion


        #region Data


        /// <summary>
        /// Every GetData overload returns a new, writable dictionary and returns it empty when the
        /// input is null. Id is added only when it holds non-whitespace text, while the remaining
        /// fields fall back to empty strings.
        /// </summary>
        static IDictionary<string, string> GetData(Customer customer)
        {
            Dictionary<string, string> data = new Dictionary<string, string>();

            if (customer == null) return data;

            if (!string.IsNullOrWhiteSpace(customer.Id))
                data["Id"] = customer.Id;

            data["EMail"] = customer.EMail ?? string.Empty;
            data["FirstName"] = customer.FirstName ?? string.Empty;
            data["LastName"] = customer.LastName ?? string.Empty;

            return data;
        }

        static IDictionary<string, string> GetData(CustomerLight customer)
        {
            Dictionary<string, string> data = new Dictionary<string, string>();

            if (customer == null) return data;

            if (!string.IsNullOrWhiteSpace(customer.Id))
                data["Id"] = customer.Id;

            data["FirstName"] = customer.FirstName ?? string.Empty;
            data["LastName"] = customer.LastName ?? string.Empty;

            return data;
        }

        /// <summary>
        /// Title and Terms contribute their Text. Prize comes from the bet's own formatting method,
        /// and Type is the enum's name.
        /// </summary>
        static IDictionary<string, string> GetData(Bet bet)
        {
            Dictionary<string, string> data = new Dictionary<string, string>();

            if (bet == null) return data;

            if (!string.IsNullOrWhiteSpace(bet.Id))
                data["Id"] = bet.Id;

            data["Title"] = bet.Title.Text ?? string.Empty;
            data["Terms"] = bet.Terms.Text ?? string.Empty;
            data["Prize"] = bet.GetPrizeString();
            data["Type"] = bet.Type.ToString();

            return data;
        }

        /// <summary>
        /// Image holds the post content's Id, and Text holds the content's text.
        /// </summary>
        static IDictionary<string, string> GetData(BetPost post)
        {
            Dictionary<string, string> data = new Dictionary<string, string>();

            if (post == null) return data;

            if (!string.IsNullOrWhiteSpace(post.Id))
                data["Id"] = post.Id;

            data["BetId"] = post.BetId ?? string.Empty;
            data["Text"] = post.Content.Text ?? string.Empty;
            data["Image"] = post.Content.Id ?? string.Empty;

            return data;
        }


        /// <summary>
        /// Only the linked social profile's id, names and email are recorded.
        /// </summary>
        static IDictionary<string, string> GetData(SocialNetwork network)
        {
            Dictionary<string, string> data = new Dictionary<string, string>();

            if (network == null) return data;

            data["ProfileId"] = network.ProfileId ?? string.Empty;
            data["ProfileFirstName"] = network.ProfileFirstName ?? string.Empty;
            data["ProfileLastName"] = network.ProfileLastName ?? string.Empty;
            data["ProfileEmail"] = network.ProfileEmail ?? string.Empty;

            return data;
        }


        static IDictionary<string, string> GetData(ValidationResult result)
        {
            Dictionary<string, string> data = new Dictionary<string, string>();

            if (result == null) return data;

            data["Message"] = result.Message ?? string.Empty;
            return data;
        }

        static IDictionary<string, string> GetData(string value)
        {
            return new Dictionary<string, string>()
            {
                {"Value", value ?? string.Empty }
            };
        }

        /// <summary>
        /// Message is copied as is and may be null. The status code is turned into text with
        /// ToString().
        /// </summary>
        static IDictionary<string, string> GetData(Response response)
        {
            return new Dictionary<string, string>()
            {
                {"StatusCode", response.StatusCode.ToString()},
                {"Message", response.Message }
            };
        }

        static IDictionary<string, string> GetData(int value)
        {
            return new Dictionary<string, string>()
            {
                {"Value", value.ToString() }
            };
        }

        /// <summary>
        /// Records the entered login name under EmailOrUsername.
        /// </summary>
        static IDictionary<string, string> GetData(LogInEventArgs args)
        {
            Dictionary<string, string> data = new Dictionary<string, string>();

            if (args == null) return data;

            data["EmailOrUsername"] = args.Username ?? string.Empty;

            return data;
        }

        /// <summary>
        /// Status holds the ToString() of the metadata's status code.
        /// </summary>
        static IDictionary<string, string> GetData(MetaData meta)
        {
            Dictionary<string, string> data = new Dictionary<string, string>();

            if (meta == null) return data;

            data["Status"] = meta.StatusCode.ToString();
            data["Message"] = meta.Message ?? string.Empty;

            return data;
        }

        static IDictionary<string, string> GetData(NorneRix.DataObjects.Device device)
        {
            Dictionary<string, string> data = new Dictionary<string, string>();

            if (device == null) return data;

            data["Token"] = device.Token ?? string.Empty;
            data["CustomerId"] = device.CustomerId ?? string.Empty;

            return data;
        }

        /// <summary>
        /// Keys are the zero-based positions as text. For example, ["a", null] becomes {"0": "a",
        /// "1": ""}.
        /// </summary>
        static IDictionary<string, string> GetData(List<string> items)
        {
            Dictionary<string, string> data = new Dictionary<string, string>();

            if (items == null) return data;

            int counter = 0;
            foreach (var item in items)
            {
                data[counter++.ToString()] = item ?? string.Empty;
            }

            return data;
        }

        static IDictionary<string, string> GetData(League league)
        {
            Dictionary<string, string> data = new Dictionary<string, string>();

            if (league == null) return data;

            data["League"] = league.LeagueName ?? string.Empty;

            return data;
        }

        /// <summary>
        /// Unlike the other overloads, the title is stored without a fallback, so the value can be
        /// null.
        /// </summary>
        static IDictionary<string, string> GetData(SportEvent eventName)
        {
            Dictionary<string, string> data = new Dictionary<string, string>();

            if (eventName == null) return data;

            data["Event"] = eventName.Title;

            return data;
        }

        /// <summary>
        /// Each invitee adds a pair of numbered keys. Two invitees give Invitee0, Phones0, Invitee1
        /// and Phones1.
        /// </summary>
        static IDictionary<string, string> GetData(List<Invitee> invitees)
        {
            Dictionary<string, string> data = new Dictionary<string, string>();

            if (invitees == null) return data;

            int counter = 0;
            foreach (var invitee in invitees)
            {
                data["Invitee" + counter] = GetNameValue(invitee);
                data["Phones" + counter] = GetPhonesValue(invitee.Phones);
                counter++;
            }

            return data;
        }

        /// <summary>
        /// Stores the full name and the joined phone list under fixed keys. A second call therefore
        /// builds a separate dictionary rather than adding to one.
        /// </summary>
        static IDictionary<string, string> GetData(Invitee invitee)
        {
            Dictionary<string, string> data = new Dictionary<string, string>();

            if (invitee == null) return data;

            data["Invitee"] = GetNameValue(invitee);
            data["Phones"] = GetPhonesValue(invitee.Phones);

            return data;
        }

        /// <summary>
        /// Joins first and last name with one space; missing parts become empty. For example,
        /// FirstName "Ann" with no last name gives "Ann ".
        /// </summary>
        static string GetNameValue(Invitee invitee)
        {
            return string.Format("{0} {1}", invitee.FirstName ?? string.Empty, invitee.LastName ?? string.Empty);
        }

        /// <summary>
        /// Writes every phone as "value : normalized," one after another, keeping the trailing
        /// comma. Values 12 and 34 give "12 : 34,". An empty list gives an empty string.
        /// </summary>
        static string GetPhonesValue(List<PhoneInfo> phones)
        {
            var sb = new StringBuilder();

            foreach (var phone in phones)
            {
                sb.AppendFormat("{0} : {1},", phone.Value ?? string.Empty, phone.NormalizedValue ?? string.Empty);
            }

            return sb.ToString();
        }
        #endregion
    }
}
