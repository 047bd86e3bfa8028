using System.Collections.Generic;
using System.Linq;
using Android.Util;
using NorneRix.Framework.Droid;
using Xamarin.Forms;

[assembly: Dependency(typeof(DroidFlurryService))]
namespace NorneRix.Framework.Droid
{
	/// <summary>
	/// The Flurry analytics session, a plain stand-in: the session, user, location and events go to
	/// the log, nothing is sent.
	/// </summary>
	public class DroidFlurryService : IFlurryService
	{
		const string Tag = "Flurry";

		public void StartSession(string apiKey)
		{
			Log.Info(Tag, "session " + apiKey);
		}

		public void SetUserId(string userId)
		{
			Log.Info(Tag, "user " + userId);
		}

		public void SetLocation(double latitude, double longitude, float horizontalAccuracy, float verticalAccuracy)
		{
			Log.Info(Tag, "location " + latitude + "," + longitude);
		}

		public void LogEvent(string eventName, IDictionary<string, string> parameters)
		{
			Log.Info(Tag, eventName + (parameters == null ? string.Empty : " " + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value))));
		}
	}
}
