// Stands in for Redemption's RDOFolders (the Outlook/MAPI library): the subfolders of a folder.
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Redemption
{
    public class RDOFolders
    {
        private readonly Outlook.Folders folders;

        internal RDOFolders(Outlook.Folders folders)
        {
            this.folders = folders;
        }

        public int Count
        {
            get { return folders.Count; }
        }

        /// <summary>The subfolder at a 1-based index.</summary>
        public RDOFolder Item(object Index)
        {
            return RDOFolder.Of(folders[System.Convert.ToInt32(Index)]);
        }
    }
}
