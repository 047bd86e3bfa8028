/*
 * Reads contacts lazily from a cursor in batches, then fills in names, phones and e-mails for each
 * batch with one query on the contacts data table. GetContacts is an iterator, so nothing is read
 * until the caller enumerates, and the cursor must stay open until enumeration ends. FillDetails
 * matches data rows to the batch by contact id or raw contact id and maps the Android type codes
 * to PhoneType and EmailType.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Database;
using Android.Provider;

namespace NorneRix.Framework.Droid
{
	/// <summary>
	/// Reads contacts from a cursor over the contacts (or raw contacts) table, batch by batch: the
	/// ids and display names of a batch of rows, then their names, phones and e-mails from the
	/// contacts' data rows (one query per batch).
	/// </summary>
	public static class DroidContactHelper
	{
		const string IdColumn = "_id";
		const string DisplayNameColumn = "display_name";
		const string MimeTypeColumn = "mimetype";
		const string NameMimeType = "vnd.android.cursor.item/name";
		const string PhoneMimeType = "vnd.android.cursor.item/phone_v2";
		const string EmailMimeType = "vnd.android.cursor.item/email_v2";

		public static IEnumerable<IContact> GetContacts(ICursor cursor, bool rawContacts, ContentResolver content, Resources resources, int batchSize)
		{
			// A missing column gives index -1, and the matching field is then null.
			int idColumn = cursor.GetColumnIndex(IdColumn), nameColumn = cursor.GetColumnIndex(DisplayNameColumn);
			var batch = new List<DroidContact>(batchSize);
			while (cursor.MoveToNext())
			{
				batch.Add(new DroidContact
				{
					Id = idColumn < 0 ? null : cursor.GetString(idColumn),
					DisplayName = nameColumn < 0 ? null : cursor.GetString(nameColumn)
				});
				// Example: batchSize 50 and 120 rows give batches of 50, 50 and 20. With batchSize
				// 0 the count never matches after an add, so all rows form one final batch. A
				// negative size makes the List constructor throw on the first enumeration.
				if (batch.Count == batchSize)
				{
					foreach (var contact in FillDetails(batch, rawContacts, content))
						yield return contact;
					batch = new List<DroidContact>(batchSize);
				}
			}
			// This handles the last, possibly partial batch; an empty one yields nothing.
			foreach (var contact in FillDetails(batch, rawContacts, content))
				yield return contact;
		}

		static IEnumerable<DroidContact> FillDetails(List<DroidContact> batch, bool rawContacts, ContentResolver content)
		{
			// Contacts without an id are returned without details. Duplicate ids in one batch make
			// ToDictionary throw.
			var ids = batch.Where(c => c.Id != null).ToDictionary(c => c.Id);
			if (ids.Count == 0)
				return batch;
			var idColumnName = rawContacts ? "raw_contact_id" : "contact_id";
			// One placeholder per id, with the ids passed as arguments. Example for three ids:
			// contact_id IN (?,?,?).
			var selection = idColumnName + " IN (" + string.Join(",", ids.Keys.Select(k => "?")) + ")";
			using (var data = content.Query(ContactsContract.Data.ContentUri, null, selection, ids.Keys.ToArray(), null))
			{
				if (data == null)
					return batch;
				int contactColumn = data.GetColumnIndex(idColumnName), mimeColumn = data.GetColumnIndex(MimeTypeColumn);
				int data1 = data.GetColumnIndex("data1"), data2 = data.GetColumnIndex("data2"), data3 = data.GetColumnIndex("data3");
				try
				{
					while (data.MoveToNext())
					{
						DroidContact contact;
						// Rows for other contacts, or any row when the id or mimetype column is
						// missing, are skipped.
						if (contactColumn < 0 || mimeColumn < 0 || !ids.TryGetValue(data.GetString(contactColumn), out contact))
							continue;
						switch (data.GetString(mimeColumn))
						{
							// For names, data2 is the given name and data3 the family name. For
							// phones and e-mails, data1 is the value, data2 the type code and
							// data3 the label. A later name row overwrites an earlier one.
							case NameMimeType:
								contact.FirstName = Value(data, data2);
								contact.LastName = Value(data, data3);
								break;
							case PhoneMimeType:
								contact.PhoneList.Add(new Phone { Number = Value(data, data1), Type = ToPhoneType(Value(data, data2)), Label = Value(data, data3) });
								break;
							case EmailMimeType:
								contact.EmailList.Add(new Email { Address = Value(data, data1), Type = ToEmailType(Value(data, data2)), Label = Value(data, data3) });
								break;
						}
					}
				}
				finally
				{
					data.Close();
				}
			}
			return batch;
		}

		static string Value(ICursor cursor, int column)
		{
			return column < 0 ? null : cursor.GetString(column);
		}

		// ContactsContract.CommonDataKinds.Phone types: 1 home, 2 mobile, 3 work, 4 work fax, 5 home fax, 6 pager.
		static PhoneType ToPhoneType(string type)
		{
			// Any other code, including null, becomes Other.
			switch (type)
			{
				case "1": return PhoneType.Home;
				case "2": return PhoneType.Mobile;
				case "3": return PhoneType.Work;
				case "4": return PhoneType.WorkFax;
				case "5": return PhoneType.HomeFax;
				case "6": return PhoneType.Pager;
				default: return PhoneType.Other;
			}
		}

		// ContactsContract.CommonDataKinds.Email types: 1 home, 2 work.
		static EmailType ToEmailType(string type)
		{
			return type == "1" ? EmailType.Home : type == "2" ? EmailType.Work : EmailType.Other;
		}
	}
}
