using System.Collections.Generic;

namespace NorneRix.Framework.Droid
{
	/// <summary>
	/// A contacts query as ContactReader runs it: the table, the selection with its parameters, the
	/// order, the columns asked for and the rows skipped and taken.
	/// </summary>
	public class ContentQueryTranslator
	{
		public class ColumnMapping
		{
			public string[] Columns { get; set; }
		}

		public Android.Net.Uri Table { get; set; }
		public string QueryString { get; set; }
		public string[] ClauseParameters { get; set; }
		public string SortString { get; set; }
		public List<ColumnMapping> Projections { get; set; }
		public int Skip { get; set; }
		public int Take { get; set; }
	}
}
