using System;
using Dorsaren.Inf;

namespace Dorsaren
{
    /// <summary>
    /// A folder offered in a folder list (e.g. the contacts folder to use): its ids and its full
    /// path, which is what the list shows. Two items are the same folder when their ids match.
    /// </summary>
    [Serializable]
    public class OutlookFolderItem : OutlookFolderInfo
    {
        /// <summary>
        /// An empty item (no folder chosen).
        /// </summary>
        public OutlookFolderItem()
        {
        }

        public OutlookFolderItem(string fullPath, string entryId, string storeId) : base(storeId, entryId, fullPath)
        {
        }

        public override string ToString()
        {
            return Name;
        }

        public override bool Equals(object obj)
        {
            OutlookFolderItem other = obj as OutlookFolderItem;
            return other != null && other.EntryID == EntryID && other.StoreID == StoreID;
        }

        public override int GetHashCode()
        {
            return (EntryID ?? string.Empty).GetHashCode() ^ (StoreID ?? string.Empty).GetHashCode();
        }
    }
}
