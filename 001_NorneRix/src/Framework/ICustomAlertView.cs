using System.Collections.Generic;
using System.Threading.Tasks;

namespace NorneRix.Framework
{
	/// <summary>
	/// An alert of numbered lines under a title and subtitle.
	/// </summary>
	public interface ICustomAlertView
	{
		Task<CustomAlertViewResult> DisplayAlert(string title, string subtitle, List<AlertViewTextLine> lines, string okButton);
	}
}
