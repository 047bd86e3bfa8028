// Stands in for Mono.Android's Android.Content.IntentFilter (android.content.IntentFilter): the
// actions and categories of the intents a receiver takes.
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Content
{
	[Register ("android/content/IntentFilter", DoNotGenerateAcw = true)]
	public class IntentFilter : Java.Lang.Object
	{
		readonly List<string> actions = new List<string> ();
		readonly List<string> categories = new List<string> ();

		public IntentFilter ()
		{
		}

		public IntentFilter (string action)
		{
			AddAction (action);
		}

		public void AddAction (string action)
		{
			actions.Add (action);
		}

		public void AddCategory (string category)
		{
			categories.Add (category);
		}

		// As Android matches: the intent's action is one of the filter's, and each of its categories too.
		internal bool Matches (Intent intent)
		{
			if (intent.Action == null || !actions.Contains (intent.Action))
				return false;
			var wanted = intent.Categories;
			if (wanted != null)
				foreach (var category in wanted)
					if (!categories.Contains (category))
						return false;
			return true;
		}
	}
}
