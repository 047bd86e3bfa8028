// Stands in for Xamarin.Forms' Android platform's Deserializer: keeps the Forms application's
// Properties in the app's storage (PropertyStore.forms), written when the app goes to sleep and
// read back when they are first asked for.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
	sealed class Deserializer : IDeserializer
	{
		const string PropertyStoreFile = "PropertyStore.forms";

		public Task<IDictionary<string, object>> DeserializePropertiesAsync ()
		{
			return Task.Run (() => {
				var path = AppStore.Path (PropertyStoreFile);
				if (!File.Exists (path))
					return null;
				try {
					using (var stream = File.OpenRead (path))
						return (IDictionary<string, object>) new DataContractSerializer (typeof (Dictionary<string, object>)).ReadObject (stream);
				} catch (Exception e) {
					Log.Warning ("Xamarin.Forms PropertyStore", $"Exception while reading Application properties: {e}");
					return null;
				}
			});
		}

		public Task SerializePropertiesAsync (IDictionary<string, object> properties)
		{
			properties = new Dictionary<string, object> (properties);
			return Task.Run (() => {
				var path = AppStore.Path (PropertyStoreFile);
				using (var stream = File.Create (path + ".tmp"))
					new DataContractSerializer (typeof (Dictionary<string, object>)).WriteObject (stream, properties);
				File.Copy (path + ".tmp", path, true);
				File.Delete (path + ".tmp");
			});
		}
	}
}
