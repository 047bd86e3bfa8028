using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace NorneRix.Framework
{
	/// <summary>
	/// A table whose rows are its sections' cells (no header rows). Cells of one tag (see
	/// FormsExtensions.GetTag) share a row view type; CellTypes lists the tags. Refresh has the rows
	/// shown again, those of the given tags built anew.
	/// </summary>
	public class FormsTableLayout : TableView
	{
		readonly HashSet<int> tagsToConvert = new HashSet<int>();

		public class RefreshEventArgs : EventArgs
		{
		}

		public event EventHandler<RefreshEventArgs> Refreshed;

		public List<int> CellTypes { get; set; } = new List<int> { 0 };

		public int SectionsCount
		{
			get { return Root.Count; }
		}

		public int RowsCount(int section)
		{
			return Root[section].Count;
		}

		public Cell GetCell(int section, int row)
		{
			return Root[section][row];
		}

		public bool NeedConvertCell(int tag)
		{
			return tagsToConvert.Contains(tag);
		}

		public void OnConvertedCell(int tag)
		{
			tagsToConvert.Remove(tag);
		}

		public void Refresh(params int[] tagsToConvert)
		{
			this.tagsToConvert.UnionWith(tagsToConvert);
			var handler = Refreshed;
			if (handler != null)
				handler(this, new RefreshEventArgs());
		}
	}
}
