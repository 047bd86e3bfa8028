/*
 * Turns a resource name into its formatted form.
 */
namespace NORDEMEX.SDK.Mobile.Shared
{
	public interface IResourceNaming
	{
		string FormatResourceName(string resourceName);
	}
}
