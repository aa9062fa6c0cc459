using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Reflection;
using System.Runtime.InteropServices;
using C5;
using log4net;
using Dorsaren.Domain;
using Dorsaren.Domain.Tagging;
using Dorsaren.Forms;
using Dorsaren.Properties;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Dorsaren.Model.Tagger
{
    /// <summary>
    /// Represents selected items in an Outlook explorer window.
    /// </summary>
    public class ExplorerItemProvider : IItemProvider
    {
        /// <summary>
        /// Window handle used to find the explorer again on each call, so no Explorer COM object is
        /// kept alive.
        /// </summary>
        private readonly IntPtr explorerHandle;
        /// <summary>
        /// Entry ids filled by ReadTags for small selections, or loaded on demand by GetItems for
        /// big ones.
        /// </summary>
        private List<TagItemInfo> items = new List<TagItemInfo>();
        private bool bigSelection;
        private readonly static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private string deferredInboxActionCacheId;

        /// <summary>
        /// Gets the string of tags.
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
        /// Gets a value indicating whetherselection is too big to iterate synchronously.
        /// </summary>
        /// <returns>
        /// Returns <value>true</value> if number of items in the selection is large enough to run asynchronously, with a progress bar.
        /// </returns>
        public bool BigSelection
        {
            get
            {
                return bigSelection;
            }
            set
            {
                bigSelection = value;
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
        public int Count
        {
            get
            {
                // With nothing loaded yet, the count is read live from the explorer selection. A
                // vanished explorer gives a null selection here, which counts as no items.
                if (items.Count == 0)
                {
                    Outlook.Selection selection = GetExplorerSelection();
                    try
                    {
                        return selection == null ? 0 : selection.Count;
                    }
                    finally
                    {
                        Utils.ReleaseCOMIfNotNull(selection);
                    }
                }
                return items.Count;
            }
        }

        public bool ShouldTagConversations
        {
            get { return true; }
            set { } // Ignore
        }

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
        /// Initializes a new instance of the <see cref="ExplorerItemProvider"/> class.
        /// </summary>
        /// <param name="explorerHanle">The explorer handle.</param>
        public ExplorerItemProvider(IntPtr explorerHanle)
        {
            explorerHandle = explorerHanle;
            NotOnAllItemsTags = new Dictionary<string, int>();
            Tags = string.Empty;
        }

        private Outlook.Explorer GetExplorerByHandle()
        {
            var addin = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            Outlook.Explorers explorers = null;
            try
            {
                explorers = addin.OutlookApp.Explorers;
                // Outlook collections are 1-based.
                for (int i = 1; i <= explorers.Count; i++)
                {
                    Outlook.Explorer explorer = null;
                    bool released = false;
                    try
                    {
                        explorer = explorers.Item(i);

                        if (addin.GetOutlookWindowHandle(explorer) == explorerHandle)
                        {
                            // Setting the flag keeps the finally block from releasing the explorer
                            // being returned; the caller owns it.
                            released = true;
                            return explorer;
                        }
                    }
                    finally
                    {
                        if (!released)
                        {
                            Utils.ReleaseCOMIfNotNull(explorer);
                        }
                    }
                }
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(explorers);
            }
            return null;
        }

        /// <summary>
        /// Ggets all items in this selection.
        /// </summary>
        /// <param name="progress">The progress.</param>
        /// <returns>Returns the list of all items.</returns>
        public List<TagItemInfo> GetItems(IProgressCallback progress)
        {
            // Big selections are not loaded by ReadTags, so they are loaded here on first use. The
            // progress callback must then be non-null, because LoadItemsFromSelection uses it
            // without a check.
            if (BigSelection && items.Count == 0)
            {
                // Items weren't loaded. So lets load the items individually
                LoadItemsFromSelection(progress);
            }
            return items;
        }

        /// <summary>
        /// Gets the first item in the list.
        /// </summary>
        /// <returns></returns>
        public object GetTopOne()
        {
            Outlook.NameSpace session = null;
            Outlook.Selection selection = null;
            try
            {
                var addin = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
                session = addin.OutlookApp.Session;

                // Loaded items take precedence; otherwise the first selected item is returned
                // live, and the caller must release it.
                if (items != null && items.Count > 0)
                {
                    return items[0].LoadItem(session);
                }

                selection = GetExplorerSelection();
                if (selection == null)
                {
                    log.Info("Could not get selection");
                    return null;
                }

                if (selection.Count < 1)
                {
                    // No selection, can't do anything here to continue
                    return null;
                }

                object item = selection.Item(1);
                if (item != null)
                {
                    return item;
                }
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(selection);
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
            //NO OP
        }

        /// <summary>
        /// After tag item.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="addedTags">The added tags.</param>
        /// <param name="removedTags">The removed tags.</param>
        /// <param name="allTags">All tags.</param>
        /// <param name="applyAllTags">if set to <c>true</c> [apply all tags].</param>
        /// <param name="keepExistingConversationExemptTags">if set to <c>true</c> [keep existing conversation exempt tags].</param>
        public void AfterTagItem(TagItemInfo info, List<Domain.Tag> addedTags, List<Domain.Tag> removedTags, List<Domain.Tag> allTags, bool applyAllTags, bool keepExistingConversationExemptTags)
        {
            // NO OP
        }

        public bool HasSelectionChanged(IItemProvider provider)
        {
            var explorerProvider = provider as ExplorerItemProvider;
            if (explorerProvider != null)
            {
                // Big selections may not be loaded, so they are never compared item by item and
                // always count as changed.
                if (explorerProvider.BigSelection || BigSelection)
                {
                    return true;
                }

                // Comparison is order-sensitive: the same items in a different order count as a
                // change.
                return !CollectionsIdentical(explorerProvider.items, items);
            }

            return true;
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
        /// Determines whether two collections are identical.
        /// </summary>
        /// <param name="oldItems">The old collection.</param>
        /// <param name="newItems">The new collection.</param>
        /// <returns>
        /// <c>true</c> if they are the same; otherwise, <c>false</c>.
        /// </returns>
        private static bool CollectionsIdentical(List<TagItemInfo> oldItems, List<TagItemInfo> newItems)
        {
            bool result = true;
            if (oldItems.Count == newItems.Count)
            {
                for (int i = 0; i < oldItems.Count; i++)
                {
                    // Entry ids are compared with an ordinal, case-sensitive match, and a null
                    // EntryID in the old list throws.
                    if (!oldItems[i].EntryID.Equals(newItems[i].EntryID))
                    {
                        result = false;
                        break;
                    }
                }
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Adds a new item to this selection.
        /// </summary>
        /// <param name="entryId">The entry id.</param>
        public void Add(string entryId)
        {
            items.Add(new ExplorerTagItemInfo(entryId));
        }

        /// <summary>
        /// Loads the items from selection.
        /// </summary>
        /// <param name="progress">The progress.</param>
        private void LoadItemsFromSelection(IProgressCallback progress)
        {
            object item = null;
            Outlook.Selection selection = null;
            try
            {
                selection = GetExplorerSelection();
                if (selection == null)
                {
                    log.Info("Could not get selection");
                    return;
                }

                // Items loaded before a cancel stay in the list, so a later GetItems returns that
                // partial selection without reloading.
                progress.Reset();
                progress.Title = Resources.EM_Tagger_PrepareAssignTagsProgressDialog_Caption;
                progress.Maximum = selection.Count;
                for (int i = 1; i <= selection.Count; i++)
                {
                    if (Cancelled(progress))
                    {
                        return;
                    }
                    try
                    {
                        item = selection.Item(i);

                        if (item != null)
                        {
                            var entryId = (string)Utils.OLLateBoundPropertyGetHelper(item, "EntryID");
                            // The item is added only if it is not null, but progress is
                            // incremented for every position, so the bar still reaches Maximum.
                            Add(entryId);
                        }

                        progress.Increment();
                    }
                    finally
                    {
                        Utils.ReleaseCOMIfNotNull(item);
                    }
                }
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(selection);
            }
        }

        /// <summary>
        /// Determines whether the specified progress is cancelled.
        /// </summary>
        /// <param name="progress">The progress.</param>
        /// <returns>
        ///     <c>true</c> if the specified progress is cancelled; otherwise, <c>false</c>.
        /// </returns>
        private static bool Cancelled(IProgressCallback progress)
        {
            return progress.IsCancelled;
        }

        /// <summary>
        /// Gets the the current explorer's selection.
        /// </summary>
        /// <returns></returns>
        private Outlook.Selection GetExplorerSelection()
        {
            Outlook.Selection selection;
            try
            {
                Outlook.Explorer explorer = GetExplorerByHandle();
                if (explorer == null)
                {
                    return null;
                }
                try
                {
                    // The explorer is released right after Selection is read; the selection
                    // belongs to the caller.
                    selection = explorer.Selection;
                }
                finally
                {
                    Utils.ReleaseCOMIfNotNull(explorer);
                }
            }
            catch (COMException)
            {
                // Probably no explorer anymore
                return null;
            }
            return selection;
        }

        /// <summary>
        /// Tags one gets after finding an item in Sent Items folder, using its ID.
        /// </summary>
        /// <returns>The initial tag actions.</returns>
        public TreeSet<Domain.Tag> InitialTagActions
        {
            get
            {
                if (Count == 1)
                {
                    object item = GetTopOne();
                    if (item != null)
                    {
                        try
                        {
                            TreeSet<Domain.Tag> tags = DeferredTaggedMessages.GetDeferredInboxAction(item, 
                                out deferredInboxActionCacheId);
                            return tags;
                        }
                        finally
                        {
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
        /// Reads the tags.
        /// </summary>
        public void ReadTags()
        {
            string seperators = Forms.Tagger.TagSeparators;

            // The count is read once through its own explorer lookup, so the loops below rely on
            // the selection not changing during this call.
            int explorerCount = GetSelectionCount();
            string tagList = "";
            // Counts how many selected items carry each tag, ignoring case in the current culture
            // and keeping first-seen order for the joined Tags string.
            var lookup = new OrderedDictionary(StringComparer.CurrentCultureIgnoreCase);
            bigSelection = explorerCount > Forms.Tagger.MaxSelectedItems;

            AddinModule addin = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            Outlook.Explorer explorer = GetExplorerByHandle();
            if (explorer == null)
                return;

            Outlook.Selection selection = explorer.Selection;
            try
            {
                TaggerModel model = addin.OutlookEventsHandler.GetTaggerModel(explorer);
                if (!bigSelection)
                {
                    for (int i = 1; i <= explorerCount; i++)
                    {
                        object item = null;
                        try
                        {
                            item = selection.Item(i);
                            if (item != null)
                            {
                                tagList = Domain.Tags.GetTagsFromItem(item);
                                var entryId = (string)Utils.OLLateBoundPropertyGetHelper(item, "EntryID");
                                // Items are appended without clearing the list first, so calling
                                // ReadTags twice on one provider duplicates entries.
                                Add(entryId);

                                if (explorerCount > 1)
                                {
                                    // Splitting an empty tag string gives one empty entry, which
                                    // is counted as the empty-string key. For example, with three
                                    // items where two have tags "a, b" and one has no tags, "a"
                                    // and "b" both get 2 and "" gets 1, so all three end up in
                                    // NotOnAllItemsTags.
                                    string[] tags = tagList.Split(seperators.ToCharArray());
                                    foreach (string tag in tags)
                                    {
                                        string trimmed = tag.Trim();
                                        if (lookup.Contains(trimmed))
                                            lookup[trimmed] = (int)lookup[trimmed] + 1;
                                        else
                                            lookup.Add(trimmed, 1);
                                    }
                                }
                            }
                        }
                        finally
                        {
                            Utils.ReleaseCOMIfNotNull(item);
                        }
                    }
                    if (explorerCount > 1)
                        model.SelectionTagsLookup = new SelectionTagsLookup(lookup, explorerCount);
                    else
                        model.SelectionTagsLookup = new SelectionTagsLookup(tagList);
                }
                else
                {
                    // For big selections the model gets no tag lookup, and Tags and
                    // NotOnAllItemsTags keep the previous and cleared values.
                    model.SelectionTagsLookup = null;
                }
                {
                    string tagsWithSpace = "";
                    NotOnAllItemsTags.Clear();
                    if (!bigSelection)
                    {
                        if (explorerCount > 1)
                        {
                            foreach (DictionaryEntry entry in lookup)
                            {
                                // A tag seen on fewer items than are selected is only partly
                                // present, so it goes into NotOnAllItemsTags for highlighting in
                                // the tagger window.
                                if ((int)entry.Value < selection.Count)
                                {
                                    NotOnAllItemsTags.Add(entry.Key.ToString(), 0);
                                }
                                tagsWithSpace = tagsWithSpace + entry.Key;
                                // Tags are joined with the first separator and a space; the
                                // trailing separator and space are trimmed on the next line. For
                                // example, "a" and "b" with separator ',' give "a, b".
                                tagsWithSpace = tagsWithSpace + seperators[0] + " ";
                            }
                            Tags = tagsWithSpace.TrimEnd().TrimEnd(seperators.ToCharArray());
                        }
                        else
                        {
                            Tags = tagList;
                        }
                    }
                }
            }
            finally
            {
                // Both objects are released, but the early return when the explorer is null skips
                // this block, and nothing is acquired there.
                Utils.ReleaseCOMIfNotNull(explorer);
                Utils.ReleaseCOMIfNotNull(selection);
            }
        }

        private int GetSelectionCount()
        {
            int result = 0;
            try
            {
                Outlook.Explorer explorer = null;
                Outlook.Selection selection = null;
                try
                {
                    explorer = GetExplorerByHandle();
                    if (explorer == null)
                    {
                        return 0;
                    }

                    selection = explorer.Selection;
                    result = selection.Count;
                }
                finally
                {
                    Utils.ReleaseCOMIfNotNull(selection);
                    Utils.ReleaseCOMIfNotNull(explorer);
                }
            }
            catch (COMException)
            {
                // Probably no explorer anymore
                return 0;
            }
            return result;
        }
    }
}
