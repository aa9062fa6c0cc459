/*
 * Supplies a fixed list of search results to the tagging code for the reader window. Items are
 * built lazily from the SearchItem list, and currentItem selects the entry whose Outlook item
 * GetTopOne loads through the session. Most tagging options return fixed values, and their setters
 * do nothing. InitialTagActions looks up a deferred inbox action for that item and keeps its cache
 * id, which CancelDeferredInboxMoveActions later uses to remove it. AfterTagItem rewrites each
 * SearchItem's tag string after tagging.
 */
using System;
using System.Collections.Generic;
using Dorsaren.Domain;
using Dorsaren.Domain.Search;
using Dorsaren.Domain.Tagging;
using Dorsaren.Model.Tagger;
using Tag=Dorsaren.Domain.Tag;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Dorsaren.Forms.Reader
{
    public class ConversationReaderItemProvider : IItemProvider
    {
        private List<TagItemInfo> items;
        private readonly List<SearchItem> searchItems;
        /// <summary>
        /// Index of the shown item in searchItems; -1 or a value past the end means there is none.
        /// </summary>
        private readonly int currentItem;
        /// <summary>
        /// Set when InitialTagActions is read; until then it is null, and
        /// CancelDeferredInboxMoveActions does nothing.
        /// </summary>
        private string deferredInboxActionCacheId;

        public string Tags { get; set; }
        public Dictionary<string, int> NotOnAllItemsTags { get; set; }

        public ConversationReaderItemProvider(List<SearchItem> searchItems, int currentItem)
        {
            this.searchItems = searchItems;
            this.currentItem = currentItem;
            Tags = string.Empty;
            NotOnAllItemsTags = new Dictionary<string, int>();
        }

        public bool BigSelection
        {
            get { return false; }
        }

        public bool ShowTaggingProgressBar
        {
            // The bar is shown only when more items are held than Tagger.MaxSelectedItems.
            get { return searchItems != null && searchItems.Count > Tagger.MaxSelectedItems; }
        }

        public int Count
        {
            get { return searchItems.Count; }
        }

        public bool ShouldTagConversations
        {
            get { return false; }
            set { return; }
        }

        public bool ReplaceTagsOnItemsByDefault
        {
            get { return true; }
            set { return; }
        }

        public bool ShowTagsOnAllItemsInTagger
        {
            get { return false; }
        }

        public List<TagItemInfo> GetItems(IProgressCallback progress)
        {
            // Built on the first call and then reused, so later changes to searchItems are not
            // picked up. The progress argument is not used.
            if (items == null)
            {
                items = new List<TagItemInfo>();
                foreach (SearchItem searchItem in searchItems)
                {
                    items.Add(searchItem);
                }
            }
            return items;
        }

        public object GetTopOne()
        {
            Outlook.NameSpace nameSpace = null;
            try
            {
                // Note: this isn't the actual current one, but whatever.
                AddinModule addinModule = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
                nameSpace = addinModule.OutlookApp.Session;
                List<TagItemInfo> list = GetItems(null);
                if (currentItem > -1 && list.Count > currentItem)
                {
                    // The check covers both the -1 case and an index past the end; for example,
                    // currentItem 3 with 3 items returns null.
                    return list[currentItem].LoadItem(nameSpace);
                }
            }
            finally
            {
                // Only the session is released here; the loaded item is returned to the caller,
                // who must release it.
                Utils.ReleaseCOMIfNotNull(nameSpace);
            }
            return null;
        }

        public void BeforeTagItem(object item, TagItemInfo info)
        {
        }

        public void AfterTagItem(TagItemInfo info, List<Tag> addedTags, List<Tag> removedTags, List<Tag> allTags, bool applyAllTags, bool keepExistingConversationExemptTags)
        {
            // Items that are not SearchItem are left unchanged.
            SearchItem searchItem = info as SearchItem;
            if (searchItem != null)
            {
                searchItem.Tags = Dorsaren.Domain.Tags.FormatTagsString(searchItem.Tags, addedTags, removedTags, allTags, applyAllTags, keepExistingConversationExemptTags);
            }
        }

        public bool HasSelectionChanged(IItemProvider provider)
        {
            // Returns true whatever provider is passed.
            return true;
        }

        public bool ItemWasTaggedByUser(TagItemInfo info)
        {
            // True when there is no valid current item, otherwise only for the entry with the
            // matching EntryID. When currentItem is non-negative, GetItems must already have built
            // items.
            return (currentItem <= -1 || items.Count <= currentItem || items[currentItem].EntryID.Equals(info.EntryID));
        }

        public C5.TreeSet<Tag> DeferPendingTagActions
        {
            get { return null; }
            // defer doesn't apply until we support editing items individually from the reader
            set { return; }
        }

        public C5.TreeSet<Tag> InitialTagActions
        {
            get
            {
                // Every read of this property loads the item through Outlook again.
                object top = GetTopOne();
                if (top != null)
                {
                    try
                    {
                        // the client isn't going to preserve the ids outside the scope of the reader main window
                        // so it becomes the responsibility of CurrentItemsReader and client to pass
                        // and callback with the id in order to close the popo
                        return DeferredTaggedMessages.GetDeferredInboxAction(top, out deferredInboxActionCacheId);
                    }
                    finally
                    {
                        // The loaded item is released after the lookup, and the id is kept in
                        // deferredInboxActionCacheId through the out parameter.
                        Utils.ReleaseCOMIfNotNull(top);
                    }
                }
                return null;
            }
        }


        public void CancelDeferredInboxMoveActions()
        {
            // Removes only the action found by the most recent InitialTagActions read.
            if (!string.IsNullOrEmpty(deferredInboxActionCacheId))
            {
                DeferredTaggedMessages.RemoveDeferredInboxAction(deferredInboxActionCacheId);
            }
        }

        public void ReadTags()
        {
            // should have the tag information already, not for this case
        }
    }
}
