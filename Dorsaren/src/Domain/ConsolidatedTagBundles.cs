/*
 * Keeps one bindable flat list of tag-bundle rows for several Tags collections (personal, group
 * and other people's), each under its own root row, and derives tree items and name lookups from
 * that list only when needed. Any list change or edit sets IsDirty, and CheckDirty rebuilds every
 * map from the rows before they are read. Loading runs BeginLoad, one Load*Tags call per
 * collection, then EndLoad, which builds the maps and gives every unbundled tag a row. Afterwards
 * each loaded collection's adds, removes and renames are passed on to the shared repository,
 * toolbar, settings, categories, auto-assignment rules and bundle rows.
 */
using System;
using System.Collections.Generic;
using log4net;
using Dorsaren.Inf;
using System.Collections;
using Dorsaren.Properties;

namespace Dorsaren.Domain
{
    /// <summary>
    /// A row's Index is its position among its siblings. Under a personal or group root, the
    /// read-only placeholder row holds Index 0, so a real child at tree position n has Index n + 1.
    /// Under other people's root and at every deeper level, Index equals the tree position.
    /// Example: the first child of a personal root has Index 1 and tree position 0.
    /// </summary>
    public class ConsolidatedTagBundles
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Parent id given to every root row. Row ids come from NextId, which starts at 1, so no
        /// row has id 0 and a root's parent is never found in the maps.
        /// </summary>
        static readonly int treeRoot = 0;

        // reserved tag name for Semantic tags
        public const string SEMANTIC_TAGS_ID = "Semantic Tags";

        /// <summary>
        /// Last row id handed out by NextId; Clear resets it to 0.
        /// </summary>
        private int lastId = 0;
        /// <summary>
        /// Set by any list change and by every editing method; while it is set, CheckDirty rebuilds
        /// all maps from the rows.
        /// </summary>
        private bool isDirty = false;
        
        // works as repository for all the registered tags
        private readonly ConsolidatedTags allTags;
        
        // this will be used for observer pattern
        private readonly TagBundleBindingList dataSource = new TagBundleBindingList();

        /// <summary>
        /// Last value from NextRootId, passed to each root row's constructor; the first root gets
        /// 0. Clear does not reset it.
        /// </summary>
        private int lastRootId = -1;

        // regular trees (not other people's)
        private readonly Dictionary<Tags, TagBundleListItem> tagsToRootListItem = new Dictionary<Tags, TagBundleListItem>();
        /// <summary>
        /// Personal and group collections in load order; other people's tags are kept apart in
        /// otherPeoplesTags. Suggestions and IsPersonalOrGroupTag search only these.
        /// </summary>
        private readonly List<Tags> regularTags = new List<Tags>();

        /// <summary>
        /// Settings, categories and toolbar are set through properties, and the tag event handlers
        /// use them without a null check, so they must be set before a loaded Tags raises events.
        /// </summary>
        private TagsSettings tagsSettings = null;
        private ICategories categories = null;

        /// <summary>
        /// Holds the collection from the latest LoadOtherPeoplesTags call; IsOtherPeoplesTag reads
        /// it directly.
        /// </summary>
        private Tags otherPeoplesTags = null;

        private ToolBarTags toolBarTags = null;

        // maps names to tree items within all regular trees and other  peoples trees.
        private readonly Dictionary<string, List<TagBundleTreeItem>> tagNameToTreeItems =
            new Dictionary<string, List<TagBundleTreeItem>>(StringComparer.CurrentCultureIgnoreCase);

        /// <summary>
        /// Maps a tag name, ignoring case under the current culture, to every user row with that
        /// name across all roots, in data-source order. Removal code walks these lists backwards
        /// for that reason.
        /// </summary>
        private readonly Dictionary<string, List<TagBundleListItem>> tagNameToListItems =
            new Dictionary<string, List<TagBundleListItem>>(StringComparer.CurrentCultureIgnoreCase);

        /// <summary>
        /// Row id to the row's position in dataSource as of the last rebuild. Removals do not
        /// update it, which is why batch removals run from the highest position down.
        /// </summary>
        private readonly Dictionary<int, int> listItemIdToListIndex = new Dictionary<int, int>();

        /// <summary>
        /// Tree item back to its row. It is rebuilt with the other maps, and it is also filled in
        /// directly when a tag is inserted at the top of a root, so renumbering can reach the new
        /// item.
        /// </summary>
        private readonly Dictionary<TagBundleTreeItem, TagBundleListItem> treeItemToListItem =
            new Dictionary<TagBundleTreeItem, TagBundleListItem>();

        /// <summary>
        /// Row id to its tree item. Only bundle roots and user rows get one; other rows have no
        /// entry.
        /// </summary>
        private readonly Dictionary<int, TagBundleTreeItem> listItemToTreeItem =
            new Dictionary<int, TagBundleTreeItem>();

        /// <summary>
        /// Hooks the list events so that any change marks the maps stale and that rows added from a
        /// bound view start empty.
        /// </summary>
        public ConsolidatedTagBundles(ConsolidatedTags allTags) 
        {
            this.allTags = allTags;

            dataSource.ListChanged += dataSource_ListChanged;
            dataSource.AddingNew += dataSource_AddingNew;
        }

        public ConsolidatedTags AllTags { get { return allTags; } }

        public TagsSettings TagsSettings { get { return this.tagsSettings; } set { this.tagsSettings = value; } }
        public ToolBarTags ToolBarTags { get { return this.toolBarTags; } set { this.toolBarTags = value; } }

        public Dorsaren.Domain.TagAutoAssignment.TagAutoAssignments TagAutoAssignments { get; set; }

        public ICategories Categories { get { return this.categories; } set { this.categories = value; } }

        #region DataSource observer
        /// <summary>
        /// Gives a bound view that adds a row a new, empty TagBundleListItem.
        /// </summary>
        void dataSource_AddingNew(object sender, System.ComponentModel.AddingNewEventArgs e)
        {
            e.NewObject = new TagBundleListItem();
        }

        /// <summary>
        /// Any list change, including a reset, marks the maps stale. This fires only while
        /// RaiseListChangedEvents is on, so batch operations that turn it off also set IsDirty
        /// themselves.
        /// </summary>
        void dataSource_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            this.IsDirty = true;
        }
        #endregion

        #region Updates per tag change

        #region Events
        /// <summary>
        /// Order matters here. allTags is updated first, so UpdateCategories_TagAdded already
        /// counts the new tag and creates a category only for the first collection that holds it.
        /// </summary>
        void tags_TagAdded(Tags sender, TagEventArgs e)
        {
            this.UpdateTags_TagAdded(sender, e);
            this.UpdateTagSettings_TagAdded(sender, e);
            this.UpdateCategories_TagAdded(sender, e);
            this.UpdateBundles_TagAdded(sender, e);
        }

        /// <summary>
        /// For a batch add, each tag goes to allTags and, if the event asks for it, to categories.
        /// Settings are not touched, and bundle rows for all the tags are inserted in a single
        /// call.
        /// </summary>
        void tags_TagsAdded(Tags sender, TagsEventArgs e)
        {
            foreach (Tag tag in e.Items)
            {
                TagEventArgs tea = new TagEventArgs(tag);
                this.UpdateTags_TagAdded(sender, tea);

                if (e.UpdateCategories)
                {
                    this.UpdateCategories_TagAdded(sender, tea);
                }
            }

            this.UpdateBundles_TagsAdded(sender, e);
        }

        /// <summary>
        /// allTags drops the tag first, so the TagExists checks that follow see whether any other
        /// collection still holds it. The toolbar entry is removed in every case.
        /// </summary>
        void tags_TagRemoved(Tags sender, TagEventArgs e)
        {
            this.UpdateTags_TagRemoved(sender, e);
            this.UpdateToolBarTags_TagRemoved(sender, e);
            this.UpdateTagSettings_TagRemoved(sender, e);
            this.UpdateCategories_TagRemoved(sender, e);
            // Rules are dropped only once no collection holds the tag, so a tag moved to another
            // root (added there before it is removed here) keeps them.
            if (!allTags.TagExists(e.Item))
            {
                this.UpdateTagAutoAssignemts_TagRemoved(sender, e);
            }
            this.UpdateBundles_TagRemoved(sender, e);
        }

        /// <summary>
        /// Runs the same per-tag steps as tags_TagRemoved, except that auto-assignment rules are
        /// dropped for each tag without the TagExists check. Bundle rows are removed afterwards in
        /// one batch.
        /// </summary>
        void tags_TagsRemoved(Tags sender, TagsEventArgs e)
        {
            foreach (Tag tag in e.Items)
            {
                TagEventArgs tea = new TagEventArgs(tag);
                this.UpdateTags_TagRemoved(sender, tea);
                this.UpdateToolBarTags_TagRemoved(sender, tea);
                this.UpdateTagSettings_TagRemoved(sender, tea);
                this.UpdateCategories_TagRemoved(sender, tea);
                this.UpdateTagAutoAssignemts_TagRemoved(sender, tea);
            }
            this.UpdateBundles_TagsRemoved(sender, e);
        }

        /// <summary>
        /// Order matters here. The toolbar step reads the original name's settings before
        /// UpdateTagSettings_TagChanged may remove them, and UpdateCategories_TagChanged reads the
        /// color from the new name's settings, which the settings step has just stored.
        /// </summary>
        void tags_TagChanged(Tags sender, TagChangeEventArgs e)
        {
            this.UpdateTags_TagChanged(sender, e);
            this.UpdateToolBarTags_TagChanged(sender, e);
            this.UpdateTagSettings_TagChanged(sender, e);
            this.UpdateCategories_TagChanged(sender, e);
            this.UpdateBundles_TagChanged(sender, e);
            this.UpdateTagAutoAssignemts_TagChanged(sender, e);
        }

        #endregion

        #region AllTags
        private void UpdateTags_TagAdded(Tags tags, TagEventArgs e)
        {
            allTags.AddTag(e.Item);
        }

        private void UpdateTags_TagRemoved(Tags sender, TagEventArgs e)
        {
            allTags.DeleteTag(e.Item);
        }

        /// <summary>
        /// The original is always deleted. The new item is added only for NEW_ITEM, so for
        /// EXISTING_ITEM the repository only loses the original entry.
        /// </summary>
        private void UpdateTags_TagChanged(Tags sender, TagChangeEventArgs e)
        {
            allTags.DeleteTag(e.OriginalItem);
            if (e.ReplaceType == TagReplacedFlag.NEW_ITEM)
            {
                allTags.AddTag(e.NewItem);
            }
        }
