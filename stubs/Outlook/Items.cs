// Stand-in for Outlook's Items collection (Microsoft.Office.Interop.Outlook): the items of one folder. Adding,
// changing and removing items raises the events that Add-in Express's items-events class listens to.
using System;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Outlook
{
    public class Items : OutlookCollection<object>
    {
        readonly MAPIFolder folder;
        internal event Action<object> ItemAdd;
        internal event Action<object> ItemChange;
        internal event Action ItemRemove;

        internal Items(MAPIFolder folder)
        {
            this.folder = folder;
        }

        public object Item(object index)
        {
            return this[Convert.ToInt32(index)];
        }

        internal IEnumerable<OutlookItem> Stored
        {
            get { return folder.IsSearchFolder ? new List<OutlookItem>() : List.ConvertAll(i => (OutlookItem)i); }
        }

        /// <summary>
        /// Puts an item loaded from the mailbox file into this folder without raising events.
        /// </summary>
        internal void Attach(OutlookItem item)
        {
            item.Folder = folder;
            item.Application = folder.Mailbox.Application;
            folder.Mailbox.Register(item);
            List.Add(item);
        }

        internal void Add(OutlookItem item)
        {
            Attach(item);
            if (ItemAdd != null)
                ItemAdd(item);
        }

        internal void Changed(OutlookItem item)
        {
            if (ItemChange != null)
                ItemChange(item);
        }

        internal void Remove(OutlookItem item)
        {
            if (List.Remove(item) && ItemRemove != null)
                ItemRemove();
        }

        internal void Refill(IEnumerable<OutlookItem> found)
        {
            List.Clear();
            List.AddRange(found);
        }
    }
}
