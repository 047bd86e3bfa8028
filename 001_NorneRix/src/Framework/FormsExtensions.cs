/*
 * Keeps an integer tag in an element's StyleId: reading gives 0 for blank or non-numeric text, and
 * writing a null tag changes nothing.
 */
using Xamarin.Forms;

namespace NorneRix.Framework
{
	public static class FormsExtensions
	{
		public static int GetTag(this Element element)
		{
			int ret;
			if (string.IsNullOrWhiteSpace(element.StyleId) || int.TryParse(element.StyleId, out ret) == false)
			{
				return 0;
			}
			return ret;
		}

		public static void SetTag(this Element control, int? tag)
		{
			if (tag.HasValue)
			{
				control.StyleId = tag.ToString();
			}
		}
	}
}
