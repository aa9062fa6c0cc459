using System.Collections.Generic;
using C5;
using Dorsaren.Domain;
using Dorsaren.Domain.Search;
using Dorsaren.Domain.Tagging;
using Dorsaren.Forms;
using Dorsaren.Properties;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Dorsaren.Model.Tagger
{
    /// <summary>
    /// Represents search results that have been selected and provides an abstraction around various types of search results.
    /// </summary>
    public class SearchItemProvider : IItemProvider
    {
        /// <summary>
        /// Holds the search results added through Add, in the order added; the first one is what
        /// GetTopOne loads.
        /// </summary>
        private List<TagItemInfo> items = new List<TagItemInfo>();
        /// <summary>
        /// Filled by InitialTagActions when exactly one item is selected, and read by
        /// CancelDeferredInboxMoveActions to drop that same cache entry.
        /// </summary>
        private string deferredInboxActionCacheId;

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchItemProvider"/> class.
        /// </summary>
        public SearchItemProvider()
        {
            NotOnAllItemsTags = new Dictionary<string, int>();
            Tags = string.Empty;
        }

        /// <summary>
        /// Indicates whether the current provier has more selected items than <see cref="Forms.Tagger.MaxSelectedItems"/>
        /// </summary>
        /// <returns></returns>
        public bool BigSelection
        {
            get
            {
                // The comparison is strict, so a selection of exactly MaxSelectedItems still
                // counts as small.
                return items.Count > Forms.Tagger.MaxSelectedItems;
            }
        }

        /// <summary>
        /// Gets a value indicating whether progress bar should be shown.
        /// </summary>
        public bool ShowTaggingProgressBar
        {
            get { return BigSelection; }
        }

        /// <summary>
        /// Gets the number of selected items.
        /// </summary>
        /// <returns></returns>
        public int Count
        {
            get
            {
                return items.Count;
            }
        }

        /// <summary>
        /// Not valid for search items
        /// </summary>
        public bool ShouldTagConversations
        {
            // Fixed value: the setter ignores assignments, so callers cannot turn conversation
            // tagging off for search results.
            get { return true; }
            set { } // Ignore
        }

        /// <summary>
        /// Not valid for search items
        /// </summary>
        public bool ReplaceTagsOnItemsByDefault
        {
            get { return false; }
            set { } // Ignore
        }

        /// <summary>
        /// Indicates whether tags that are present on all items by default should be displyed in the tag window
        /// </summary>
        /// <value></value>
        /// <returns><value>true</value> for search.</returns>
        public bool ShowTagsOnAllItemsInTagger
        {
            get { return true; }
        }

        /// <summary>
        /// Adds a new item to this selection.
        /// </summary>
        /// <param name="searchItem">Search item to add.</param>
        public void Add(SearchItem searchItem)
        {
            // SearchItem is stored as a TagItemInfo, which AfterTagItem casts back to SearchItem.
            items.Add(searchItem);
        }

        public List<TagItemInfo> GetItems(IProgressCallback progress)
        {
            // Returns the live list rather than a copy, and the progress callback is ignored
            // because search items are already in memory.
            return items;
        }

        /// <summary>
        /// Gets the first item in the list.
        /// </summary>
        /// <returns></returns>
        public object GetTopOne()
        {
            Outlook.NameSpace session = null;
            try
            {
                var addin = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
                // The session is released in the finally block; the loaded item is returned
                // unreleased, so the caller must release it.
                session = addin.OutlookApp.Session;
                List<TagItemInfo> infos = GetItems(null);
                if (infos.Count > 0)
                    return infos[0].LoadItem(session);
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(session);
            }
            return null;
        }

        /// <summary>
        /// Not used for this provider.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="info">The info.</param>
        public void BeforeTagItem(object item, TagItemInfo info)
        {
        }

        /// <summary>
        /// Updates tags the original item.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="addedTags">The added tags.</param>
        /// <param name="removedTags">The removed tags.</param>
        /// <param name="allTags">All tags.</param>
        /// <param name="applyAllTags">if set to <c>true</c> [apply all tags].</param>
        /// <param name="keepExistingConversationExemptTags">if set to <c>true</c> [keep existing conversation exempt tags].</param>
        public void AfterTagItem(TagItemInfo info, List<Domain.Tag> addedTags, List<Domain.Tag> removedTags, List<Domain.Tag> allTags, bool applyAllTags, bool keepExistingConversationExemptTags)
        {
            var searchItem = info as SearchItem;
            // The null test is on info rather than on the cast result, so an info that is not a
            // SearchItem makes searchItem null here.
            if (info != null)
                searchItem.Tags = Domain.Tags.FormatTagsString(searchItem.Tags, addedTags, removedTags, allTags, applyAllTags, keepExistingConversationExemptTags);
        }

        /// <summary>
        /// Compares the current provider to another one to determine if the selection changed.
        /// </summary>
        /// <param name="provider">Provider to compare.</param>
        /// <returns>Returns <value>true</value> if the selection changed.</returns>
        public bool HasSelectionChanged(IItemProvider provider)
        {
            // Always reports a change, so a search selection is never treated as the same as an
            // earlier one.
            return true;
        }

        /// <summary>
        /// Not valid for list selection.
        /// </summary>
        public void ReadTags()
        {
        }

        /// <summary>
        /// Indicates whether an item was tagged by user or imported by Dorsaren automatically.
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        /// <remarks>Search tagging allows any tags that user does not want.</remarks>
        public bool ItemWasTaggedByUser(TagItemInfo info)
        {
            return true;
        }


        /// <summary>
        /// Gets or sets the string of tags.
        /// </summary>
        /// <value>The tags.</value>
        public string Tags { get; set; }

        /// <summary>
        /// Gets or sets tags that are not on all items.
        /// </summary>
        /// <remarks>
        /// This list is used to generate btagged url and highlight individual tag buttons in the tagger window.
        /// </remarks>
        public Dictionary<string, int> NotOnAllItemsTags { get; set; }


        /// <summary>
        /// Not used for this provider.
        /// </summary>
        /// <value>Always <c>null</c>.</value>
        public TreeSet<Domain.Tag> DeferPendingTagActions
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Tags one gets after finding an item in Sent Items folder.
        /// </summary>
        public TreeSet<Domain.Tag> InitialTagActions
        {
            get
            {
                // Deferred inbox actions are looked up only for a single selected item; with zero
                // or several items this returns null and the cache id keeps its old value.
                if (Count == 1)
                {
                    object item = GetTopOne();
                    if (item != null)
                    {
                        try
                        {
                            // The out parameter records the cache id even if no tags come back, so
                            // a later cancel removes exactly this entry.
                            TreeSet<Domain.Tag> tags = DeferredTaggedMessages.GetDeferredInboxAction(item, 
                                out deferredInboxActionCacheId);
                            return tags;
                        }
                        finally
                        {
                            // The item from GetTopOne is released here once the tags have been
                            // read.
                            Utils.ReleaseCOMIfNotNull(item);
                        }
                    }
                }
                return null;
            }
        }

        public void CancelDeferredInboxMoveActions()
        {
            if (!string.IsNullOrEmpty(deferredInboxActionCacheId))
            {
                DeferredTaggedMessages.RemoveDeferredInboxAction(deferredInboxActionCacheId);
            } 
        }
    }
}
