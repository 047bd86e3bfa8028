using Xamarin.Forms;

namespace NorneRix.App
{
	/// <summary>
	/// This is a base class for cells in table views that will have some navigation/pushing function when the cell is tapped.
	/// It is intended as a base class, meaning if you want to use it you should create a subclass that defines details like
	/// the page it will navigate to, the text of the cell, and maybe more depending on your application design
	/// </summary>
	public class MenuCellViewModel<T> : OptionCellBaseViewModel where T : Page, new()
	{

		#region Constructor

		/// <summary>
		/// No page instance is passed to the base, because NextPage builds one on demand.
		/// </summary>
		public MenuCellViewModel(string text, string icon) : base(text, null)
		{
			Icon = icon;
		}

		#endregion

		#region Overrides

		// Define the next page as a new instance of the page type
		public override Page NextPage
		{
			get { return new T (); }
		}

		#endregion

	}
}
