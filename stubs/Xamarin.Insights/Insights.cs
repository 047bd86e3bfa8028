// Stands in for Xamarin.Insights (the Xamarin.Insights static class): the crash-report and
// analytics service. Nothing is sent anywhere: what it is told goes to the debug log.
using System;
using System.Diagnostics;

namespace Xamarin
{
	public static class Insights
	{
		public static void Track (string trackIdentifier, string key, string value)
		{
			Debug.WriteLine ("Insights track " + trackIdentifier + ": " + key + "=" + value);
		}

		public static void Report (Exception exception)
		{
			Debug.WriteLine ("Insights report: " + exception);
		}
	}
}
