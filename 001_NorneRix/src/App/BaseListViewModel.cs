/*
 * Holds the bindable state for a list of T whose rows are built from the cell type U: the items, a
 * row template, a tap command and a selected row. ListHeight is computed rather than stored, so
 * the ListItems and RowHeight setters also raise its change notice. The constructor sets every
 * backing field before use, since ListHeight reads _listItems.
 */
using System.Collections.ObjectModel;

using NORDEMEX.SDK;

using Xamarin.Forms;

namespace NorneRix.App
{
	/// <summary>
	/// A view model for a list of some given type. It is initialized with a CELLTYPE to use in the list, which much be some extension of Cell
	/// </summary>
	public class BaseListViewModel<T, U> : BaseViewModel where U : ViewCell
	{

		#region Properties

		protected ObservableCollection<T> _listItems;
		public ObservableCollection<T> ListItems
		{
			get { return _listItems;}
			set { _listItems = value; OnPropertyChanged("ListItems"); OnPropertyChanged("ListHeight"); }
		}

		protected DataTemplate _cellDataTemplate;
		public DataTemplate CellDataTemplate
		{
			get { return _cellDataTemplate;}
			set { _cellDataTemplate = value; OnPropertyChanged("CellDataTemplate"); }
		}

		protected Command _cellSelectedCommand;
		public Command CellSelectedCommand
		{
			get { return _cellSelectedCommand; }
			set { _cellSelectedCommand = value; OnPropertyChanged("CellSelectedCommand"); }
		}

		protected OptionCellBaseViewModel _selectedCell;
		public OptionCellBaseViewModel SelectedItem
		{
			get{ return _selectedCell;}
			set { _selectedCell = value; OnPropertyChanged("SelectedItem"); }
		}

		public double ListHeight
		{
			// One row per item: with the default 60 and 5 items, this gives 300.
			get { return _rowHeight * _listItems.Count; }
		}

		protected double _rowHeight;
		public double RowHeight
		{
			get { return _rowHeight;}
			set { _rowHeight = value; OnPropertyChanged("RowHeight"); OnPropertyChanged("ListHeight"); }
		}
		#endregion

		#region Constructor

		public BaseListViewModel()
		{
			_listItems = new ObservableCollection<T> ();
			// The template builds a new U for each row the list shows.
			CellDataTemplate = new DataTemplate (typeof(U));
			CellSelectedCommand = new Command (Cell_Selected);
			RowHeight = 60;
		}

		#endregion

		#region Callbacks

		/// <summary>
		/// Does nothing by default. CellSelectedCommand calls it with no argument, so subclasses
		/// override it to react to a tap.
		/// </summary>
		virtual protected void Cell_Selected()
		{

		}

		#endregion
	}
}
