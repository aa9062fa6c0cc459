using System;
using System.Collections.Generic;

namespace Dorsaren.Domain
{
    /// <summary>
    /// The tags added to or removed from a Tags collection in one step, and whether Outlook's
    /// categories must follow.
    /// </summary>
    public class TagsEventArgs : EventArgs
    {
        private readonly List<Tag> items;
        private readonly bool updateCategories;

        public TagsEventArgs(List<Tag> items, bool updateCategories)
        {
            this.items = items;
            this.updateCategories = updateCategories;
        }

        public List<Tag> Items
        {
            get { return items; }
        }

        public bool UpdateCategories
        {
            get { return updateCategories; }
        }
    }
}
