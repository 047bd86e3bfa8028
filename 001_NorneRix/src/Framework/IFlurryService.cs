/*
 * Declares the analytics calls: starting a session with a key, setting the user id, setting a
 * location with its accuracies, and logging named events with string parameters.
 */
using System.Collections.Generic;

namespace NorneRix.Framework
{
	/// <summary>
	/// The Flurry analytics session.
	/// </summary>
	public interface IFlurryService
	{
		void StartSession(string apiKey);

		void SetUserId(string userId);

		void SetLocation(double latitude, double longitude, float horizontalAccuracy, float verticalAccuracy);

		void LogEvent(string eventName, IDictionary<string, string> parameters);
	}
}
