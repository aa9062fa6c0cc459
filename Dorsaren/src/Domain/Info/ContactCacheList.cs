/*
 * Builds and holds an in-memory list of contacts read from one Outlook contacts folder through a
 * Redemption MAPI table, with typed wrappers over CollectionBase for indexing, adding, inserting
 * and lookup by name. GetContacts is the only producer. It reads each row's email, address type,
 * full name and entry ID, skips rows without an email, and tries to resolve Exchange-type
 * addresses to an SMTP form before wrapping them. A failure part way through is logged, and the
 * rows read so far are kept. Every list it returns ends with an "Unknown" member holding
 * EmailAddress.EMPTY.
 */
using System;
using System.Collections;
using System.Reflection;
using Redemption;
using Outlook = Microsoft.Office.Interop.Outlook;
using DevExpress.Utils;
using log4net;
using AddinExpress.MSO;

namespace Dorsaren.Domain.Info
{
    /// <summary>
    /// Storage of local contacts
    /// </summary>
    public class ContactCacheList : CollectionBase
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Read all contacts and create <c cref="ContactCacheList">ContactCacheList</c> object
        /// </summary>
        public static ContactCacheList GetContacts(RDOFolder contactsFolder)
        {
            ContactCacheList l = new ContactCacheList();
            // addin is only used for "EX" rows, and any failure there lands in the catch below
            // like any other error.
            AddinModule addin = ADXAddinModule.CurrentInstance as AddinModule;

            RDOItems rdoItems = null;
            MAPITable table = null;

            try
            {
                rdoItems = contactsFolder.Items;
                table = rdoItems.MAPITable;
                // The column order fixes the indexes read below: 0 is the email, 1 the address
                // type, 2 the full name and 3 the entry ID.
                table.Columns = "Email1Address, Email1AddressType, FullName, Email1EntryID";
                table.GoToFirst();

                // The count is read once. i only numbers the log message; each GetRow call
                // supplies the row itself.
                int rowCount = table.RowCount;
                for (int i = 1; i <= rowCount; i++)
                {
                    object[] objectRow = table.GetRow() as object[];

                    if (objectRow != null)
                    {
                        string email = objectRow[0] != null ? MAPIProperty.ConvertMapiNotFound(objectRow[0].ToString()) : String.Empty;

                        // Rows whose email is empty after conversion are dropped, whatever their
                        // name.
                        if (!String.IsNullOrEmpty(email))
                        {
                            string emailFormat = objectRow[1] != null ? MAPIProperty.ConvertMapiNotFound(objectRow[1].ToString()) : String.Empty;
                            string name = objectRow[2] != null ? MAPIProperty.ConvertMapiNotFound(objectRow[2].ToString()) : String.Empty;

                            log.Info("Added to contact cache: " + Convert.ToString(i) + " of " + Convert.ToString(rowCount));

                            // "EX" rows hold an Exchange address, and the lookup tries to get its
                            // SMTP form. When it returns nothing, the entry ID from column 3 is
                            // wrapped instead of a resolved SMTP string.
                            if (emailFormat == "EX")
                            {
                                string smtpEmail = addin.SmtpAddressLookup.GetSmtpAddress(email);
                                if (String.IsNullOrEmpty(smtpEmail))
                                {
                                    string entryID = objectRow[3] != null ? MAPIProperty.ConvertMapiNotFound(objectRow[3].ToString()) : String.Empty;
                                    l.Add(new ContactCacheMember(name, new EmailAddress(email, true, new AddressEntrySmtpEmailAddress(entryID))));
                                }
                                else
                                {
                                    l.Add(new ContactCacheMember(name, new EmailAddress(email, true, new StringSmtpEmailAddress(smtpEmail))));
                                }
                            }
                            else
                            {
                                l.Add(new ContactCacheMember(name, new EmailAddress(email)));
                            }

                        }
                    }

                }
            }
            catch (Exception e)
            {
                // Any exception ends the loop. Members added before it stay in the list, and the
                // method still returns normally.
                log.Info("Error loading contact", e);
            }
            finally
            {
                // The table is handed back before the items collection it came from, and both
                // calls run even after an exception.
                Utils.ReleaseCOMIfNotNull(table);
                Utils.ReleaseCOMIfNotNull(rdoItems);
            }

            // Appended after the try block, so an empty folder or a failed read still yields one
            // member.
            l.Add(new ContactCacheMember("Unknown",EmailAddress.EMPTY));

            return l;
        }

        /// <summary>
        /// Local cache of individual contact
        /// </summary>
        public ContactCacheMember this[int index]
        {
            get
            {
                // The value is cast from CollectionBase's untyped list; the typed members here
                // only store ContactCacheMember values.
                return (ContactCacheMember)(List[index]);
            }
            set
            {
                List[index] = value;
            }
        }

        /// <summary>
        /// Add the next item in the list
        /// </summary>
        public int Add(ContactCacheMember value)
        {
            // Returns the zero-based index of the new item.
            return List.Add(value);
        }

        /// <summary>
        /// Insert an item at a desired position
        /// </summary>
        public void Insert(int index,ContactCacheMember value)
        {
            List.Insert(index,value);
        }

        /// <summary>
        /// Find the current position of an item
        /// </summary>
        public int IndexOf(ContactCacheMember value)
        {
            return List.IndexOf(value);
        }

        /// <summary>
        /// Check for an item
        /// </summary>
        public bool Contains(ContactCacheMember value)
        {
            return List.Contains(value);
        }

        /// <summary>
        /// remove item
        /// </summary>
        public void Remove(ContactCacheMember value)
        {
            List.Remove(value);
        }

        /// <summary>
        /// copy to array
        /// </summary>
        public void CopyTo(ContactCacheMember[] array, int index)
        {
            List.CopyTo(array, index);
        }

        /// <summary>
        /// look for an item by name
        /// </summary>
        /// <param name="name">string value to search for</param>
        /// <returns>the first matching item</returns>
        public ContactCacheMember Name(string name)
        {
            // Linear scan using ordinal, case-sensitive string equality, where the first match
            // wins. A real contact named "Unknown" would be found before the placeholder that
            // GetContacts appends.
            foreach (ContactCacheMember item in this)
            {
                if (name == item.Name) 
                    return item;
            }
            // Returns null, not the placeholder, when nothing matches.
            return null;
        }

    }
}
