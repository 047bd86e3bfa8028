// Stands in for Mono.Android's Android.Database.ICursor (android.database.Cursor): the rows a
// content query gives back, read one at a time by column.
using System;
using Android.Runtime;

namespace Android.Database
{
	[Register ("android/database/Cursor", "", "Android.Database.ICursorInvoker")]
	public interface ICursor : IJavaObject, IDisposable
	{
		int Count { get; }

		int GetColumnIndexOrThrow (string columnName);

		string GetString (int columnIndex);

		bool MoveToFirst ();

		bool MoveToLast ();

		bool MoveToNext ();

		int GetColumnIndex (string columnName);

		void Close ();
	}
}
