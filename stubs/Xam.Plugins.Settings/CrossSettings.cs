// Stands in for Refractored.Xam.Settings.CrossSettings of the settings plugin: the app's settings, kept in
// memory for the run (the phone's shared preferences are not had here).
using System.Collections.Generic;
using Refractored.Xam.Settings.Abstractions;

namespace Refractored.Xam.Settings
{
	public static class CrossSettings
	{
		static readonly ISettings current = new MemorySettings();

		public static ISettings Current
		{
			get { return current; }
		}

		class MemorySettings : ISettings
		{
			readonly Dictionary<string, object> values = new Dictionary<string, object>();

			public T GetValueOrDefault<T>(string key, T defaultValue = default(T))
			{
				lock (values)
				{
					object value;
					return values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
				}
			}

			/// <summary>
			/// True when the stored value changed.
			/// </summary>
			public bool AddOrUpdateValue<T>(string key, T value)
			{
				lock (values)
				{
					object old;
					if (values.TryGetValue(key, out old) && Equals(old, value))
						return false;
					values[key] = value;
					return true;
				}
			}
		}
	}
}
