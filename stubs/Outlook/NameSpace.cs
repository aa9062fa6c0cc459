// Stand-in for Outlook's NameSpace (Microsoft.Office.Interop.Outlook): the session over the in-memory mailbox.
using System;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
    public class NameSpace
    {
        readonly Application application;
        readonly SyncObjects syncObjects = new SyncObjects();

        internal NameSpace(Application application)
        {
            this.application = application;
        }

        Mailbox Mailbox { get { return application.Mailbox; } }

        public NameSpace Session { get { return this; } }

        /// <summary>
        /// The top folder of each store.
        /// </summary>
        public Folders Folders
        {
            get
            {
                Folders folders = new Folders(null);
                folders.List.AddRange(Mailbox.Stores.ConvertAll(s => s.Root));
                return folders;
            }
        }

        /// <summary>
        /// The master category list.
        /// </summary>
        public Categories Categories { get { return Mailbox.Categories; } }

        /// <summary>
        /// The session's MAPI object: here the mailbox itself, which the Redemption stand-in works on.
        /// </summary>
        public object MAPIOBJECT { get { return Mailbox; } }

        public SyncObjects SyncObjects { get { return syncObjects; } }

        public MAPIFolder GetDefaultFolder(OlDefaultFolders folderType)
        {
            MAPIFolder folder = Mailbox.DefaultStore.GetDefaultFolder((int)folderType);
            if (folder == null)
                throw new COMException("The attempted operation failed. An object could not be found.", unchecked((int)0x8004010F));
            return folder;
        }

        /// <summary>
        /// Add-in Express's folder numbers are Outlook's, so the same lookup serves them.
        /// </summary>
        public MAPIFolder GetDefaultFolder(AddinExpress.MSO.ADXOlDefaultFolders folderType)
        {
            return GetDefaultFolder((OlDefaultFolders)(int)folderType);
        }

        public MAPIFolder GetFolderFromID(string entryIDFolder, object entryIDStore = null)
        {
            MAPIFolder folder = Mailbox.FindFolder(entryIDFolder);
            if (folder == null)
                throw new COMException("The operation failed. An object could not be found.", unchecked((int)0x8004010F));
            return folder;
        }

        public object GetItemFromID(string entryIDItem, object entryIDStore = null)
        {
            OutlookItem item = Mailbox.FindItem(entryIDItem);
            if (item == null)
                throw new COMException("The operation failed. An object could not be found.", unchecked((int)0x8004010F));
            return item;
        }

        /// <summary>
        /// Lets the user choose a folder; null when the dialog is cancelled.
        /// </summary>
        public MAPIFolder PickFolder()
        {
            return FolderPicker.Pick(Mailbox);
        }
    }
}
