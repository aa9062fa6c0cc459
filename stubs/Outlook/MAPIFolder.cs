// Stand-in for Outlook's MAPIFolder (Microsoft.Office.Interop.Outlook): a folder of the in-memory mailbox (see Mailbox).
using System.Linq;

namespace Microsoft.Office.Interop.Outlook
{
    /// <summary>
    /// Registers itself with its store's mailbox when created and builds its path from its
    /// ancestors' names; a search folder reruns its search into Items on every read of that
    /// property.
    /// </summary>
    public class MAPIFolder
    {
        internal readonly MailStore Store;
        internal readonly MAPIFolder ParentFolder;
        internal int DefaultFolder;
        internal string ViewXml;
        internal bool IsSearchFolder;
        internal string SearchScope;
        internal string SearchFilter;
        internal bool SearchSubFolders;
        readonly Folders folders;
        readonly Items items;
        readonly OlItemType itemType;

        internal MAPIFolder(MailStore store, MAPIFolder parent, string name, int itemType, string entryId)
        {
            Store = store;
            ParentFolder = parent;
            Name = name;
            EntryID = entryId;
            this.itemType = (OlItemType)itemType;
            folders = new Folders(this);
            items = new Items(this);
            store.Mailbox.Register(this);
        }

        internal Mailbox Mailbox { get { return Store.Mailbox; } }

        public string EntryID { get; internal set; }

        public string StoreID { get { return Store.StoreID; } }

        public string Name { get; set; }

        /// <summary>
        /// The parent folder; a store's top folder has the session as its parent.
        /// </summary>
        public object Parent
        {
            get { return (object)ParentFolder ?? Mailbox.Application.Session; }
        }

        public Folders Folders { get { return folders; } }

        public Items Items
        {
            get
            {
                if (IsSearchFolder)
                    items.Refill(Search.Run(Mailbox, SearchScope, SearchFilter, SearchSubFolders));
                return items;
            }
        }

        public OlItemType DefaultItemType { get { return itemType; } }

        public string DefaultMessageClass
        {
            get { return new[] { "IPM.Note", "IPM.Appointment", "IPM.Contact", "IPM.Task", "IPM.Activity", "IPM.StickyNote", "IPM.Post" }[(int)itemType]; }
        }

        /// <summary>
        /// The folder's path from its store, e.g. "\\Personal Folders\Inbox".
        /// </summary>
        public string FolderPath
        {
            get { return ParentFolder == null ? "\\\\" + Name : ParentFolder.FolderPath + "\\" + Name; }
        }

        public string FullFolderPath { get { return FolderPath; } }

        public string WebViewURL { get; set; }

        public bool WebViewOn { get; set; }

        internal bool Contains(MAPIFolder folder)
        {
            for (MAPIFolder f = folder; f != null; f = f.ParentFolder)
                if (f == this)
                    return true;
            return false;
        }

        internal View View { get { return new View(this); } }

        public override string ToString()
        {
            return Name;
        }

        internal static MAPIFolder FindByPath(Mailbox mailbox, string path)
        {
            string p = path.Trim().TrimStart('\\');
            return mailbox.AllFolders().FirstOrDefault(f => string.Equals(f.FolderPath.TrimStart('\\'), p, System.StringComparison.OrdinalIgnoreCase));
        }
    }
}