#endregion

        #region Tool bars
        private void UpdateToolBarTags_TagRemoved(Tags sender, TagEventArgs e)
        {
            toolBarTags.RemoveTag(e.Item); 
        }
        /// <summary>
        /// Only tags shown on the toolbar are touched: the original is taken off and, for NEW_ITEM,
        /// the new one is put on. tagsSettings must still hold the original name at this point.
        /// </summary>
        private void UpdateToolBarTags_TagChanged(Tags sender, TagChangeEventArgs e)
        {
            TagSettings settings = tagsSettings[e.OriginalItem.Name];

            if (settings.ShowOnToolBar)
            {
                toolBarTags.RemoveTag(e.OriginalItem);

                if (e.ReplaceType == TagReplacedFlag.NEW_ITEM)
                {
                    toolBarTags.AddTag(e.NewItem);
                }
            }
        }
#endregion

        #region Settigns
        private void UpdateTagSettings_TagAdded(Tags sender, TagEventArgs e)
        {
            // Creates default settings for the added name; tags_TagsAdded does not call this
            // method.
            tagsSettings.AddDefaultSettigns(e.Item.Name);
        }

        private void UpdateTagSettings_TagRemoved(Tags sender, TagEventArgs e)
        {
            // Settings are keyed by name and shared across collections, so they are removed only
            // when no collection still holds the tag.
            if (!allTags.TagExists(e.Item))
            {
                tagsSettings.Remove(e.Item.Name);
            }
        }

        /// <summary>
        /// Carries the original settings over to the new name. A serializer copy is taken first, or
        /// defaults are used when there were none. The original entry is then removed only if no
        /// collection still holds the tag, and for NEW_ITEM the copy is stored under the new name.
        /// </summary>
        void UpdateTagSettings_TagChanged(Tags sender, TagChangeEventArgs e)
        {
            TagSettings ts = tagsSettings[e.OriginalItem.Name];

            TagSettings tsToUse;
            if (ts != null)
            {
                tsToUse = ts.CloneUsingSerializer();
            }
            else
            {
                tsToUse = new TagSettings();
            }

            if (!allTags.TagExists(e.OriginalItem))
            {
                tagsSettings.Remove(e.OriginalItem.Name);
            }

            if(e.ReplaceType == TagReplacedFlag.NEW_ITEM)
            {
                tagsSettings.Add(e.NewItem.Name, tsToUse);
            }
        }
        #endregion

        #region Categories
        private void UpdateCategories_TagAdded(Tags sender, TagEventArgs e)
        {
            // A count of 1 means this collection is the first to hold the tag. The category is
            // then created once with the default color, and later collections leave it alone.
            if (allTags.CollectionsCountContainingTag(e.Item) == 1)
            {
                this.categories.AddCategory(e.Item.Name, Tags.TAG_OL2007_DEFAULT_COLOR, false);
            }
        }

        private void UpdateCategories_TagRemoved(Tags sender, TagEventArgs e)
        {
            if(!allTags.TagExists(e.Item))
            {
                categories.RemoveCategory(e.Item.Name);
            }
        }

        /// <summary>
        /// The new name's category takes its color from the settings that
        /// UpdateTagSettings_TagChanged has already written for that name.
        /// </summary>
        void UpdateCategories_TagChanged(Tags sender, TagChangeEventArgs e)
        {
            if (!allTags.TagExists(e.OriginalItem))
            {
                this.categories.RemoveCategory(e.OriginalItem.Name);
            }
            if (allTags.CollectionsCountContainingTag(e.NewItem) == 1)
            {
                this.categories.AddCategory(e.NewItem.Name, tagsSettings[e.NewItem.Name].TagColor, false);
            }
        }
