/*
 * Keeps a bindable list of tag bundle items that can be searched by name, reordered in place, and
 * told to stop passing on per-item change notifications. Sorting uses TagBundleListItemComparer,
 * which orders by parent id and then by index, so the children of one parent end up together in
 * index order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Dorsaren.Domain
{
    public class TagBundleBindingList : BindingListView<TagBundleListItem>
    {
        private readonly PropertyDescriptor tagNameDescriptor;
        private readonly PropertyDescriptorCollection pdc;
        /// <summary>
        /// Starts true, so item-changed notifications pass through until a caller turns them off.
        /// </summary>
        private bool raiseItemChangedEvents = true;

        public TagBundleBindingList()
        {
            pdc = TypeDescriptor.GetProperties(typeof(TagBundleListItem));
            tagNameDescriptor = pdc["Name"];
        }

        public bool RaiseItemChangedEvents
        {
            get { return raiseItemChangedEvents; }
            set { raiseItemChangedEvents = value; }
        }

        public TagBundleListItem FindFirstByTagName(string tagName)
        {
            IList<TagBundleListItem> tagBundles = Items;
            foreach (TagBundleListItem tagBundleListItem in tagBundles)
            {
                // Scans in list order and returns the first item whose Name matches, ignoring case
                // under the current culture, so later duplicates are never returned. Returns null
                // when nothing matches.
                if (String.Equals( tagName, tagBundleListItem.Name, StringComparison.CurrentCultureIgnoreCase))
                {
                    return tagBundleListItem;
                }
            }
            return null;
        }

        public void Sort()
        {
            // Sorting only happens when the underlying storage is a List; any other IList is left
            // as it was.
            List<TagBundleListItem> actualTagBundles = Items as List<TagBundleListItem>;
            if(actualTagBundles == null)
            {
                return;
            }
            actualTagBundles.Sort(new TagBundleListItemComparer());
        }

        protected override void OnListChanged(ListChangedEventArgs e)
        {
            // Only ItemChanged notifications are suppressed; adds, removes and resets still reach
            // listeners while the flag is false.
            if (!raiseItemChangedEvents && e.ListChangedType == ListChangedType.ItemChanged)
            {
                return;
            }
            base.OnListChanged(e);
        }
    }

    class TagBundleListItemComparer : IComparer<TagBundleListItem>
    {
        int IComparer<TagBundleListItem>.Compare(TagBundleListItem x, TagBundleListItem y)
        {
            // Parent id decides first, so (ParentId 1, Index 5) sorts before (ParentId 2, Index
            // 0).
            int result = CompareValues(x.ParentId, y.ParentId);
            if(result != 0)
            {
                return result;
            }
            return CompareValues(x.Index, y.Index);
        }

        private static int CompareValues(int xValue, int yValue)
        {
            // Returns 1, -1 or 0 by comparison rather than subtraction, so large values of
            // opposite sign cannot overflow into the wrong sign.
            if(xValue > yValue)
            {
                return 1;
            }
            if(xValue < yValue)
            {
                return -1;
            }
            return 0;
        }
    }
}
