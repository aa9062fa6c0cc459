// Stands in for Redemption's RDOContactItem (the Outlook/MAPI library): a contact of the mailbox; its properties are
// the Outlook contact's, kept by name on the item.
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Redemption
{
    public class RDOContactItem : RDOMail, IRDOContactItem
    {
        internal RDOContactItem(Outlook.OutlookItem item, Outlook.MAPIFolder newItemFolder)
            : base(item, newItemFolder)
        {
        }

        public string FirstName
        {
            get { return Item.Get<string>("FirstName"); }
            set { Item.Set("FirstName", value); }
        }

        public string MiddleName
        {
            get { return Item.Get<string>("MiddleName"); }
            set { Item.Set("MiddleName", value); }
        }

        public string LastName
        {
            get { return Item.Get<string>("LastName"); }
            set { Item.Set("LastName", value); }
        }

        /// <summary>As set, else first, middle and last name joined.</summary>
        public string FullName
        {
            get { return Item.Get<string>("FullName") ?? string.Join(" ", new[] { FirstName, MiddleName, LastName }).Replace("  ", " ").Trim(); }
            set { Item.Set("FullName", value); }
        }

        /// <summary>
        /// Title, FileAs and BusinessFaxNumber are write-only here; in Redemption they can be read
        /// as well.
        /// </summary>
        public string Title
        {
            set { Item.Set("Title", value); }
        }

        public string FileAs
        {
            set { Item.Set("FileAs", value); }
        }

        public string BusinessTelephoneNumber
        {
            get { return Item.Get<string>("BusinessTelephoneNumber"); }
            set { Item.Set("BusinessTelephoneNumber", value); }
        }

        public string Business2TelephoneNumber
        {
            get { return Item.Get<string>("Business2TelephoneNumber"); }
            set { Item.Set("Business2TelephoneNumber", value); }
        }

        public string BusinessFaxNumber
        {
            set { Item.Set("BusinessFaxNumber", value); }
        }

        public string HomeTelephoneNumber
        {
            get { return Item.Get<string>("HomeTelephoneNumber"); }
            set { Item.Set("HomeTelephoneNumber", value); }
        }

        public string MobileTelephoneNumber
        {
            get { return Item.Get<string>("MobileTelephoneNumber"); }
            set { Item.Set("MobileTelephoneNumber", value); }
        }

        public string Email1Address
        {
            get { return Item.Get<string>("Email1Address"); }
            set { Item.Set("Email1Address", value); }
        }

        public string Email1DisplayName
        {
            get { return Item.Get<string>("Email1DisplayName"); }
            set { Item.Set("Email1DisplayName", value); }
        }

        public string Email1AddressType
        {
            get { return AddressType(1); }
        }

        public string Email1EntryID
        {
            get { return AddressEntryID(1); }
        }

        /// <summary>
        /// Email2Address and Email3Address are read-only here, though Redemption lets them be set
        /// as Email1Address is.
        /// </summary>
        public string Email2Address
        {
            get { return Item.Get<string>("Email2Address"); }
        }

        public string Email2AddressType
        {
            get { return AddressType(2); }
        }

        public string Email2EntryID
        {
            get { return AddressEntryID(2); }
        }

        public string Email3Address
        {
            get { return Item.Get<string>("Email3Address"); }
        }

        public string Email3AddressType
        {
            get { return AddressType(3); }
        }

        public string Email3EntryID
        {
            get { return AddressEntryID(3); }
        }

        /// <summary>Shows the contact in the Outlook stand-in's item window.</summary>
        public void Display(object Modal = null, object ParentWnd = null)
        {
            // ParentWnd is ignored here; Redemption uses it as the parent of the window it shows.
            Item.Display(Modal);
        }

        private string AddressType(int n)
        {
            return Item.Get<string>("Email" + n + "AddressType") ?? RDOAddressEntry.AddressType(Item.Get<string>("Email" + n + "Address"));
        }

        // A one-off entry ID made from the address, unless the contact holds the entry ID of a directory entry.
        private string AddressEntryID(int n)
        {
            string address = Item.Get<string>("Email" + n + "Address");
            return Item.Get<string>("Email" + n + "EntryID")
                ?? (string.IsNullOrEmpty(address) ? null : new RDOAddressEntry(FullName, address, AddressType(n)).EntryID);
        }
    }
}
