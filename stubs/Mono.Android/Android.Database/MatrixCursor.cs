// Stands in for Mono.Android's Android.Database.MatrixCursor (android.database.MatrixCursor): a
// cursor over rows held in memory, as a content provider hands back.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Database
{
	[Register ("android/database/MatrixCursor", DoNotGenerateAcw = true)]
	public class MatrixCursor : Java.Lang.Object, ICursor
	{
		readonly string[] columnNames;
		readonly List<object[]> rows = new List<object[]> ();
		int position = -1;

		public MatrixCursor (string[] columnNames)
		{
			this.columnNames = columnNames;
		}

		public bool IsClosed { get; private set; }

		public void AddRow (object[] columnValues)
		{
			// A null row throws NullReferenceException here.
			if (columnValues.Length != columnNames.Length)
				throw new Java.Lang.IllegalArgumentException ("columnNames.length = " + columnNames.Length + ", columnValues.length = " + columnValues.Length);
			// The caller's array is stored itself, so later changes to it show through; Android
			// copies the values in.
			rows.Add (columnValues);
		}

		public int Count {
			get { return rows.Count; }
		}

		public int GetColumnIndex (string columnName)
		{
			return Array.IndexOf (columnNames, columnName);
		}

		public int GetColumnIndexOrThrow (string columnName)
		{
			int index = GetColumnIndex (columnName);
			if (index < 0)
				throw new Java.Lang.IllegalArgumentException ("column '" + columnName + "' does not exist");
			return index;
		}

		public string GetString (int columnIndex)
		{
			if (position < 0 || position >= rows.Count)
				throw new CursorIndexOutOfBoundsException ("Index " + position + " requested, with a size of " + rows.Count);
			// A column index out of range throws IndexOutOfRangeException here, where Android
			// throws CursorIndexOutOfBoundsException.
			return rows [position] [columnIndex]?.ToString ();
		}

		public bool MoveToFirst ()
		{
			position = 0;
			return rows.Count > 0;
		}

		public bool MoveToLast ()
		{
			position = rows.Count - 1;
			return rows.Count > 0;
		}

		public bool MoveToNext ()
		{
			if (position < rows.Count)
				position++;
			return position < rows.Count;
		}

		public void Close ()
		{
			IsClosed = true;
		}
	}

	[Register ("android/database/CursorIndexOutOfBoundsException", DoNotGenerateAcw = true)]
	public class CursorIndexOutOfBoundsException : Java.Lang.RuntimeException
	{
		public CursorIndexOutOfBoundsException (string message) : base (message)
		{
		}
	}
}