#endregion

        #region Tag Bundles
        private void UpdateBundles_TagAdded(Tags sender, TagEventArgs e)
        {
            // Bundle-editing methods turn listening off while they change Tags themselves, because
            // they have already placed or moved the rows.
            if (!listenToTagChangeEvents)
            {
                return;
            }
            
            // Returns null for a Tags that was never loaded here; in that case no row is added.
            TagBundleListItem rootListItem = FindRootItemForTags(sender);

            if (rootListItem != null)
            {
                // The new row goes to the top of the root, right after the placeholder when the
                // root has one.
                this.InsertTagBundleInRoot(rootListItem, e.Item);
            }
        }

        private void UpdateBundles_TagsAdded(Tags sender, TagsEventArgs e)
        {
            if (!listenToTagChangeEvents)
            {
                return;
            }

            TagBundleListItem rootListItem = FindRootItemForTags(sender);

            if (rootListItem != null)
            {
                this.InsertTagBundlesInRoot(rootListItem, e.Items);
            }
        }

        private void UpdateBundles_TagRemoved(Tags sender, TagEventArgs e)
        {
            if (!listenToTagChangeEvents)
            {
                return;
            }

            TagBundleListItem rootListItem = FindRootItemForTags(sender);
            
            if (rootListItem != null)
            {
                // Removes every row with this name under the sending collection's root; rows under
                // other roots stay.
                this.RemoveTagBundlesForTag(rootListItem, e.Item);
            }
        }

        // assumes all tags in e are of the same type!
        private void UpdateBundles_TagsRemoved(Tags sender, TagsEventArgs e)
        {
            if (!listenToTagChangeEvents)
            {
                return;
            }

            TagBundleListItem rootListItem = FindRootItemForTags(sender);

            // The maps must be current before rows are looked up by name and position. IsDirty is
            // set afterwards because the rows are about to change.
            CheckDirty();
            this.IsDirty = true;

            // List events stay off for the whole batch. The finally block restores the previous
            // state and sends one reset to bound views.
            bool previousEventsState = this.ToggleRaiseEvents(false);

            try 
            {
                // All matching rows are gathered first so that they can be removed together, from
                // the highest list position down.
                List<TagBundleListItem> bundleListItemsToRemove = new List<TagBundleListItem>();

                foreach (Tag tag in e.Items)
                {
                    List<TagBundleListItem> tagNameListItems = this.InternalGetTagNameToListItemList(tag.Name);

                    foreach (TagBundleListItem tagNameListItem in tagNameListItems)
                    {
                        if (object.ReferenceEquals(tagNameListItem.BundleRoot, rootListItem))
                        {
                            bundleListItemsToRemove.Add(tagNameListItem);
                        }
                    }
                }

                this.InternalRemoveTagBundles(bundleListItemsToRemove);
            }
            finally
            {
                this.ToggleRaiseEvents(previousEventsState);
                this.dataSource.ResetBindings();
            }
        }

        /// <summary>
        /// Removes the given rows as one batch with list events off. Each removed row's children
        /// move up into its place under its parent, as in RemoveTagBundle.
        /// </summary>
        public void RemoveTagBundles(List<TagBundleListItem> bundles) 
        {
            CheckDirty();
            this.IsDirty = true;

            bool previousEventsState = this.ToggleRaiseEvents(false);

            try
            {
                this.InternalRemoveTagBundles(bundles);
            }
            finally
            {
                this.ToggleRaiseEvents(previousEventsState);
                this.dataSource.ResetBindings();
            }
        }

        /// <summary>
        /// Rows whose id has no recorded position are skipped. Positions are sorted from highest to
        /// lowest because each RemoveAt shifts later rows down, while listItemIdToListIndex keeps
        /// its built values. Example: rows at positions 4 and 9 are removed as 9 first, then 4, so
        /// 4 still points to the right row.
        /// </summary>
        private void InternalRemoveTagBundles(IList<TagBundleListItem> bundles) 
        {
            List<int> bundleIndexes = new List<int>();
            int bundleIndex;
            
            foreach(TagBundleListItem bundle in bundles) 
            {
                if (this.listItemIdToListIndex.TryGetValue(bundle.Id, out bundleIndex)) 
                {
                    bundleIndexes.Add(bundleIndex);
                }
            }

            bundleIndexes.Sort(
                delegate(int x, int y)
                {
                    return y.CompareTo(x);
                }
                );

            for (int i = 0; i < bundleIndexes.Count; i++)
            {
                RemoveTagBundle(this.dataSource[bundleIndexes[i]]);
            }
        }

        /// <summary>
        /// Renames rows only under the root of the sending collection.
        /// </summary>
        void UpdateBundles_TagChanged(Tags sender, TagChangeEventArgs e)
        {
            if (!listenToTagChangeEvents)
            {
                return;
            }

            TagBundleListItem rootListItem = FindRootItemForTags(sender);

            if (rootListItem != null)
            {
                this.RenameTagBundlesForTag(rootListItem, e.OriginalItem.Name, e.NewItem.Name);
            }
        }
        #endregion

        #region Tag Auto Assignments
        void UpdateTagAutoAssignemts_TagRemoved(Tags sender, TagEventArgs e)
        {
            this.TagAutoAssignments.OnTagRemoved(e.Item);
        }

        void UpdateTagAutoAssignemts_TagChanged(Tags sender, TagChangeEventArgs e)
        {
            // EXISTING_ITEM is handled as a removal of the original tag, and NEW_ITEM as a rename
            // from the original tag to the new one.
            if (e.ReplaceType == TagReplacedFlag.EXISTING_ITEM)
            {
                this.TagAutoAssignments.OnTagRemoved(e.OriginalItem);
            }
            else if (e.ReplaceType == TagReplacedFlag.NEW_ITEM)
            {
                this.TagAutoAssignments.OnTagChanged(e.OriginalItem, e.NewItem);
            }
        } 
        #endregion

        #endregion

        /// <summary>
        /// Uses pre-increment, so the first id after construction or Clear is 1.
        /// </summary>
        private int NextId() 
        {
            return ++this.lastId;
        }

        private int NextRootId()
        {
            return ++this.lastRootId;
        }

        public TagBundleBindingList DataSource { get { return dataSource; } }

        /// <summary>
        /// Unhooks every loaded Tags, then empties the rows, the maps and the repository and
        /// restarts row ids at 1. Roots must be loaded again before the bundles are used.
        /// </summary>
        public void Clear()
        {
            // Handlers are removed before tagsToRootListItem is cleared, because that map is the
            // only record of which collections were hooked.
            foreach( KeyValuePair<Tags, TagBundleListItem> kv in this.tagsToRootListItem)
            {
                kv.Key.TagAdded -= this.tags_TagAdded;
                kv.Key.TagsAdded -= this.tags_TagsAdded;

                kv.Key.TagRemoved -= this.tags_TagRemoved;
                kv.Key.TagsRemoved -= this.tags_TagsRemoved;

                kv.Key.TagChanged -= this.tags_TagChanged;
            }
            
            this.regularTags.Clear();
            this.IsDirty = true;
            this.ClearTempMaps();
            this.dataSource.Clear();

            allTags.Clear();
            this.tagsToRootListItem.Clear();

            this.lastId = 0;
        }

        public bool IsDirty
        {
            get { return isDirty; }
            
            set { isDirty = value; }
        }

        /// <summary>
        /// Builds the root, the placeholder and the rows for the collection, registers the
        /// collection with allTags, then subscribes so later changes flow through the handlers. The
        /// maps stay stale until EndLoad or the next CheckDirty rebuilds them.
        /// </summary>
        public void LoadPersonalTags(Tags tags)
        {
            this.IsDirty = true;

            bool previousEventsState = this.ToggleRaiseEvents(false);

            try
            {
                ReloadPersonalTags(tags);

                this.allTags.LoadTags(tags);

                tags.TagAdded += this.tags_TagAdded;
                tags.TagsAdded += this.tags_TagsAdded;

                tags.TagChanged += this.tags_TagChanged;

                tags.TagRemoved += this.tags_TagRemoved;
                tags.TagsRemoved += this.tags_TagsRemoved;
            }
            finally
            {
                this.ToggleRaiseEvents(previousEventsState);
                this.dataSource.ResetBindings();
            }
        }

        /// <summary>
        /// Off while this class changes a Tags collection itself; the UpdateBundles_* handlers then
        /// leave the rows alone. The other handlers still run.
        /// </summary>
        private bool listenToTagChangeEvents = true;

        /// <summary>
        /// Returns the previous setting so that callers can restore it in a finally block.
        /// </summary>
        public bool ToggleRaiseEvents(bool raise)
        {
            bool oldState = this.dataSource.RaiseListChangedEvents;
            this.dataSource.RaiseListChangedEvents = raise;

            return oldState;
        }

        /// <summary>
        /// Resulting row order in dataSource: the root, its placeholder at Index 0, then the saved
        /// tree (or a flat tree built from the tags), depth first, with the root's children
        /// numbered from 1.
        /// </summary>
        private void ReloadPersonalTags(Tags tags)
        {
            TagBundleListItem item = new TagBundleListItem(NextId(), treeRoot, NextRootId(), "/", TagBundleListItem.BundleTypeFlag.PersonalRoot);

            this.tagsToRootListItem[tags] = item;
            this.dataSource.Add(item);

            this.AddNewTagPlaceholderBundle(item, item.Id);

            TagBundleTreeItem rootTreeItem = GetRootTreeItemForTags(tags);

            // The root's children start at Index 1, which leaves 0 to the placeholder.
            LoadBundles(item, item, rootTreeItem, 1);

            this.regularTags.Add(tags);
        }

        public void LoadOtherPeoplesTags(Tags tags)
        {
            this.IsDirty = true;

            bool previousEventsState = this.ToggleRaiseEvents(false);

            try
            {
                ReloadOtherPeoplesTags(tags);

                this.allTags.LoadTags(tags);

                tags.TagAdded += this.tags_TagAdded;
                tags.TagsAdded += this.tags_TagsAdded;

                tags.TagChanged += this.tags_TagChanged;

                tags.TagRemoved += this.tags_TagRemoved;
                tags.TagsRemoved += this.tags_TagsRemoved;
            }
            finally
            {
                this.ToggleRaiseEvents(previousEventsState);
                this.dataSource.ResetBindings();
            }
        }

        /// <summary>
        /// Other people's root has no placeholder, so its children are numbered from 0.
        /// </summary>
        private void ReloadOtherPeoplesTags(Tags tags)
        {
            TagBundleListItem item = new TagBundleListItem(NextId(), treeRoot, NextRootId(), Dorsaren.Properties.Resources.Other_Peoples_Tags_Node_Text, TagBundleListItem.BundleTypeFlag.OtherPeoplesTagsRoot);

            this.tagsToRootListItem[tags] = item;
            this.dataSource.Add(item);

            TagBundleTreeItem rootTreeItem = GetRootTreeItemForTags(tags);

            LoadBundles(item, item, rootTreeItem, 0);

            // Each call replaces the collection stored here by the previous call.
            this.otherPeoplesTags = tags;
        }

        public void LoadGroupTags(string groupName, Tags tags)
        {
            this.IsDirty = true;

            bool previousEventsState = this.ToggleRaiseEvents(false);

            try
            {
                ReloadGroupTags(groupName, tags);

                this.allTags.LoadTags(tags);

                tags.TagAdded += this.tags_TagAdded;
                tags.TagsAdded += this.tags_TagsAdded;

                tags.TagChanged += this.tags_TagChanged;

                tags.TagRemoved += this.tags_TagRemoved;
                tags.TagsRemoved += this.tags_TagsRemoved;
            }
            finally
            {
                this.ToggleRaiseEvents(previousEventsState);
                this.dataSource.ResetBindings();
            }
        }

        /// <summary>
        /// Same layout as a personal root, with the group name as the root row's name.
        /// </summary>
        private void ReloadGroupTags(string groupName, Tags tags)
        {
            TagBundleListItem item = new TagBundleListItem(NextId(), treeRoot, NextRootId(), groupName, TagBundleListItem.BundleTypeFlag.GroupRoot);

            this.tagsToRootListItem[tags] = item;
            this.dataSource.Add(item);

            this.AddNewTagPlaceholderBundle(item, item.Id);

            TagBundleTreeItem rootTreeItem = GetRootTreeItemForTags(tags);

            LoadBundles(item, item, rootTreeItem, 1);

            this.regularTags.Add(tags);
        }

        /// <summary>
        /// Writes the current trees back to each loaded Tags. The maps are rebuilt first so that
        /// the trees match the rows.
        /// </summary>
        public void SyncTagBundleTrees()
        {
            CheckDirty();

            foreach (KeyValuePair<Tags, TagBundleListItem> kv in tagsToRootListItem)
            {
                TagBundleListItem root = kv.Value;

                TagBundleTreeItem treeItem = listItemToTreeItem[root.Id];

                kv.Key.TagBundleTree = new TagBundleTree(treeItem);
            }
        }


        /// <summary>
        /// If VerifyBundles had to insert rows for unbundled tags, the maps are built again so the
        /// new rows also get positions, tree entries and name entries. After that the maps count as
        /// current.
        /// </summary>
        private void PostLoadBundles()
        {
            this.BuildMaps();
            if (!this.VerifyBundles())
            {
                this.BuildMaps();
            }

            this.IsDirty = false;
        }

        /// <summary>
        /// Returns a read-only view of the tree items with this name across all roots, matched
        /// without regard to case, or null when there are none.
        /// </summary>
        public IList<TagBundleTreeItem> GetBundleTreeItemsForTag(string tagName)
        {
            CheckDirty();

            List<TagBundleTreeItem> treeItems;

            this.tagNameToTreeItems.TryGetValue(tagName, out treeItems);
            
            if (treeItems != null)
            {
                return new System.Collections.ObjectModel.ReadOnlyCollection<TagBundleTreeItem>(treeItems);
            }

            return null;
        }


        /// <summary>
        /// Finds the collection through the row's root; returns null when that root is not a loaded
        /// one.
        /// </summary>
        public Tags GetTagsForListItem(TagBundleListItem item)
        {
            TagBundleListItem root = item.BundleRoot;

            return GetTagsForRootBundle(root);
        }

        /// <summary>
        /// Returns true only when every tree item with this name sits directly under, or one level
        /// below, an item named SEMANTIC_TAGS_ID. A single item elsewhere makes it false, and so
        /// does a name with no tree items. Example: red in Semantic Tags/Color/red counts as
        /// semantic. That name test uses an ordinal, case-sensitive comparison.
        /// </summary>
        public bool IsSemanticTag(string tagName) 
        {
            CheckDirty();

            IList<TagBundleTreeItem> treeItems = GetBundleTreeItemsForTag(tagName);

            if (treeItems == null) 
            {
                return false;
            }

            bool treeRootFound = false;

            foreach(TagBundleTreeItem item in treeItems) 
            {
                treeRootFound = false;
                if (item.Parent.TagName == ConsolidatedTagBundles.SEMANTIC_TAGS_ID)
                {
                    treeRootFound = true;
                }
                if (item.Parent.Parent != null && item.Parent.Parent.TagName == ConsolidatedTagBundles.SEMANTIC_TAGS_ID)
                {
                    treeRootFound = true;
                }

                if (!treeRootFound)
                {
                    return false;
                }
            }

            return treeRootFound;
        }

        /// <summary>
        /// Uses the collection from the latest LoadOtherPeoplesTags call, so that call must already
        /// have happened.
        /// </summary>
        public bool IsOtherPeoplesTag(Tag tag)
        {
            return otherPeoplesTags.Contains(tag);
        }

        /// <summary>
        /// The first personal or group collection that holds the tag decides the result; a semantic
        /// tag counts as neither.
        /// </summary>
        public bool IsPersonalOrGroupTag(Tag tag)
        {
            foreach (Tags tags in this.regularTags)
            {
                if (tags.Contains(tag))
                {
                    return !IsSemanticTag(tag.Name);
                }
            }

            return false;
        }

        /// <summary>
        /// Gathers tags whose names begin with match from the personal and group collections into a
        /// set ordered by TagNameComparer, leaving out semantic tags.
        /// </summary>
        public C5.TreeSet<Tag> GetSuggestions(string match)
        {
            Tag tagToMatch = new Tag(match);
            C5.TreeSet<Tag> suggestedTags = new C5.TreeSet<Tag>(new TagNameComparer());

            foreach (Tags tags in this.regularTags)
            {
                tags.FindTagsBeginningWith(tagToMatch, suggestedTags, new FindExclusionHandler(
                    delegate(Tag tag)
                    {
                        return IsSemanticTag(tag.Name);
                    }
                    ));
            }

            return suggestedTags;
        }

        /// <summary>
        /// Roots and the placeholder row are fixed, so the checks below keep them from being
        /// removed, renamed or moved. A root can still take children and receive a moved row; the
        /// placeholder can do neither.
        /// </summary>
        public bool CanRemove(TagBundleListItem listItem)
        {
            return !listItem.IsBundleRoot && !listItem.IsNewTagPlaceholder;
        }

        public bool CanAdd(TagBundleListItem listItem)
        {
            return !listItem.IsBundleRoot && !listItem.IsNewTagPlaceholder;
        }

        public bool CanAddChild(TagBundleListItem listItem)
        {
            return !listItem.IsNewTagPlaceholder;
        }

        public bool CanRename(TagBundleListItem listItem)
        {
            return !listItem.IsBundleRoot && !listItem.IsNewTagPlaceholder;
        }

        public bool CanMoveTo(TagBundleListItem listItem)
        {
            return !listItem.IsNewTagPlaceholder;
        }

        public bool CanMove(TagBundleListItem listItem)
        {
            return !listItem.IsBundleRoot && !listItem.IsNewTagPlaceholder;
        }

        /// <summary>
        /// Under a placeholder parent the first real child has Index 1, so a row can move up there
        /// only from Index 2 onward. Under any other parent, any Index above 0 can move up.
        /// </summary>
        public bool CanMoveUp(TagBundleListItem listItem)
        {
            CheckDirty();
            
            if (listItem.IsBundleRoot || listItem.IsNewTagPlaceholder)
            {
                return false;
            }

            if (ParentHasCreateNewTagPlaceholder(listItem))
            {
                return listItem.Index > 1;
            }

            return listItem.Index != 0;
        }

        public bool CanMoveDown(TagBundleListItem listItem)
        {
            CheckDirty();

            if (listItem.IsBundleRoot || listItem.IsNewTagPlaceholder)
            {
                return false;
            }

            // IsLastChildInParent compares the tree position with the parent's child count, so the
            // placeholder offset is already taken out.
            if (IsLastChildInParent(listItem))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Swaps the Index values of the row and of the sibling just before it in the tree; the
        /// tree items themselves are not moved here. The collection is then marked modified.
        /// </summary>
        public bool MoveUp(TagBundleListItem listItem)
        {
            CheckDirty();

            if (CanMoveUp(listItem))
            {
                TagBundleTreeItem parent = listItemToTreeItem[listItem.ParentId];

                // This is the tree position. Example: Index 3 under a personal root gives position
                // 2, whose neighbour above is at position 1.
                int childTreeItemIndex = GetChildTreeItemIndex(listItem);

                TagBundleTreeItem otherTreeItem = parent.Children[childTreeItemIndex - 1];

                TagBundleListItem otherListItem = treeItemToListItem[otherTreeItem];

                int tempIndex = otherListItem.Index;
                otherListItem.Index = listItem.Index;
                listItem.Index = tempIndex;

                // force save 
                Tags tags = GetTagsForRootBundle(listItem.BundleRoot);
                tags.LocallyModified = true;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Same as MoveUp, but swaps Index with the sibling just after the row in the tree.
        /// </summary>
        public bool MoveDown(TagBundleListItem listItem)
        {
            CheckDirty();

            if (CanMoveDown(listItem))
            {
                TagBundleTreeItem parent = listItemToTreeItem[listItem.ParentId];

                int childTreeItemIndex = GetChildTreeItemIndex(listItem);

                TagBundleTreeItem otherTreeItem = parent.Children[childTreeItemIndex + 1];

                TagBundleListItem otherListItem = treeItemToListItem[otherTreeItem];

                int tempIndex = otherListItem.Index;
                otherListItem.Index = listItem.Index;
                listItem.Index = tempIndex;

                Tags tags = GetTagsForRootBundle(listItem.BundleRoot);
                tags.LocallyModified = true;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Moves a row under a new parent at the given Index, moves its tree item to match, and
        /// renumbers the affected siblings. If the new parent lies under another root, the moved
        /// subtree's names are added to that root's Tags, and names no longer used under the old
        /// root are removed from the old root's Tags.
        /// </summary>
        public bool MoveBundle(TagBundleListItem listItemToMove, TagBundleListItem newParentListItem, int newListItemIndex)
        {
            if (!CanMove(listItemToMove) || !CanMoveTo(newParentListItem))
            {
                return false;
            }

            CheckDirty();
            this.IsDirty = true;

            bool previousEventsState = this.ToggleRaiseEvents(false);

            try
            {
                // The tag adds and removes below only reflect rows that have already moved, so the
                // bundle handlers must ignore them.
                this.listenToTagChangeEvents = false;

                TagBundleTreeItem newTreeParent = listItemToTreeItem[newParentListItem.Id];

                // The old values are read before ParentId and Index change, because
                // GetChildTreeItemIndex works from the row's current parent and Index.
                int prevListItemIndex = listItemToMove.Index;
                int prevChildTreeIndex = GetChildTreeItemIndex(listItemToMove);

                int prevParentId = listItemToMove.ParentId;

                listItemToMove.ParentId = newParentListItem.Id;
                listItemToMove.Index = newListItemIndex;

                // This is now computed against the new parent. Example: new Index 3 under a
                // personal root gives tree position 2.
                int newChildTreeIndex = GetChildTreeItemIndex(listItemToMove);

                TagBundleTreeItem treeItemToMove =
                    listItemToTreeItem[listItemToMove.Id];

                treeItemToMove.Move(newTreeParent, newChildTreeIndex);

                // With different parents, the old siblings after the gap are renumbered starting
                // from the old Index, and the new siblings from the moved row onward starting from
                // the new Index.
                if (prevParentId != newParentListItem.Id)
                {
                    TagBundleTreeItem prevParentTreeItem = listItemToTreeItem[prevParentId];
                    ReindexChildBundles(prevParentTreeItem, prevChildTreeIndex, prevListItemIndex);
                    ReindexChildBundles(newTreeParent, newChildTreeIndex, newListItemIndex);
                }
                else
                {
                    // With the same parent, everything from the lower of the two positions is
                    // renumbered. Example: moving from Index 2 to Index 5 under a personal root
                    // renumbers from tree position 1 with Index 2.
                    int startChildTreeIndex = Math.Min(prevChildTreeIndex, newChildTreeIndex);
                    int startListItemIndex = Math.Min(prevListItemIndex, newListItemIndex);

                    ReindexChildBundles(newTreeParent, startChildTreeIndex, startListItemIndex);
                }

                UpdateBundleRootsAndTagsAfterMove(newParentListItem, listItemToMove, treeItemToMove);
            }
            finally
            {
                this.listenToTagChangeEvents = true;
                this.ToggleRaiseEvents(previousEventsState);
                this.DataSource.ResetBindings();
            }

            return true;
        }

        /// <summary>
        /// Inserts a row named "New Tag", with Adding set, under the parent at the given Index,
        /// places a matching tree item and shifts later siblings down by one. No tag is created
        /// yet; EndAddingNewTag or CancelAddingNewTag completes the step.
        /// </summary>
        public bool StartAddingNewTag(TagBundleListItem parentListItem, int newListItemIndex)
        {
            CheckDirty();
            this.IsDirty = true;

            try
            {
                this.listenToTagChangeEvents = false;
                this.DataSource.RaiseItemChangedEvents = false;

                // The tree position is one lower under a personal or group root, where the
                // placeholder holds Index 0.
                int newTreeItemIndex = HasCreateNewTagPlaceholder(parentListItem) ? newListItemIndex - 1 : newListItemIndex;

                TagBundleListItem newListItem = new TagBundleListItem(
                    parentListItem.BundleRoot,
                    NextId(),
                    parentListItem.Id, newListItemIndex, "New Tag");

                newListItem.Adding = true;

                TagBundleTreeItem parentTreeItem = listItemToTreeItem[parentListItem.Id];

                TagBundleTreeItem newTreeItem = new TagBundleTreeItem(null, "New Tag");
                newTreeItem.Move(parentTreeItem, newTreeItemIndex);

                if (parentTreeItem != null)
                {
                    // Renumbering starts after the new item, so the new tree item needs no row
                    // mapping yet. Example: inserting at Index 2 under a personal root renumbers
                    // from tree position 2 with Index 3.
                    ReindexChildBundles(
                        parentTreeItem, newTreeItemIndex = newTreeItemIndex + 1,
                        newListItemIndex = newListItemIndex + 1
                        );
                }

                // The row is added to the data source last; because IsDirty is set, the maps are
                // rebuilt on the next CheckDirty.
                dataSource.Add(newListItem);
            }
            finally
            {
                this.listenToTagChangeEvents = true;
                this.DataSource.RaiseItemChangedEvents = true;
            }

            return true;
        }

        /// <summary>
        /// CheckDirty runs first so that the pending row from StartAddingNewTag has a tree item and
        /// a list position to remove.
        /// </summary>
        public void CancelAddingNewTag(TagBundleListItem listItem)
        {
            CheckDirty();
            this.IsDirty = true;

            try
            {
                this.DataSource.RaiseItemChangedEvents = false;

                RemoveTagBundle(listItem);
            }
            finally
            {
                this.DataSource.RaiseItemChangedEvents = true;
            }
        }

        /// <summary>
        /// Only adds the tag to the row's collection. Listening is off so that
        /// UpdateBundles_TagAdded does not put a second row for the tag at the top of the root. The
        /// other handlers still update the repository, settings and categories.
        /// </summary>
        public void EndAddingNewTag(TagBundleListItem listItem, string newTagName)
        {
            log.Info("EndAddingTag: " + newTagName);

            this.IsDirty = true;

            try
            {
                this.listenToTagChangeEvents = false;

                listItem.Adding = false;

                Tags tags = GetTagsForListItem(listItem);

                tags.Add(new Tag(newTagName));
            }
            finally
            {
                this.listenToTagChangeEvents = true;
            }
        }

        /// <summary>
        /// Does StartAddingNewTag and EndAddingNewTag in one step: it places the row and the tree
        /// item, shifts later siblings, then adds the tag with bundle listening off so that only
        /// this row is created.
        /// </summary>
        public void AddNewTag(TagBundleListItem parentListItem, int newListItemIndex, string tagName)
        {
            CheckDirty();
            this.IsDirty = true;

            try
            {
                this.listenToTagChangeEvents = false;
                this.DataSource.RaiseItemChangedEvents = false;

                int newTreeItemIndex = HasCreateNewTagPlaceholder(parentListItem) ? newListItemIndex - 1 : newListItemIndex;

                TagBundleListItem newListItem = new TagBundleListItem(parentListItem.BundleRoot, NextId(),
                        parentListItem.Id, newListItemIndex, tagName);

                TagBundleTreeItem parentTreeItem = listItemToTreeItem[parentListItem.Id];

                TagBundleTreeItem newTreeItem = new TagBundleTreeItem(null, tagName);
                newTreeItem.Move(parentTreeItem, newTreeItemIndex);

                if (parentTreeItem != null)
                {
                    ReindexChildBundles(
                        parentTreeItem, newTreeItemIndex = newTreeItemIndex + 1,
                        newListItemIndex = newListItemIndex + 1
                        );
                }

                dataSource.Add(newListItem);

                Tags tags = GetTagsForListItem(parentListItem);

                tags.Add(new Tag(tagName));
            }
            finally
            {
                this.listenToTagChangeEvents = true;
                this.DataSource.RaiseItemChangedEvents = true;
            }
        }

        /// <summary>
        /// Sorts each root's tree in turn; each call marks its own collection modified.
        /// </summary>
        public void SortAllBundles()
        {
            foreach (TagBundleListItem listItem in this.tagsToRootListItem.Values)
            {
                this.SortChildren(listItem);
            }
        }

        /// <summary>
        /// Sorts the tree alphabetically, then rewrites every descendant row's Index from the tree
        /// order. Under a root with a placeholder, the indexes start at 1.
        /// </summary>
        public void SortChildren(TagBundleListItem listItem)
        {
            CheckDirty();

            bool wasRaisingEvents = ToggleRaiseEvents(false);
            
            try
            {
                TagBundleTreeItem item = listItemToTreeItem[listItem.Id];

                item.SortChildren(SortOrder.AlphabeticAscending);
                ResetAllChildNodeIndexes(item);

                // The collection is marked modified here, as in MoveUp and MoveDown.
                Tags tags = GetTagsForRootBundle(listItem.BundleRoot);

                tags.LocallyModified = true;
            }
            finally
            {
                ToggleRaiseEvents(wasRaisingEvents);
                this.DataSource.ResetBindings();
            }
        }

        /// <summary>
        /// A collection without a saved tree gets a flat one: a "/" root created with one child per
        /// tag, in collection order. Otherwise the saved tree is used as it stands.
        /// </summary>
        private static TagBundleTreeItem GetRootTreeItemForTags(Tags tags)
        {
            TagBundleTreeItem rootTreeItem;
            
            if (tags.TagBundleTree == null)
            {
                rootTreeItem = new TagBundleTreeItem(null, "/");

                foreach (Tag tag in tags)
                {
                    new TagBundleTreeItem(rootTreeItem, tag.Name);
                }
            }
            else
            {
                rootTreeItem = tags.TagBundleTree.Root;
            }

            return rootTreeItem;
        }

        /// <summary>
        /// Removes the rows with this name under one root, walking the name list backwards. That
        /// list is in data-source order, so removals run from the highest position down and the
        /// recorded positions stay valid.
        /// </summary>
        private void RemoveTagBundlesForTag(TagBundleListItem rootBundleItem, Tag tag)
        {
            CheckDirty();
            this.IsDirty = true;

            bool previousEventsState = this.ToggleRaiseEvents(false);

            try
            {
                List<TagBundleListItem> listItems = InternalGetTagNameToListItemList(tag.Name);

                foreach (TagBundleListItem listItem in Iterator.Reverse<TagBundleListItem>(listItems))
                {
                    if (object.ReferenceEquals(listItem.BundleRoot, rootBundleItem))
                    {
                        RemoveTagBundle(listItem);
                    }
                }
            }
            finally
            {
                this.ToggleRaiseEvents(previousEventsState);
                this.dataSource.ResetBindings();
            }
        }

        /// <summary>
        /// Removes one row and lifts its children into its place under its parent. Example: a row
        /// at Index 3 under a personal root (tree position 2) has two children. They take positions
        /// 2 and 3 with Index 3 and 4, and later siblings are renumbered from position 4 with Index
        /// 5. The maps must be current for the row, its parent and its children.
        /// </summary>
        private void RemoveTagBundle(TagBundleListItem listItem)
        {
            TagBundleTreeItem tbItem = listItemToTreeItem[listItem.Id];
            TagBundleTreeItem tbItemParent = tbItem.Parent;

            TagBundleListItem tbItemParentListItem = treeItemToListItem[tbItemParent];

            bool hasCreateNewTagPlaceholder = HasCreateNewTagPlaceholder(tbItemParentListItem);

            int currentItemListIndex = listItem.Index;
            int currentItemTreeIndex = hasCreateNewTagPlaceholder ? currentItemListIndex - 1 : currentItemListIndex;

            // The item is detached first, so its children are inserted into the gap it leaves.
            tbItem.Move(null);

            foreach (TagBundleTreeItem childTBItem in tbItem.Children)
            {
                childTBItem.Parent = null;
                childTBItem.Move(tbItemParent, currentItemTreeIndex);
                TagBundleListItem childListItem = treeItemToListItem[childTBItem];
                childListItem.ParentId = listItem.ParentId;
                childListItem.Index = currentItemListIndex;

                ++currentItemListIndex;
                ++currentItemTreeIndex;
            }

            ReindexChildBundles(tbItemParent, currentItemTreeIndex, currentItemListIndex);

            // This position dates from the last rebuild; batch callers remove rows from the
            // highest position down to keep it valid.
            int currentItemIndex = this.listItemIdToListIndex[listItem.Id];

            this.dataSource.RemoveAt(currentItemIndex);
        }

        /// <summary>
        /// Only row names change. Tree items and name maps catch up on the next rebuild, which
        /// IsDirty triggers.
        /// </summary>
        private void RenameTagBundlesForTag(TagBundleListItem rootBundleItem, string oldName, string newName)
        {
            CheckDirty();
            this.IsDirty = true;

            List<TagBundleListItem> listItems = InternalGetTagNameToListItemList(oldName);

            foreach (TagBundleListItem listItem in listItems)
            {
                if (object.ReferenceEquals(listItem.BundleRoot, rootBundleItem))
                {
                    listItem.Name = newName;
                }
            }
        }

        /// <summary>
        /// Renumbers the parent's children from startingTreeIndex to the end, giving them
        /// consecutive Index values from startingListIndex. Every child in that range must have a
        /// row mapping. Example: arguments 2 and 3 on four children set the children at positions 2
        /// and 3 to Index 3 and 4.
        /// </summary>
        private void ReindexChildBundles(TagBundleTreeItem newParentTreeItem, int startingTreeIndex, int startingListIndex)
        {
            int currentTreeIndex = startingTreeIndex;
            int currentIndex = startingListIndex;

            while (currentTreeIndex < newParentTreeItem.Children.Count)
            {
                TagBundleTreeItem treeItem = newParentTreeItem.Children[currentTreeIndex];
                TagBundleListItem listItem = treeItemToListItem[treeItem];
                listItem.Index = currentIndex;
                ++currentTreeIndex;
                ++currentIndex;
            }
        }

        /// <summary>
        /// Matches by reference, so a different Tags instance that compares equal is not found.
        /// </summary>
        private TagBundleListItem FindRootItemForTags(Tags source)
        {
            foreach (KeyValuePair<Tags, TagBundleListItem> kv in this.tagsToRootListItem)
            {
                if (object.ReferenceEquals(kv.Key, source))
                {
                    return kv.Value;
                }
            }

            return null;
        }

        /// <summary>
        /// Item change events are off while the siblings are renumbered; IsDirty makes sure the
        /// maps are rebuilt later.
        /// </summary>
        private void InsertTagBundleInRoot(TagBundleListItem rootListItem, Tag tag)
        {
            CheckDirty();
            this.IsDirty = true;

            try
            {
                this.dataSource.RaiseItemChangedEvents = false;

                InsertTagBundleInRootMapsAlreadyBuilt(rootListItem, tag);
            }
            finally
            {
                this.dataSource.RaiseItemChangedEvents = true;
            }
        }

        private void InsertTagBundlesInRoot(TagBundleListItem rootListItem, List<Tag> tags)
        {
            CheckDirty();
            this.IsDirty = true;

            try
            {
                this.dataSource.RaiseItemChangedEvents = false;

                InsertTagBundlesInRootMapsAlreadyBuilt(rootListItem, tags);
            }
            finally
            {
                this.dataSource.RaiseItemChangedEvents = true;
            }
        }

        /// <summary>
        /// Puts the tag's row first under the root: Index 1 after a placeholder, or 0 without one,
        /// at tree position 0. The tree item is registered at once so that renumbering can find it;
        /// the other maps wait for a rebuild. Example: an existing child at Index 1 under a
        /// personal root ends up at Index 2.
        /// </summary>
        private void InsertTagBundleInRootMapsAlreadyBuilt(TagBundleListItem rootListItem, Tag tag)
        {
            int offset = HasCreateNewTagPlaceholder(rootListItem) ? 1 : 0;

            TagBundleListItem newItem = new TagBundleListItem(rootListItem, NextId(), rootListItem.Id, offset, tag.Name);

            TagBundleTreeItem newTreeItemParent = listItemToTreeItem[rootListItem.Id];

            TagBundleTreeItem newTreeItem = new TagBundleTreeItem(null, tag.Name);
            newTreeItem.Move(newTreeItemParent, 0);
            treeItemToListItem[newTreeItem] = newItem;

            if (newTreeItemParent != null)
            {
                ReindexChildBundles(newTreeItemParent, 1, offset = offset + 1);
            }

            dataSource.Add(newItem);
        }

        /// <summary>
        /// Each tag is placed at tree position 0 in reverse order, so the new items end up in list
        /// order ahead of the old children. All new rows start at the offset, and renumbering from
        /// position 1 corrects all but the first. Example: tags a and b with old child x under a
        /// personal root give the tree a, b, x with Index 1, 2, 3.
        /// </summary>
        private void InsertTagBundlesInRootMapsAlreadyBuilt(TagBundleListItem rootListItem, List<Tag> tags)
        {
            int offset = HasCreateNewTagPlaceholder(rootListItem) ? 1 : 0;

            TagBundleTreeItem newTreeItemParent = listItemToTreeItem[rootListItem.Id];

            List<TagBundleListItem> newItemList = new List<TagBundleListItem>();

            foreach(Tag tag in Iterator.Reverse<Tag>(tags))
            {
                TagBundleListItem newItem = new TagBundleListItem(rootListItem, NextId(), rootListItem.Id, offset, tag.Name);
                TagBundleTreeItem newTreeItem = new TagBundleTreeItem(null, tag.Name);
                newTreeItem.Move(newTreeItemParent, 0);
                treeItemToListItem[newTreeItem] = newItem;
                newItemList.Add(newItem);
            }

            if (newTreeItemParent != null)
            {
                ReindexChildBundles(newTreeItemParent, 1, offset = offset + 1);
            }

            foreach (TagBundleListItem newItem in newItemList)
            {
                dataSource.Add(newItem);
            }
        }

        /// <summary>
        /// Only personal and group roots hold the placeholder row; deeper rows and other people's
        /// root have none.
        /// </summary>
        private static bool HasCreateNewTagPlaceholder(TagBundleListItem listItem)
        {
            return listItem.IsPersonalRoot || listItem.IsGroupRoot;
        }

        private bool ParentHasCreateNewTagPlaceholder(TagBundleListItem listItem)
        {
            TagBundleListItem parentListItem = GetParentListItem(listItem);

            return HasCreateNewTagPlaceholder(parentListItem);
        }

        /// <summary>
        /// The maps must be current; a root's parent id has no entry here.
        /// </summary>
        private TagBundleListItem GetParentListItem(TagBundleListItem item)
        {
            int parentListItemIndex = this.listItemIdToListIndex[item.ParentId];

            return this.dataSource[parentListItemIndex];
        }

        /// <summary>
        /// Called before any read of the maps; the flag is cleared only after the rebuild has run.
        /// </summary>
        private void CheckDirty()
        {
            if (this.IsDirty)
            {
                this.BuildMaps();
                this.IsDirty = false;
            }
        }

        /// <summary>
        /// Checks every root without stopping at the first failure, so all missing rows are
        /// inserted in a single pass.
        /// </summary>
        private bool VerifyBundles()
        {
            bool areAllBundledOk = true;

            foreach (KeyValuePair<Tags, TagBundleListItem> kv in tagsToRootListItem)
            {
                bool isBundledOk = VerifyBundlesForTags(kv.Key, kv.Value);

                if (!isBundledOk)
                {
                    areAllBundledOk = false;
                }
            }

            return areAllBundledOk;
        }

        /// <summary>
        /// A tag counts as bundled if a row with its name, ignoring case, sits under this root.
        /// Missing tags are logged and placed at the top of the root. Rows inserted here are not
        /// added to the name map until the next rebuild.
        /// </summary>
        private bool VerifyBundlesForTags(Tags tags, TagBundleListItem rootItem)
        {
            bool areAllBundledOk = true;

            List<TagBundleListItem> relatedListItems;

            foreach (Tag tag in tags)
            {
                bool isBundledOk = false;

                if (this.tagNameToListItems.TryGetValue(tag.Name, out relatedListItems))
                {
                    foreach (TagBundleListItem item in relatedListItems)
                    {
                        if (object.ReferenceEquals(item.BundleRoot, rootItem))
                        {
                            isBundledOk = true;
                            break;
                        }
                    }
                }

                if (!isBundledOk)
                {
                    log.DebugFormat("Bundling unbundled tag: {0}", tag.Name);

                    InsertTagBundleInRootMapsAlreadyBuilt(rootItem, tag);

                    areAllBundledOk = false;
                }
            }

            return areAllBundledOk;
        }

        /// <summary>
        /// Appends rows for the tree depth first, each parent before its children. Siblings get
        /// Index values from startIndex upward, and deeper levels start at 0.
        /// </summary>
        private void LoadBundles(TagBundleListItem bundleRoot, TagBundleListItem parent, TagBundleTreeItem bundleTreeItem, int startIndex)
        {
            int index = startIndex;

            foreach (TagBundleTreeItem childItem in bundleTreeItem.Children)
            {
                TagBundleListItem newDataSourceBundle = new TagBundleListItem(
                    bundleRoot,
                    NextId(), parent.Id, index, childItem.TagName);

                dataSource.Add(newDataSourceBundle);

                LoadBundles(bundleRoot, newDataSourceBundle, childItem, 0);

                ++index;
            }
        }

        /// <summary>
        /// Rebuilds every map from the rows. First each root and user row gets a tree item. Then
        /// the rows are sorted with TagBundleListItemComparer, and each user row's tree item is
        /// moved under its parent's tree item in that sorted order.
        /// </summary>
        private void BuildMaps()
        {
            ClearTempMaps();

            List<TagBundleListItem> sortedDataSourceItems = new List<TagBundleListItem>();

            BuildTagBundleTreeItems(sortedDataSourceItems);
            sortedDataSourceItems.Sort(new TagBundleListItemComparer());
            BuildTagBundleTreeHierarchy(sortedDataSourceItems);

        }

        /// <summary>
        /// Records each row's current position while collecting the rows. Root rows get a "/" tree
        /// item; user rows get a named tree item that is also entered in both name maps.
        /// </summary>
        private void BuildTagBundleTreeItems(List<TagBundleListItem> sortedDataSource)
        {
            int listItemIndex = 0;

            foreach (TagBundleListItem listItem in this.dataSource)
            {
                sortedDataSource.Add(listItem);
                this.listItemIdToListIndex[listItem.Id] = listItemIndex;

                if (listItem.IsBundleRoot)
                {
                    TagBundleTreeItem rootTreeItem = new TagBundleTreeItem(null, "/");

                    this.listItemToTreeItem[listItem.Id] = rootTreeItem;
                    this.treeItemToListItem[rootTreeItem] = listItem;
                }
                else if (listItem.IsUser)
                {
                    TagBundleTreeItem userTreeItem = new TagBundleTreeItem(null, listItem.Name);
                    
                    this.listItemToTreeItem[listItem.Id] = userTreeItem;
                    this.treeItemToListItem[userTreeItem] = listItem;

                    List<TagBundleListItem> tagNameListItemsList = 
                        this.InternalGetTagNameToListItemList(listItem.Name);

                    tagNameListItemsList.Add(listItem);

                    List<TagBundleTreeItem> tagNameTreeItemsList = 
                        this.InternalGetTagNameToTreeItemList(userTreeItem.TagName);

                    tagNameTreeItemsList.Add(userTreeItem);
                }

                ++listItemIndex;
            }
        }

        /// <summary>
        /// Tree items exist only for root and user rows, so each user row's parent must be one of
        /// those.
        /// </summary>
        private void BuildTagBundleTreeHierarchy(IEnumerable<TagBundleListItem> sortedDataSource) {

            foreach (TagBundleListItem listItem in sortedDataSource) {

                if ((listItem.BundleType & TagBundleListItem.BundleTypeFlag.User) != 0) { // connect children with parents.

                    TagBundleTreeItem childDataSourceTreeItem = listItemToTreeItem[listItem.Id];
                    TagBundleTreeItem parentDataSourceTreeItem = listItemToTreeItem[listItem.ParentId];

                    childDataSourceTreeItem.Move(parentDataSourceTreeItem);
                }
            }
        }

        /// <summary>
        /// Empties the five derived maps; the rows and tagsToRootListItem are kept.
        /// </summary>
        private void ClearTempMaps()
        {
            this.tagNameToTreeItems.Clear();
            this.tagNameToListItems.Clear();
            this.listItemIdToListIndex.Clear();
            this.treeItemToListItem.Clear();
            this.listItemToTreeItem.Clear();
        }

        /// <summary>
        /// Returns the stored list for the name, or creates and stores an empty one when the name
        /// is missing; callers may add to the returned list.
        /// </summary>
        private List<TagBundleTreeItem> InternalGetTagNameToTreeItemList(string tagName)
        {
            List<TagBundleTreeItem> treeItemList;

            if (this.tagNameToTreeItems.TryGetValue(tagName, out treeItemList))
            {
                return treeItemList;
            }

            List<TagBundleTreeItem> newTagNameToTreeItemsList = new List<TagBundleTreeItem>();
            this.tagNameToTreeItems[tagName] = newTagNameToTreeItemsList;

            return newTagNameToTreeItemsList;
        }

        /// <summary>
        /// Same as InternalGetTagNameToTreeItemList, but for rows. A lookup of a name with no rows
        /// still leaves an empty entry behind.
        /// </summary>
        private List<TagBundleListItem> InternalGetTagNameToListItemList(string tagName)
        {
            List<TagBundleListItem> listItemList;

            if (this.tagNameToListItems.TryGetValue(tagName, out listItemList))
            {
                return listItemList;
            }

            List<TagBundleListItem> newTagNameToListItemsList = new List<TagBundleListItem>();
            this.tagNameToListItems[tagName] = newTagNameToListItemsList;

            return newTagNameToListItemsList;
        }

        /// <summary>
        /// Adds the read-only placeholder row at Index 0 under the root, before any other child is
        /// loaded.
        /// </summary>
        private void AddNewTagPlaceholderBundle(TagBundleListItem root, int parentId) 
        {
            TagBundleListItem newDataSourceBundle = new TagBundleListItem(
                root,
                NextId(),
                parentId,
                0,
                "*P*", TagBundleListItem.BundleTypeFlag.NewTagPlaceholder);

            newDataSourceBundle.ReadOnly = true;
            
            dataSource.Add(newDataSourceBundle);
        }

        /// <summary>
        /// Reverse lookup by reference; returns null when the row is not a loaded root.
        /// </summary>
        private Tags GetTagsForRootBundle(TagBundleListItem rootBundle)
        {
            foreach (KeyValuePair<Tags, TagBundleListItem> kv in this.tagsToRootListItem)
            {
                if (object.ReferenceEquals(kv.Value, rootBundle))
                {
                    return kv.Key;
                }
            }

            return null;
        }

        /// <summary>
        /// Turns a row's Index into its tree position: one less under a personal or group root,
        /// where Index 0 also maps to 0. Example: Index 2 there gives position 1, while under any
        /// other parent Index 2 stays 2.
        /// </summary>
        private int GetChildTreeItemIndex(TagBundleListItem item)
        {
            if (ParentHasCreateNewTagPlaceholder(item))
            {
                if (item.Index == 0)
                {
                    return 0;
                }

                return item.Index - 1;
            }

            return item.Index;
        }

        private bool IsLastChildInParent(TagBundleListItem listItem)
        {
            TagBundleTreeItem parent = listItemToTreeItem[listItem.ParentId];

            int childTreeItemIndex = this.GetChildTreeItemIndex(listItem);

            return (childTreeItemIndex + 1) == parent.Children.Count;
        }

        /// <summary>
        /// targetTags is the Tags of the moved row's root before the move. When the move crosses
        /// roots, the subtree's names are first added to the new root's Tags. Names left with no
        /// row under the old root are then removed from targetTags. Adding before removing is the
        /// order tags_TagRemoved relies on to keep auto-assignment rules. A move within one root
        /// leaves both collections' contents unchanged.
        /// </summary>
        private void UpdateBundleRootsAndTagsAfterMove(
            TagBundleListItem newParent, TagBundleListItem itemToMove, TagBundleTreeItem treeItemToMove)
        {
            Tags targetTags = GetTagsForRootBundle(itemToMove.BundleRoot);
            targetTags.LocallyModified = true;

            List<Tag> candidateTagsForRemovalFromSource = new List<Tag>();

            TagBundleListItem sourceItemRootItem = itemToMove.BundleRoot;

            if (!object.ReferenceEquals(sourceItemRootItem, newParent.BundleRoot))
            {
                Tags newParentTags = GetTagsForRootBundle(newParent.BundleRoot);
                newParentTags.LocallyModified = true;

                UpdateBundleRootsAndAddNewTagsToTarget(
                    treeItemToMove, newParentTags, newParent.BundleRoot, candidateTagsForRemovalFromSource);

                // remove children node tags from full source tags which exist
                // in target tags that were just added.
            }

            RemoveUnreferencedSourceTags(sourceItemRootItem, targetTags, candidateTagsForRemovalFromSource);
        }

        /// <summary>
        /// Recursively gives the moved row and each of its descendants the new root, adding each
        /// name to the target Tags and to the removal candidates. Rows are found through
        /// treeItemToListItem, so the whole subtree must be mapped.
        /// </summary>
        private void UpdateBundleRootsAndAddNewTagsToTarget(TagBundleTreeItem itemMoved,
            Tags targetTags, TagBundleListItem newRootItem, List<Tag> candidateSourceTagsForRemoval)
        {
            TagBundleListItem itemMovedBundleListItem = treeItemToListItem[itemMoved];
            itemMovedBundleListItem.BundleRoot = newRootItem;

            Tag newTag = new Tag(itemMoved.TagName);
            candidateSourceTagsForRemoval.Add(newTag);

            targetTags.Add(newTag);

            foreach (TagBundleTreeItem childItem in itemMoved.Children)
            {
                UpdateBundleRootsAndAddNewTagsToTarget(childItem, targetTags, newRootItem, candidateSourceTagsForRemoval);
            }
        }

        /// <summary>
        /// A candidate stays if any row with its name still belongs to this root. Moved rows no
        /// longer count, because their root was just changed. The name map must hold an entry for
        /// each candidate, as the indexer is used directly.
        /// </summary>
        private void RemoveUnreferencedSourceTags(TagBundleListItem root, Tags tags, IEnumerable<Tag> candidateTagsForRemoval)
        {
            foreach (Tag candidateTag in candidateTagsForRemoval)
            {
                List<TagBundleListItem> items = tagNameToListItems[candidateTag.Name];

                // see if this tag still exists in other bundles within the same tag (root)
                bool doesExist = false;

                foreach (TagBundleListItem item in items)
                {
                    if (object.ReferenceEquals(item.BundleRoot, root))
                    {
                        doesExist = true;
                        break;
                    }
                }

                if (!doesExist)
                {
                    tags.Remove(candidateTag);
                }
            }
        }

        /// <summary>
        /// Gives each child an Index equal to its tree position, plus one under a personal or group
        /// root, then recurses into that child.
        /// </summary>
        private void ResetAllChildNodeIndexes(TagBundleTreeItem item)
        {
            if (item.Children != null && item.Children.Count > 0)
            {
                int offset = HasCreateNewTagPlaceholder(this.treeItemToListItem[item]) ? 1 : 0;

                for (int count = 0; count < item.Children.Count; ++count)
                {
                    TagBundleTreeItem child = item.Children[count];
                    TagBundleListItem childListItem = this.treeItemToListItem[child];
                    
                    childListItem.Index = count + offset;
 
                    ResetAllChildNodeIndexes(child);
                }
            }
        }

        public void ResetBindings()
        {
            this.DataSource.ResetBindings();
        }
 
        /// <summary>
        /// Turns list events off for loading and returns the previous state, which is meant to be
        /// passed to EndLoad.
        /// </summary>
        public bool BeginLoad()
        {
            return ToggleRaiseEvents(false);
        }

        /// <summary>
        /// Builds the maps and bundles any unbundled tags, then restores list events and sends one
        /// reset to bound views.
        /// </summary>
        public void EndLoad(bool raiseEvents)
        {
            PostLoadBundles();
            ToggleRaiseEvents(raiseEvents);
            ResetBindings();
        }

        /// <summary>
        /// Returns all descendants of the row, depth first with each child before its own children;
        /// the row itself is not included.
        /// </summary>
        public List<TagBundleListItem> GetChildListItems(TagBundleListItem listItem)
        {
            CheckDirty();

            TagBundleTreeItem treeItem = this.listItemToTreeItem[listItem.Id];

            return GetChildTreeItemsInternal(treeItem);
        }

        /// <summary>
        /// True if the row's id is in the data source after a rebuild.
        /// </summary>
        public bool ValidListItem(TagBundleListItem item)
        {
            CheckDirty();
            int index;
            if (this.listItemIdToListIndex.TryGetValue(item.Id, out index))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Throws ArgumentException when a tree child has no row, which means the maps are behind
        /// the tree.
        /// </summary>
        private List<TagBundleListItem> GetChildTreeItemsInternal(TagBundleTreeItem currentItem)
        {
            if (currentItem.Children == null || currentItem.Children.Count == 0)
            {
                return new List<TagBundleListItem>();
            }

            List<TagBundleListItem> childItems = new List<TagBundleListItem>();
            
            foreach (TagBundleTreeItem child in currentItem.Children)
            {
                TagBundleListItem item;

                if (this.treeItemToListItem.ContainsKey(child))
                {
                    item = this.treeItemToListItem[child];
                    childItems.Add(item);
                }
                else
                {
                    throw new ArgumentException("TreeItemToListItem maps are outdated!");
                }

                childItems.AddRange(GetChildTreeItemsInternal(child));
            }

            return childItems;
        }

        /// <summary>
        /// True when another row with the same name, ignoring case, sits under the same root. The
        /// name must have an entry in the map, because the indexer is used directly.
        /// </summary>
        public bool IsMultiBundledTag(TagBundleListItem item)
        {
            CheckDirty();

            List<TagBundleListItem> matchingItems = this.tagNameToListItems[item.Name];

            foreach (TagBundleListItem matchingItem in matchingItems)
            {
                if (!object.ReferenceEquals(matchingItem, item))
                {
                    if (object.ReferenceEquals(matchingItem.BundleRoot, item.BundleRoot))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// For each row with the name, returns the chain of names from the top-most non-root
        /// ancestor down to the row. Example: c in root/a/b/c gives [a, b, c]. Rows directly under
        /// a root are left out.
        /// </summary>
        public List<List<Tag>> GetAllParentsTreeItems(string tagName)
        {
            CheckDirty();

            List<List<Tag>> allTrees = new List<List<Tag>>();
            IList<TagBundleListItem> items = InternalGetTagNameToListItemList(tagName);

            foreach (TagBundleListItem item in items)
            {
                List<TagBundleListItem> parents = GetParentItems(item);
                if (parents != null && parents.Count > 0)
                {
                    parents.Insert(0, item);
                    parents.Reverse();
                    List<Tag> tempTag = new List<Tag>();
                    foreach (TagBundleListItem tbitem in parents)
                    {
                        tempTag.Add(new Tag(tbitem.Name));
                    }
                    allTrees.Add(tempTag);
                }
            }

            return allTrees;
        }

        /// <summary>
        /// Collects ancestors from the nearest one upward, stopping before the first root row.
        /// Example: for c in root/a/b/c the result is [b, a].
        /// </summary>
        private List<TagBundleListItem> GetParentItems(TagBundleListItem listItem)
        {
            List<TagBundleListItem> parents = new List<TagBundleListItem>();
            TagBundleListItem parent = GetParentListItem(listItem);
            if (parent.IsPersonalRoot || parent.IsBundleRoot || parent.IsOtherPeoplesTagsRoot)
            {
                return parents;
            }
            parents.Add(parent);
            List<TagBundleListItem> temp = GetParentItems(parent);
            if (temp != null)
            {
                parents.AddRange(temp);
            }
            return parents;
        }
    }
}
