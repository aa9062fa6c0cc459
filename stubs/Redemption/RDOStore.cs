// Stands in for Redemption's RDOStore (the Outlook/MAPI library): one message store of the mailbox. The mailbox
// file's stores are local Unicode stores, as a PST is.
using Microsoft.Office.Interop.Outlook;

namespace Redemption
{
    public class RDOStore
    {
        private readonly MailStore store;

        internal RDOStore(MailStore store)
        {
            this.store = store;
        }

        public string EntryID
        {
            get { return store.StoreID; }
        }

        public string Name
        {
            get { return store.Name; }
        }

        public TxStoreKind StoreKind
        {
            get { return TxStoreKind.skPstUnicode; }
        }

        /// <summary>The store's top folder, which holds Inbox, Sent Items and the other folders.</summary>
        public RDOFolder IPMRootFolder
        {
            get { return RDOFolder.Of(store.Root); }
        }

        public RDOFolder GetDefaultFolder(rdoDefaultFolders FolderType)
        {
            return RDOSession.Found(RDOFolder.Of(store.GetDefaultFolder((int)FolderType)), FolderType.ToString());
        }
    }
}
