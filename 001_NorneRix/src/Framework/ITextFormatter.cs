/*
 * Converts a string to title case.
 */
namespace NorneRix.Framework
{
	public interface ITextFormatter
	{
		string ToTitleCase(string text);
	}
}
