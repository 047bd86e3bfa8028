// Stands in for Mono.Android's Android.App.IntentFilterAttribute: the actions a manifest component answers.
using System;

namespace Android.App
{
	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class IntentFilterAttribute : Attribute
	{
		public IntentFilterAttribute (string[] actions)
		{
			Actions = actions;
		}

		public string[] Actions { get; private set; }
		public string[] Categories { get; set; }
	}
}
