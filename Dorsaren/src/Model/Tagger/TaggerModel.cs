/*
 * Keeps the tag state for whatever selection an IItemProvider currently supplies. Load swaps in a
 * new provider and marks its tags unread, and the first later query re-reads them lazily through
 * CheckTagsAreReadFromProvider. That read resets the saved tags, tagged items and pending actions.
 * ApplyTags compares a typed tag string with the last saved tags and drops added tags the add-in
 * does not know. It then runs the assignment through UpdateItems, stores the result and raises
 * TagsSaved and Refreshed. Tags that carry actions are gathered in a sorted set, handed to the
 * provider, and later executed or cleared.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using log4net;
using Dorsaren.Domain;
using Dorsaren.Domain.Group.Message;
using Dorsaren.Forms;
using Dorsaren.Properties;
using C5;

namespace Dorsaren.Model.Tagger
{
    public class TaggerModel
    {
        /// <summary>
        /// A null itemProvider means there is no selection; the public members then return neutral
        /// values such as false, an empty list, null or an empty string.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType ); private IItemProvider itemProvider;

        public event EventHandler Refreshed;
        public event EventHandler TagsSaved;
        public event EventHandler SelectionChanged;
        public event EventHandler PendingTagActionsChanged;

        public SelectionTagsLookup SelectionTagsLookup { get; set; }

        /// <summary>
        /// Copied from the provider's NotOnAllItemsTags on each read; it stays null until a read
        /// happens with a non-null provider.
        /// </summary>
        public Dictionary<string, int> TagsNotOnAllItems;

        /// <summary>
        /// The baseline that ApplyTags compares against. It is replaced on each provider read,
        /// after each ApplyTags and after pending actions run.
        /// </summary>
        private List<Tag> _lastSavedTags = new List<Tag>();
        private GroupMessageTagService groupMessageTagService = new GroupMessageTagService();
        /// <summary>
        /// A C5 sorted set, so adding a tag that is already present keeps a single entry. This same
        /// instance is handed to the provider through DeferPendingTagActions.
        /// </summary>
        private TreeSet<Tag> pendingTagActions = new TreeSet<Tag>();
        private AddinModule _addin;
        /// <summary>
        /// Set by an interim ApplyTags; the next non-interim ApplyTags clears it and forces the
        /// update even when nothing changed.
        /// </summary>
        private bool doneInterimUpdate;

        public bool TooManyItemsSelected
        {
            get
            {
                // The provider's tags are read first, so BigSelection reflects the current
                // selection.
                CheckTagsAreReadFromProvider();

                if (itemProvider == null)
                {
                    return false;
                }

                return itemProvider.BigSelection;
            }
        }

        /// <summary>
        /// With the baseline emptied, the next ApplyTags treats every tag in its string as newly
        /// added.
        /// </summary>
        public void ClearSavedTags()
        {
            _lastSavedTags.Clear();
        }

        /// <summary>
        /// Holds the saved tags re-joined as text by UpdateInitialTagsString; the getter forces a
        /// provider read first.
        /// </summary>
        private string initialTags = string.Empty;
        public string InitialTags
        {
            get
            {
                CheckTagsAreReadFromProvider();
                return initialTags;
            }
            set
            {
                initialTags = value;
            }
        }

        /// <summary>
        /// Entry IDs of the items tagged by the last successful assignment, or of the first item
        /// when initial actions were read; ExecutePendingTagActions runs actions against these.
        /// </summary>
        private List<string> taggedItems = new List<string>();

        public TaggerModelMode Mode { get; set; }
        
        /// <summary>
        /// If the current add-in instance is not an AddinModule, _addin stays null and the tag
        /// service gets no web services.
        /// </summary>
        public TaggerModel()
        {
            _addin = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            InitialTags = string.Empty;
            Mode = TaggerModelMode.NotSet;
            if (_addin != null)
            {
                groupMessageTagService.WebServices = _addin.WebServices;
            }
        }

        /// <summary>
        /// Each get asks the provider again with a headless callback, which shows no progress UI,
        /// and returns a fresh list.
        /// </summary>
        public List<TagItemInfo> CurrentItems
        {
            get
            {
                CheckTagsAreReadFromProvider();

                if (itemProvider == null)
                {
                    return new List<TagItemInfo>();
                }

                return itemProvider.GetItems(new HeadlessProgressCallback());
            }
        }

        public object GetTopItem()
        {
            CheckTagsAreReadFromProvider();

            if (itemProvider == null)
            {
                return null;
            }

            return itemProvider.GetTopOne();
        }

        /// <summary>
        /// These are public delegate fields rather than events, so outside code may assign or
        /// invoke them directly; the On methods below call them with null event args.
        /// </summary>
        public EventHandler TagBarAboutToApplyTags;
        public EventHandler TagBarAppliedTags;

        public void OnTagBarAboutToApplyTags()
        {
            if (TagBarAboutToApplyTags != null)
            {
                TagBarAboutToApplyTags(this, null);
            }
        }

        public void OnTagBarAppliedTags()
        {
            if (TagBarAppliedTags != null)
            {
                TagBarAppliedTags(this, null);
            }
        }

        public IItemProvider ItemProvider
        {
            get
            {
                return itemProvider;
            }
            set
            {
                itemProvider = value;
            }
        }

        /// <summary>
        /// Tags are read at most once per Load, because only Load resets the flag.
        /// </summary>
        private void CheckTagsAreReadFromProvider()
        {
            if (!tagsAreReadFromProvider)
            {
                ReadTagsFromTagsProvider();
            }
        }

        /// <summary>
        /// The flag is set before the null check, so a null provider is not re-checked on every
        /// call until the next Load.
        /// </summary>
        private void ReadTagsFromTagsProvider()
        {
            log.Info("Reading tags from provider");
            tagsAreReadFromProvider = true;

            if (itemProvider == null)
            {
                return;
            }

            itemProvider.ReadTags();
            TagsNotOnAllItems = itemProvider.NotOnAllItemsTags;
            InitialTags = itemProvider.Tags;

            // For a big selection, InitialTags first takes the provider's Tags, but
            // UpdateInitialTagsString with an empty list then overwrites it with an empty string,
            // and no initial actions are read.
            if (itemProvider.BigSelection)
            {
                _lastSavedTags.Clear();
                taggedItems.Clear();
                pendingTagActions.Clear();
                UpdateInitialTagsString(_lastSavedTags);
                return;
            }

            _lastSavedTags.Clear();
            taggedItems.Clear();
            pendingTagActions.Clear();
            // The provider's tag text is split into Tag objects, and UpdateInitialTagsString
            // rewrites InitialTags in its normalised joined form.
            _lastSavedTags.AddRange(Tags.Split(InitialTags, Dorsaren.Forms.Tagger.TagSeparators));
            UpdateInitialTagsString(_lastSavedTags);

            ReadInitialTagActionsFromProvider();
        }

        /// <summary>
        /// When the provider reports initial actions, the first item's EntryID becomes the tagged
        /// item. Otherwise an empty list is passed, so PendingTagActionsChanged still fires and the
        /// provider still receives the emptied set.
        /// </summary>
        private void ReadInitialTagActionsFromProvider()
        {
            TreeSet<Tag> initialTagActions = itemProvider.InitialTagActions;
            List<Tag> records;
            if (initialTagActions != null && initialTagActions.Count > 0)
            {
                records = new List<Tag>(initialTagActions);
                List<TagItemInfo> items = itemProvider.GetItems(new HeadlessProgressCallback());
                taggedItems.Add(items[0].EntryID);
            }
            else
            {
                records = new List<Tag>();
            }
            UpdatePendingTagActions(records, new List<Tag>());
        }

        private bool tagsAreReadFromProvider;
        private IItemProvider previousItemProvider;

        /// <summary>
        /// The previous provider is kept so that FireSelectionChanged can ask whether the selection
        /// really differs.
        /// </summary>
        public void Load(IItemProvider newItemProvider)
        {
            log.Info("Load");
            previousItemProvider = itemProvider;
            itemProvider = newItemProvider;
            tagsAreReadFromProvider = false;

            FireSelectionChanged();
        }

        /// <summary>
        /// Work happens only when there are subscribers. The tags are read first, then
        /// SelectionChanged is raised for any big selection, or when the provider reports a change
        /// from the previous provider.
        /// </summary>
        private void FireSelectionChanged()
        {
            if (SelectionChanged != null)
            {
                CheckTagsAreReadFromProvider();

                bool handle = false;
                if (itemProvider.BigSelection)
                {
                    handle = true;
                }
                else
                {
                    // VSTS work item 4387 - Changing selection in Outlook window causes tag bar to reload
                    handle = itemProvider.HasSelectionChanged(previousItemProvider);
                }

                if (handle)
                {
                    OnSelectionChanged();
                }
            }
        }

        public void OnSelectionChanged()
        {
            if (SelectionChanged != null)
            {
                SelectionChanged(this, null);
            }
        }

        public void OnPendingTagActionsChanged()
        {
            if (PendingTagActionsChanged != null)
            {
                PendingTagActionsChanged(this, null);
            }
        }

        /// <summary>
        /// Updates the taglist. Tags are either added or removed to all selected items.
        /// </summary>
        /// <param name="tagsString">List of all the tags to be assigned to selected item or set of items</param>
        /// <param name="forceUpdate">if true, the update will popup progress bar every time, even if there are no tags</param>
        public TagsChangedEventArgs ApplyTags(string tagsString, bool forceUpdate, bool interimUpdate)
        {
            // Returns null without touching any item when Mode was never set or there is no
            // provider.
            CheckTagsAreReadFromProvider();

            if (Mode == TaggerModelMode.NotSet)
            {
                log.Error("Model Mode is not set.");
                return null;
            }

            if (itemProvider == null)
            {
                return null;
            }

            // An interim update turns conversation tagging off; the finally block restores the
            // saved value even if an exception is thrown.
            bool shouldTagConversations = itemProvider.ShouldTagConversations;

            try
            {
                // Example: an interim apply of "x" saves x as the baseline, so a final apply of
                // "x" finds no difference. The forced flag still makes UpdateItems run, this time
                // with conversation tagging restored.
                if (interimUpdate)
                {
                    itemProvider.ShouldTagConversations = false;
                    doneInterimUpdate = true;
                }
                else
                {
                    if (doneInterimUpdate)
                    {
                        doneInterimUpdate = false;
                        forceUpdate = true;
                    }
                }

                List<Tag> tagList = Tags.Split(tagsString, Dorsaren.Forms.Tagger.TagSeparators);

                int count = itemProvider.Count;
                TagsChangedEventArgs resultArgs;
                if (count > 1)
                {
                    // For Multiple selected items, we want to process duplicate tags
                    resultArgs = TagTextBoxSelector.GetTagsChangedEventArgsDiff(_lastSavedTags, tagList, TagTextBoxSelector.TagsCompareMode.ProcessDuplicates);
                }
                else
                {
                    // For a single selected item, we want to ignore duplicate tags
                    resultArgs = TagTextBoxSelector.GetTagsChangedEventArgsDiff(_lastSavedTags, tagList, TagTextBoxSelector.TagsCompareMode.IgnoreDuplicates);
                }

                // Example: saved [a], typed "a x" where x is unknown to the add-in. Then added is
                // [x], recognizedTags is [], removedTagsNotFound is [x], and x is also stripped
                // from allTags.
                List<Tag> removedTagsNotFound;
                List<Tag> recognizedTags = RemoveTagsThatAreNotExistingTags(resultArgs.AddedTags, out removedTagsNotFound);
                List<Tag> allTags = RemoveTagsFromList(resultArgs.RecognizedTags, removedTagsNotFound);

                // UpdateItems edits _lastSavedTags itself, but the next lines replace it wholesale
                // with allTags. The baseline therefore ends as allTags whether the run completed
                // or was cancelled.
                UpdateItems(resultArgs.RemovedTags, recognizedTags, allTags, forceUpdate);
                _lastSavedTags.Clear();
                _lastSavedTags.AddRange(allTags);
                UpdateInitialTagsString(allTags);
                OnTagsSaved();

                return resultArgs;
            }
            finally
            {
                itemProvider.ShouldTagConversations = shouldTagConversations;
            }
        }

        /// <summary>
        /// Splits the list in order into tags that exist in the add-in's tag list and tags that do
        /// not; the second group is returned through removedTags.
        /// </summary>
        private List<Tag> RemoveTagsThatAreNotExistingTags(List<Tag> tagsList, out List<Tag> removedTags)
        {
            List<Tag> filteredList = new List<Tag>();
            removedTags = new List<Tag>();
            foreach (Tag tag in tagsList)
            {
                if (_addin.AllTags.TagExists(tag))
                {
                    filteredList.Add(tag);
                }
                else
                {
                    removedTags.Add(tag);
                }
            }
            return filteredList;
        }

        /// <summary>
        /// Works on a copy, so sourceList is unchanged; every occurrence equal to a tag in
        /// tagsToRemove is removed.
        /// </summary>
        private List<Tag> RemoveTagsFromList(List<Tag> sourceList, List<Tag> tagsToRemove)
        {
            List<Tag> returnList = new List<Tag>(sourceList);
            foreach (Tag tagToRemove in tagsToRemove)
            {
                returnList.RemoveAll(
                    delegate(Tag tag) { return tag.Equals(tagToRemove); });
            }

            return returnList;
        }

        /// <summary>
        /// Each tag is written as tag, first separator, space. The end is then trimmed of spaces
        /// and then of all separator characters, so with ';' as the first separator, tags a and b
        /// give "a; b; " and then "a; b".
        /// </summary>
        private void UpdateInitialTagsString(List<Tag> tags)
        {
            StringBuilder builder = new StringBuilder();
            tags.ForEach(
                delegate(Tag x)
                {
                    builder.AppendFormat("{0}{1} ", x, Dorsaren.Forms.Tagger.TagSeparators[0]);
                });

            InitialTags = builder.ToString().TrimEnd().TrimEnd(Dorsaren.Forms.Tagger.TagSeparators.ToCharArray());
        }

        /// <summary>
        /// Updates the items.
        /// </summary>
        /// <param name="removedTags">The list of tags to remove from the selected item.</param>
        /// <param name="addedTags">The list of tags to be added to the selected item.</param>
        public void UpdateItems(List<Tag> removedTags, List<Tag> addedTags, List<Tag> allTags, bool forceUpdate)
        {
            // Without forceUpdate, empty or null added and removed lists return here, before any
            // progress dialog appears.
            CheckTagsAreReadFromProvider();

            // (Keep this check) make sure that the lists are not empty before invoking progressBarRunner
            if (!forceUpdate)
            {
                if (addedTags == null || addedTags.Count == 0)
                {
                    if (removedTags == null || removedTags.Count == 0)
                    {
                        return;
                    }
                }
            }

            if (itemProvider == null)
            {
                return;
            }

            // The runner receives the provider and all three lists. It runs under a progress
            // dialog when the provider asks for one, otherwise it runs directly with a headless
            // callback.
            TagAssignmentRunner tagAssignmentRunner = new TagAssignmentRunner(itemProvider, addedTags, removedTags, allTags);
            if (itemProvider.ShowTaggingProgressBar)
            {
                MessageAndProgressForm.ShowProgressDialog(string.Empty, Resources.EM_Tagger_AssignTagsProgressDialog_Caption, false, tagAssignmentRunner.Run, null);
            }
            else
            {
                tagAssignmentRunner.Run(new HeadlessProgressCallback());
            }

            // taggedItems is refilled only when the run was not cancelled; on cancel it stays
            // empty and the pending actions are dropped.
            taggedItems.Clear();
            if (!tagAssignmentRunner.IsCancelled)
            {
                taggedItems.AddRange(tagAssignmentRunner.TaggedItems);
                if (addedTags != null)
                {
                    _lastSavedTags.AddRange(addedTags);
                }
                if (removedTags != null)
                {
                    foreach (Tag removedTag in removedTags)
                    {
                        _lastSavedTags.Remove(removedTag);
                    }
                }
            }
            else
            {
                // risky but the user has cancelled the operation so remove those actions
                ClearPendingTagActions();
            }

            UpdateInitialTagsString(_lastSavedTags);
            // Only a single-item selection gets a rebuilt SelectionTagsLookup from the new
            // InitialTags.
            if (itemProvider.Count == 1)
            {
                SelectionTagsLookup = new SelectionTagsLookup(InitialTags);
            }
        }

        /// <summary>
        /// TagsSaved is raised before Refreshed.
        /// </summary>
        private void OnTagsSaved()
        {
            if (TagsSaved != null)
            {
                TagsSaved(this, null);
            }

            Refresh();
        }

        /// <summary>
        /// The result string is discarded; InitialTags serves as the current tags, and
        /// runMoveToFolderActions chooses All over SmartFolder only.
        /// </summary>
        public void ExecutePendingTagsActions(bool runMoveToFolderActions)
        {
            TagActions.Actions actions = runMoveToFolderActions ? TagActions.Actions.All : TagActions.Actions.SmartFolder;
            ExecutePendingTagActions(InitialTags, actions);
        }

        /// <summary>
        /// Executes the pending tag actions.
        /// </summary>
        /// <param name="currentTags">The current tags.</param>
        /// <param name="actions">The actions.</param>
        /// <returns>Updated Tags as the actions may change them</returns>
        public string ExecutePendingTagActions(string currentTags, TagActions.Actions actions)
        {
            log.Info("ExecutePendingTagActions");
            CheckTagsAreReadFromProvider();

            RunningActions = true;

            // When no actions are pending, currentTags is returned unchanged.
            string newTags = currentTags;

            try
            {
                // The set and unset effects of the actions are applied to the tag text first. The
                // baseline and InitialTags are rebuilt from that text, and Refreshed fires before
                // the actions run against taggedItems.
                if (pendingTagActions.Count > 0)
                {
                    newTags = TagActions.GetSetUnsetTagsResult(currentTags, pendingTagActions);
                    _lastSavedTags.Clear();
                    _lastSavedTags.AddRange(Tags.Split(newTags, Dorsaren.Forms.Tagger.TagSeparators));
                    UpdateInitialTagsString(_lastSavedTags);
                    Refresh();
                    log.Info("------ Tags After Actions returned: " + newTags);

                    // The set is copied into a list before the finally block empties that same
                    // set.
                    List<Tag> actionTags = new List<Tag>(pendingTagActions);
                    TagActions.ExecuteActions(actionTags, taggedItems, actions);
                }
            }
            finally
            {
                // Pending actions are cleared and RunningActions is reset even if an action
                // throws.
                ClearPendingTagActions();
                RunningActions = false;
            }

            return newTags;
        }

        public bool RunningActions { get; set; }

        public bool HasPendingTagActions
        {
            get
            {
                return pendingTagActions.Count > 0;
            }
        }

        public IEnumerable<Tag> PendingTagActions
        {
            get
            {
                return pendingTagActions;
            }
        }

        /// <summary>
        /// Reading tags first can itself clear the set. The provider is given the emptied set and
        /// told to cancel deferred inbox moves, and PendingTagActionsChanged is not raised here.
        /// </summary>
        public void ClearPendingTagActions()
        {
            CheckTagsAreReadFromProvider();
            pendingTagActions.Clear();

            if (itemProvider != null)
            {
                itemProvider.DeferPendingTagActions = pendingTagActions;
                itemProvider.CancelDeferredInboxMoveActions();
            }
        }

        /// <summary>
        /// Only added tags for which TagActions.HasPendingActions is true enter the set. No
        /// provider read is forced here, which lets ReadInitialTagActionsFromProvider call this
        /// during a read.
        /// </summary>
        public void UpdatePendingTagActions(List<Tag> addedTags, List<Tag> removedTags)
        {
            foreach (Tag tag in addedTags)
            {
                if (TagActions.HasPendingActions(tag))
                {
                    pendingTagActions.Add(tag);
                }
            }

            // Removals run after additions, so a tag present in both lists ends up absent.
            pendingTagActions.RemoveAll(removedTags);

            if (itemProvider != null)
            {
                itemProvider.DeferPendingTagActions = pendingTagActions;
            }

            OnPendingTagActionsChanged();
        }

        // VSTS work item 4387 - Changing selection in Outlook window causes tag bar to reload
        public string GetSelectedItemEntryID()
        {
            CheckTagsAreReadFromProvider();

            // Zero or several selected items both yield an empty string; each call fetches the
            // items from the provider again.
            List<TagItemInfo> selectedItems = CurrentItems;
            if (selectedItems.Count == 1)
            {
                return selectedItems[0].EntryID;
            }

            return string.Empty;
        }

        public string GetSelectedItemConversationID()
        {
            CheckTagsAreReadFromProvider();

            // Like GetSelectedItemEntryID, but returns the single item's ConversationID.
            List<TagItemInfo> selectedItems = CurrentItems;
            if (selectedItems.Count == 1)
            {
                return selectedItems[0].ConversationID;
            }

            return string.Empty;
        }

        /// <summary>
        /// Raises Refreshed only; callers such as OnTagsSaved raise their own events first.
        /// </summary>
        public void Refresh()
        {
            if (Refreshed != null)
            {
                Refreshed(this, null);
            }
        }

        /// <summary>
        /// ApplyTags does nothing until Mode is something other than NotSet.
        /// </summary>
        public enum TaggerModelMode
        {
            NotSet, // Used for error checking
            Explorer,
            Inspector,
            Search,
            Reader
        }
    }
}
