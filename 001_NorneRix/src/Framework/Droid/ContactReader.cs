/*
 * Enumerates device contacts lazily, building one content-provider query per enumeration. With a
 * translator, the query uses the translator's table, filter, parameters, sort and column list.
 * Without one, it is a plain query on the raw-contacts or aggregated-contacts table chosen by the
 * constructor flag. Skip and take are folded into the sort argument as a SQL LIMIT clause. The
 * cursor goes to DroidContactHelper.GetContacts with BatchSize, and it is closed when enumeration
 * ends or the enumerator is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Android.Provider;
using NorneRix.App.Utilities;
using Android.Widget;
using Android.Views;
using Android.Text;
using Android.Text.Style;
using Android.Text.Method;
using Android.App;
using Android.Graphics.Drawables;
using Xamarin.Forms;

namespace NorneRix.Framework.Droid
{
    class ContactReader : IEnumerable<IContact>
    {
        readonly bool rawContacts;
        readonly ContentQueryTranslator translator;
        readonly Android.Content.ContentResolver content;
        readonly Android.Content.Res.Resources resources;
        const int BatchSize = 20;

        public ContactReader(
            bool useRawContacts,
            ContentQueryTranslator translator,
            Android.Content.ContentResolver content, Android.Content.Res.Resources resources)
        {
            this.rawContacts = useRawContacts;
            this.translator = translator;
            this.content = content;
            this.resources = resources;
        }

        public IEnumerator<IContact> GetEnumerator()
        {
            // The default table matters only without a translator; a translator always replaces it
            // with its own Table.
            Android.Net.Uri table = rawContacts ? global::Android.Provider.ContactsContract.RawContacts.ContentUri : global::Android.Provider.ContactsContract.Contacts.ContentUri;
            string query = null;
            string[] parameters = null;
            string sortString = null;
            string[] projections = null;

            if (translator != null)
            {
                table = translator.Table;
                query = translator.QueryString;
                parameters = translator.ClauseParameters;
                sortString = translator.SortString;

                if (translator.Projections != null)
                {
                    // Flattens the column names of every projection, skipping projections whose
                    // Columns is null.
                    projections =
                        (from p in translator.Projections
                         where p.Columns != null
                         from t in p.Columns
                         select t).ToArray();

                    if (projections.Length == 0)
                    {
                        // Empty projections equals null projections which will cause the wrong fields to be pulled
                        projections = null;
                    }
                }

                if (translator.Skip > 0 || translator.Take > 0)
                {
                    var builder = new System.Text.StringBuilder();
                    // The LIMIT clause rides in the sort argument, which follows ORDER BY, so with
                    // no sort a lookup column is put in front; Skip 0 and Take 5 then give "lookup
                    // LIMIT 5".
                    if (sortString == null)
                        builder.Append("lookup");

                    // Gives "LIMIT skip,take", "LIMIT skip,-1" or "LIMIT take"; for example Skip 10
                    // and Take 5 give " LIMIT 10,5".
                    builder.Append(" LIMIT ");
                    if (translator.Skip > 0)
                    {
                        builder.Append(translator.Skip);
                        builder.Append(translator.Take > 0 ? "," : ",-1");
                    }
                    if (translator.Take > 0)
                        builder.Append(translator.Take);
                    // An existing sort keeps its order and gains the limit, so a sort of "name"
                    // with Skip 10 and Take 0 becomes "name LIMIT 10,-1".
                    sortString = sortString == null ? builder.ToString() : sortString + builder;
                }
            }

            Android.Database.ICursor c = null;
            try
            {
                // The query runs on the first MoveNext, not when the reader is built; a null
                // cursor ends the sequence empty.
                c = content.Query (table, projections, query, parameters, sortString);
                if (c == null)
                    yield break;

                foreach (var contact in DroidContactHelper.GetContacts (c, rawContacts, content, resources, BatchSize))
                    yield return contact;

            }
            finally
            {
                if (c != null)
                    c.Close();
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
