// Stands in for Redemption's RDOFolder (the Outlook/MAPI library): a folder of the mailbox, the same folder the
// Outlook stand-in shows.
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Redemption
{
    public class RDOFolder
    {
        internal readonly Outlook.MAPIFolder Folder;

        private RDOFolder(Outlook.MAPIFolder folder)
        {
            Folder = folder;
        }

        internal static RDOFolder Of(Outlook.MAPIFolder folder)
        {
            return folder == null ? null : new RDOFolder(folder);
        }

        public string EntryID
        {
            get { return Folder.EntryID; }
        }

        public string StoreID
        {
            get { return Folder.StoreID; }
        }

        public string Name
        {
            get { return Folder.Name; }
        }

        /// <summary>The kind of item the folder holds, an OlItemType number.</summary>
        public int DefaultItemType
        {
            get { return (int)Folder.DefaultItemType; }
        }

        public rdoFolderKind FolderKind
        {
            get { return Folder.IsSearchFolder ? rdoFolderKind.fkSearch : rdoFolderKind.fkGeneric; }
        }

        public RDOFolders Folders
        {
            get { return new RDOFolders(Folder.Folders); }
        }

        public RDOItems Items
        {
            get { return new RDOItems(Folder); }
        }
    }
}
