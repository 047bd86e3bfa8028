// Stands in for Xamarin.Insights, the analytics and crash-report client: a plain stand-in that sends nothing
// and writes each event, report and timing to the trace.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin
{
	/// <summary>
	/// Initialize only keeps the key. A timing measures with a Stopwatch from Start and writes its
	/// elapsed milliseconds as a "time" line when Stop is called.
	/// </summary>
	public static class Insights
	{
		public enum Severity
		{
			Warning,
			Error,
			Critical
		}

		public static string ApiKey { get; private set; }

		public static void Initialize(string apiKey, Android.Content.Context appContext)
		{
			ApiKey = apiKey;
		}

		public static void Identify(string uid, IDictionary<string, string> table)
		{
			Write("identify", uid, table);
		}

		public static void Track(string trackIdentifier, IDictionary<string, string> table)
		{
			Write("track", trackIdentifier, table);
		}

		public static void Track(string trackIdentifier, string key, string value)
		{
			Write("track", trackIdentifier, new Dictionary<string, string> { { key, value } });
		}

		public static ITrackHandle TrackTime(string identifier)
		{
			return new TrackHandle(identifier);
		}

		/// <summary>
		/// A timing of the given form mode, already started.
		/// </summary>
		public static Task<ITrackHandle> TrackFormModeAsync(string formMode)
		{
			var handle = TrackTime(formMode);
			handle.Start();
			return Task.FromResult(handle);
		}

		public static void Report(Exception exception, Severity warningLevel = Severity.Error)
		{
			Report(exception, null, warningLevel);
		}

		public static void Report(Exception exception, IDictionary extraData, Severity warningLevel = Severity.Error)
		{
			Trace.WriteLine(string.Format("Insights report [{0}]: {1}", warningLevel, exception));
			if (extraData != null)
				foreach (DictionaryEntry e in extraData)
					Trace.WriteLine(string.Format("  {0} = {1}", e.Key, e.Value));
		}

		static void Write(string kind, string name, IDictionary<string, string> table)
		{
			var data = table == null ? string.Empty : string.Join(", ", table.Select(kv => kv.Key + "=" + kv.Value));
			Trace.WriteLine(string.Format("Insights {0}: {1} {2}", kind, name, data));
		}

		class TrackHandle : ITrackHandle
		{
			readonly string identifier;
			readonly Stopwatch watch = new Stopwatch();

			public TrackHandle(string identifier)
			{
				this.identifier = identifier;
			}

			public void Start()
			{
				watch.Restart();
			}

			public void Stop()
			{
				watch.Stop();
				Write("time", identifier, new Dictionary<string, string> { { "ms", watch.ElapsedMilliseconds.ToString() } });
			}
		}
	}
}
