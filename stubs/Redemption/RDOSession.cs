// Stands in for Redemption's RDOSession (the Outlook/MAPI library): a MAPI session over the mailbox of the Outlook
// stand-in, which it gets from the Outlook session's MAPIOBJECT, so both see the same stores, folders and items.
using System;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Outlook;

namespace Redemption
{
    [ProgId("DorsarenMAPI2.MyRDOSession")]
    public class RDOSession : IRDOSession
    {
        private const int MAPI_E_NOT_FOUND = unchecked((int)0x8004010F);
        private const int MAPI_E_NOT_INITIALIZED = unchecked((int)0x80040605);

        private Mailbox mailbox;

        /// <summary>The Outlook session's MAPIOBJECT: the session then works on Outlook's own mailbox.</summary>
        public object MAPIOBJECT
        {
            set { mailbox = value as Mailbox; }
        }

        public RDOStores Stores
        {
            get { return new RDOStores(Mailbox); }
        }

        public RDOAddressEntry CurrentUser
        {
            get { return new RDOAddressEntry(Mailbox.OwnerName, Mailbox.OwnerAddress, "SMTP"); }
        }

        public rdoExchangeConnectionMode ExchangeConnectionMode
        {
            // Fixed here; Redemption reports the connection mode of the store the session is
            // logged on to.
            get { return rdoExchangeConnectionMode.olNoExchange; }
        }

        private Mailbox Mailbox
        {
            get
            {
                if (mailbox == null)
                {
                    throw new COMException("The session is not logged on: MAPIOBJECT is not set.", MAPI_E_NOT_INITIALIZED);
                }
                return mailbox;
            }
        }

        public RDOFolder GetDefaultFolder(rdoDefaultFolders FolderType)
        {
            return Found(RDOFolder.Of(Mailbox.DefaultStore.GetDefaultFolder((int)FolderType)), FolderType.ToString());
        }

        public RDOFolder GetFolderFromID(string EntryIDFolder, object EntryIDStore = null, object Flags = null)
        {
            return Found(RDOFolder.Of(Mailbox.FindFolder(EntryIDFolder)), EntryIDFolder);
        }

        public RDOMail GetMessageFromID(string EntryIDMessage, object EntryIDStore = null, object Flags = null)
        {
            return Found(RDOMail.Of(Mailbox.FindItem(EntryIDMessage)), EntryIDMessage);
        }

        public RDOAddressEntry GetAddressEntryFromID(string EntryID, object Flags = null)
        {
            return Found(RDOAddressEntry.FromEntryID(EntryID), EntryID);
        }

        public bool CompareEntryIDs(string EntryID1, string EntryID2)
        {
            // A plain case-insensitive text compare; Redemption asks MAPI, which can also find two
            // different entry IDs of the same object equal.
            return string.Equals(EntryID1, EntryID2, StringComparison.OrdinalIgnoreCase);
        }

        internal static T Found<T>(T value, string what) where T : class
        {
            if (value == null)
            {
                throw new COMException("Not found: " + what, MAPI_E_NOT_FOUND);
            }
            return value;
        }
    }
}
