// Stand-in for Outlook's Folders collection (Microsoft.Office.Interop.Outlook): the subfolders of a folder.
using System.Linq;

namespace Microsoft.Office.Interop.Outlook
{
    public class Folders : OutlookCollection<MAPIFolder>
    {
        readonly MAPIFolder owner;

        internal Folders(MAPIFolder owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Makes a subfolder holding the parent's kind of item unless a type (OlItemType) is given.
        /// </summary>
        public MAPIFolder Add(string name, object type = null)
        {
            if (List.Any(f => string.Equals(f.Name, name, System.StringComparison.OrdinalIgnoreCase)))
                throw new System.Runtime.InteropServices.COMException("Cannot create the folder: a folder named '" + name + "' already exists.");
            return AddFolder(name, type is int || type is OlItemType ? (int)type : (int)owner.DefaultItemType, null);
        }

        internal MAPIFolder AddFolder(string name, int type, string entryId)
        {
            MAPIFolder folder = new MAPIFolder(owner.Store, owner, name, type, entryId);
            List.Add(folder);
            return folder;
        }
    }
}
