// Stands in for Refractored.Xam.Settings.Abstractions.ISettings of the settings plugin.
namespace Refractored.Xam.Settings.Abstractions
{
	public interface ISettings
	{
		T GetValueOrDefault<T>(string key, T defaultValue = default(T));
		bool AddOrUpdateValue<T>(string key, T value);
	}
}
