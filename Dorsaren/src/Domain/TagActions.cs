/*
 * Stores which automatic actions a tag triggers and carries them out on Outlook items when tags
 * are applied. Each tag's TagActions instance is reached by tag name through the add-in's user
 * configuration, and the static helpers that need settings look them up there rather than taking
 * them as arguments. ExecuteActions is the entry point. It first sets aside tags whose actions
 * must wait on incoming mail, then runs create-task and create-appointment actions on the first
 * item, then hands set, unset, read-state and move actions to a runner that applies them action by
 * action across all items. The Actions flags passed down the chain filter which kinds of action
 * may run, and one TagActionTagCache built per run is shared by every step to decide whether an
 * item carries the tag. ExecuteDeferredSetUnsetActions later applies queued set and unset lists to
 * an item's tag line, while GetSetUnsetTagsResult computes such a line without touching any item.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using Dorsaren.Domain;
using Dorsaren.Forms;
using log4net;
using System.Reflection;
using Dorsaren.Domain.Tagging;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Dorsaren.Domain
{
    /// <summary>
    /// Per-tag action settings held in TagSettings.TagActions. Instance members hold the flags and
    /// targets, and static members read those settings and perform the actions on Outlook items.
    /// </summary>
    [Serializable()]
    public class TagActions
    {
        #region Serialized props
        /// <summary>
        /// Backs MoveToAction despite its name. When true, items get moved to the folder given by
        /// the entry and store ID fields below.
        /// </summary>
        private bool runOnToAction = false;
        /// <summary>
        /// Display text only, used by the two ActionsPreview methods; the actual move target is
        /// located through the entry and store IDs.
        /// </summary>
        private string moveToFolderName = string.Empty;
        /// <summary>
        /// This ID and the store ID below are passed together to GetFolderFromID in ExecuteMoveTo
        /// to find the target folder.
        /// </summary>
        private string moveToEntryFolderID = string.Empty;
        private string moveToStoreFolderID = string.Empty;
        /// <summary>
        /// When false and a run carries DeferActionsOnIncomingMail, an item that already carries
        /// the tag has this tag queued in DeferredInboxActions instead of its actions being run.
        /// </summary>
        private bool runOnIncomingMail = false;
        private bool setTagAction = false;
        /// <summary>
        /// This list and unsetTagTags stay null until assigned. Every caller reads them only when
        /// the matching flag is true.
        /// </summary>
        private string setTagTags;
        private bool unsetTagAction = false;
        private string unsetTagTags;
        private bool createTask = false;
        private bool createAppointment = false;
        private bool markAsRead = false;
        private bool markAsUnRead = false;
        #endregion

        #region Properties
        public bool MoveToAction
        {
            get { return runOnToAction; }
            set { runOnToAction = value; }
        }

        public string MoveToFolderName
        {
            get { return moveToFolderName; }
            set { moveToFolderName = value; }
        }

        public string MoveToEntryFolderID
        {
            get { return moveToEntryFolderID; }
            set { moveToEntryFolderID = value; }
        }

        public string MoveToStoreFolderID
        {
            get { return moveToStoreFolderID; }
            set { moveToStoreFolderID = value; }
        }

        public bool RunOnIncomingMail
        {
            get { return runOnIncomingMail; }
            set { runOnIncomingMail = value; }
        }

        public bool SetTagAction
        {
            get { return setTagAction; }
            set { setTagAction = value; }
        }

        public string SetTagTags
        {
            get { return setTagTags; }
            set { setTagTags = value; }
        }

        public bool UnsetTagAction
        {
            get { return unsetTagAction; }
            set { unsetTagAction = value; }
        }

        public string UnsetTagTags
        {
            get { return unsetTagTags; }
            set { unsetTagTags = value; }
        }

        public bool CreateTask
        {
            get { return createTask; }
            set { createTask = value; }
        }

        public bool CreateAppointment
        {
            get { return createAppointment; }
            set { createAppointment = value; }
        }

        public bool MarkAsRead
        {
            get { return markAsRead; }
            set { markAsRead = value; }
        }

        public bool MarkAsUnRead
        {
            get { return markAsUnRead; }
            set { markAsUnRead = value; }
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Returns true as soon as one tag has any of the seven action flags. An empty list gives
        /// false, and RunOnIncomingMail alone does not count as an action.
        /// </summary>
        public static bool HasPendingActions(List<Dorsaren.Domain.Tag> tags)
        {
            foreach (Tag t in tags)
            {
                if (TagActions.HasPendingActions(t))
                    return true;
            }
            return false;
        }

        public static bool HasPendingActions(Dorsaren.Domain.Tag tag)
        {
            AddinModule _AddinModule = AddinModule.CurrentInstance as AddinModule;
            TagSettings settings = _AddinModule.MasterConfiguration.UserConfiguration.AllTagsSettings[tag.Name];
            // Checks the same seven flags as HasActionSet, but on the configured settings for the
            // tag's name rather than on this instance.
            if (settings.TagActions.MoveToAction ||
                settings.TagActions.SetTagAction ||
                settings.TagActions.UnsetTagAction ||
                settings.TagActions.CreateTask ||
                settings.TagActions.CreateAppointment ||
                settings.TagActions.MarkAsRead ||
                settings.TagActions.MarkAsUnRead)
                return true;

            return false;
        }

        /// <summary>
        /// Builds one line per enabled action per tag, each line opening with three spaces and the
        /// tag name, in a fixed order: move, set, unset, task, appointment, read, unread. Take a
        /// tag 'work' that moves to 'Archive' and marks items read: it yields two lines, Tag
        /// 'work': Move To Folder 'Archive' and Tag 'work': Mark As Read. A null sequence or no
        /// enabled actions yields an empty string.
        /// </summary>
        public static string ActionsPreview(IEnumerable<Dorsaren.Domain.Tag> tags)
        {
            if (tags == null)
                return "";

            AddinModule _AddinModule = AddinModule.CurrentInstance as AddinModule;
            StringBuilder sb = new StringBuilder();

            foreach (Dorsaren.Domain.Tag t in tags)
            {
                TagSettings settings = _AddinModule.MasterConfiguration.UserConfiguration.AllTagsSettings[t.Name];

                if (settings.TagActions.MoveToAction)
                    sb.AppendLine("   Tag '" + t.Name + "': Move To Folder '" + settings.TagActions.moveToFolderName + "'");

                if (settings.TagActions.SetTagAction)
                    sb.AppendLine("   Tag '" + t.Name + "': Set Tag(s) '" + settings.TagActions.setTagTags + "'");

                if (settings.TagActions.UnsetTagAction)
                    sb.AppendLine("   Tag '" + t.Name + "': Unset Tag(s) '" + settings.TagActions.unsetTagTags + "'");

                if (settings.TagActions.CreateTask)
                    sb.AppendLine("   Tag '" + t.Name + "': Create Task");

                if (settings.TagActions.CreateAppointment)
                    sb.AppendLine("   Tag '" + t.Name + "': Create Appointment");

                if (settings.TagActions.MarkAsRead)
                    sb.AppendLine("   Tag '" + t.Name + "': Mark As Read");

                if (settings.TagActions.MarkAsUnRead)
                    sb.AppendLine("   Tag '" + t.Name + "': Mark as Unread");

            }

            return sb.ToString();

        }

        
        /// <summary>
        /// Gives the same lines as the sequence overload for a single tag, but without the tag-name
        /// prefix, e.g. '   Move To Folder: Archive'. A null tag gives an empty string.
        /// </summary>
        public static string ActionsPreview(Dorsaren.Domain.Tag tag)
        {
            if (tag == null)
                return "";

            AddinModule _AddinModule = AddinModule.CurrentInstance as AddinModule;

            StringBuilder sb = new StringBuilder();

            TagSettings settings = _AddinModule.MasterConfiguration.UserConfiguration.AllTagsSettings[tag.Name];

            if (settings.TagActions.MoveToAction)
                sb.AppendLine("   Move To Folder: " + settings.TagActions.moveToFolderName);

            if (settings.TagActions.SetTagAction)
                sb.AppendLine("   Set Tag(s): " + settings.TagActions.setTagTags);

            if (settings.TagActions.UnsetTagAction)
                sb.AppendLine("   Unset Tag(s): " + settings.TagActions.unsetTagTags);

            if (settings.TagActions.CreateTask)
                sb.AppendLine("   Create Task");

            if (settings.TagActions.CreateAppointment)
                sb.AppendLine("   Create Appointment");

            if (settings.TagActions.MarkAsRead)
                sb.AppendLine("   Mark As Read");

            if (settings.TagActions.MarkAsUnRead)
                sb.AppendLine("   Mark as Unread");

            return sb.ToString();

        }

        /// <summary>
        /// Chooses which configured actions a run may perform. An action runs only when both its
        /// TagActions flag and its bit here are set. DoNotCloseItemBeforeMove and
        /// DeferActionsOnIncomingMail are modifiers rather than actions, so they are left out of
        /// All.
        /// </summary>
        [Flags]
        public enum Actions {
            MoveTo = 1,
            Set = 2,
            Unset = 4,
            CreateTask = 8,
            CreateAppt = 16,
            MarkRead = 32,
            MarkUnread = 64,
            DoNotCloseItemBeforeMove = 128,
            /// <summary>
            /// All sums to 127. ExcludeCreateActions drops CreateTask and CreateAppt, giving 103,
            /// and SmartFolder further drops MoveTo, giving 102.
            /// </summary>
            All = MoveTo | Set | Unset | CreateTask | CreateAppt | MarkRead | MarkUnread,
            ExcludeCreateActions = MoveTo | Set | Unset | MarkRead | MarkUnread,
            DeferActionsOnIncomingMail = 256,
            /// <summary>
            /// The actions that only change tags and read state, leaving the item in its folder.
            /// </summary>
            SmartFolder = Set | Unset | MarkRead | MarkUnread,
        };

        private static log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Runs the actions of every tag named in tagLine on a single item, identified by its
        /// EntryId read late-bound. A null item does nothing.
        /// </summary>
        public static void ExecuteActions(object item, string tagLine, Actions actions)
        {
            if (item != null)
            {
                string id = (string)Utils.OLLateBoundPropertyGetHelper(item, "EntryId");
                List<Tag> newTags = GetTags(tagLine);
                ExecuteActions(newTags, new List<string> { id }, actions);
            }
        }

        /// <summary>
        /// Splits on every separator character, drops empty and whitespace-only pieces and trims
        /// the rest. If ';' is a separator, 'a; b;; ;c' gives tags a, b and c. tagLine must not be
        /// null.
        /// </summary>
        private static List<Tag> GetTags(string tagLine)
        {
            List<Tag> tagList = new List<Tag>();
            string[] tagArray = tagLine.Split(Tagger.TagSeparators.ToCharArray(),
                StringSplitOptions.RemoveEmptyEntries);
            foreach (string s in tagArray)
            {
                if (!string.IsNullOrEmpty(s.Trim()))
                {
                    tagList.Add(new Tag(s.Trim()));
                }
            }
            return tagList;
        }

        /// <summary>
        /// Applies the set and unset lists queued for this item's deferred tags to tagLine, writes
        /// the result to the item and returns it. Adds go first, then removals, so a tag both set
        /// and unset ends up absent.
        /// </summary>
        public static string ExecuteDeferredSetUnsetActions(object item, string tagLine)
        {
            string resultTag = tagLine;

            string addTags, removeTags;
            GetDeferredSetUnSetTags(item, out addTags, out removeTags);

            // add tags from tag action
            if (!string.IsNullOrEmpty(addTags))
            {
                // Trailing separators are cut before appending, so the join does not create an
                // empty piece. If ',' is TagSeparatorAPI and a separator, 'a, b,' with addTags 'c'
                // becomes 'a, b, c'.
                resultTag = resultTag.TrimEnd(Tagger.TagSeparators.ToCharArray());
                resultTag += string.Format("{0} {1}", Tagger.TagSeparatorAPI, addTags);
            }

            // remove tags from tag action
            if (!string.IsNullOrEmpty(removeTags))
            {
                List<string> allTags = new List<string>();
                // Pieces keep their leading spaces after the split, which is why both sides are
                // trimmed for the match. This comparison is case-sensitive.
                allTags.AddRange(resultTag.Split(Tagger.TagSeparators.ToCharArray()));
                string[] removeTagsArray = removeTags.Split(Tagger.TagSeparators.ToCharArray());
                foreach (string removeTag in removeTagsArray)
                {
                    allTags.RemoveAll(delegate(string x) { return x.Trim().Equals(removeTag.Trim()); });
                }
                // this is not very efficient but we typically have
                // few tags to work with so this works
                StringBuilder sb = new StringBuilder();
                // Each piece is rejoined as the trimmed tag, TagSeparatorAPI and a space, and the
                // final trims drop the trailing space and separator. Continuing the example,
                // removing 'b' from 'a, b, c' gives 'a, c'.
                allTags.ForEach(delegate(string x) { sb.AppendFormat("{0}{1} ", x.Trim(), Tagger.TagSeparatorAPI); });
                resultTag = sb.ToString().TrimEnd().TrimEnd(Tagger.TagSeparators.ToCharArray());
            }

            // This runs even when nothing was deferred, so the tag line passed in always ends up
            // on the item.
            Tags.SetTagsToItem(item, resultTag);
            return resultTag;
        }

        /// <summary>
        /// Trim set for removing trailing separators together with spaces. It is rebuilt on each
        /// call.
        /// </summary>
        private static char[] GetSeparatorsAndSpaceArray()
        {
            return (Tagger.TagSeparators + " ").ToCharArray();
        }

        /// <summary>
        /// Computes the tag line that results from applying the set and unset actions of addedTags
        /// to allTagsString, without changing any item. Suppose ',' is both TagSeparatorAPI and the
        /// first TagSeparators character, and allTagsString is 'x, y'. If tag y sets 'z' and unsets
        /// 'x', the line grows to 'x, y, z', splits into x, ' y' and ' z', loses x, and the result
        /// is 'y, z'.
        /// </summary>
        public static string GetSetUnsetTagsResult(string allTagsString, IEnumerable<Tag> addedTags)
        {
            AddinModule _AddinModule = AddinModule.CurrentInstance as AddinModule;
            // Only trailing TagSeparatorAPI characters are cut here. Empty pieces left anywhere
            // else are dropped by the RemoveEmptyEntries split below.
            string allTags = allTagsString.TrimEnd(Tagger.TagSeparatorAPI.ToCharArray());

            StringBuilder sb = new StringBuilder(allTags);
            List<string> removeTags = new List<string>();
            foreach (Tag t in addedTags)
            {
                TagSettings settings = _AddinModule.MasterConfiguration.UserConfiguration.AllTagsSettings[t.Name];
                if (settings.TagActions.SetTagAction)
                {
                    sb.Append(Tagger.TagSeparatorAPI);
                    sb.Append(" ");
                    sb.Append(settings.TagActions.SetTagTags);
                }
                if (settings.TagActions.UnsetTagAction)
                {
                    string tagsToRemove = settings.TagActions.UnsetTagTags;
                    // Unset lists are split on TagSeparatorAPI characters only, not on the full
                    // TagSeparators set.
                    string[] removeTagsArray = tagsToRemove.Split(Tagger.TagSeparatorAPI.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    removeTags.AddRange(removeTagsArray);
                }
            }

            string allSetTags = sb.ToString();

            List<string> distinctAndCleanedTags = new List<string>();
            //Need to handle duplicate tags
            distinctAndCleanedTags.AddRange(allSetTags.Split(Tagger.TagSeparatorAPI.ToCharArray(), StringSplitOptions.RemoveEmptyEntries));
            List<string> resultTags = new List<string>();

            // Used as a set. The first occurrence of each piece keeps its place, and pieces are
            // compared exactly as split: untrimmed and case-sensitive.
            Dictionary<string, byte> shouldAdd = new Dictionary<string, byte>();

            foreach (string s in distinctAndCleanedTags)
            {
                if (!shouldAdd.ContainsKey(s))
                {
                    shouldAdd.Add(s, 1);
                    resultTags.Add(s);
                }
            }

            // Removal runs after all set lists are merged, so an unset wins over a set of the same
            // tag. Unlike the duplicate check, this match trims and ignores case under the current
            // culture.
            foreach (string t in removeTags)
            {
                string trimmedTagToRemove = t.Trim();
                resultTags.RemoveAll(delegate(string x) { return x.Trim().Equals(trimmedTagToRemove, StringComparison.CurrentCultureIgnoreCase); });
            }

            // Output is joined with the first TagSeparators character plus a space. Blank pieces
            // are skipped, and the trailing separator and space are trimmed off.
            string separator = Tagger.TagSeparators[0] + " ";
            StringBuilder resultString = new StringBuilder();
            resultTags.ForEach(delegate(string x) { 
                if (!string.IsNullOrEmpty(x.Trim()))
                    resultString.AppendFormat("{0}{1}",x.Trim(), separator); 
            });
            
            return resultString.ToString().TrimEnd(separator.ToCharArray());
        }

        /// <summary>
        /// Concatenates the set lists and the unset lists of the item's deferred tags into two
        /// strings. When there are no deferred tags, both strings are empty. Both out values are
        /// always assigned.
        /// </summary>
        private static void GetDeferredSetUnSetTags(object item, out string addTags, out string removeTags)
        {
            AddinModule _AddinModule = AddinModule.CurrentInstance as AddinModule;
            // fixup tag actions
            StringBuilder sbSet = new StringBuilder();
            StringBuilder sbUnset = new StringBuilder();

            C5.TreeSet<Tag> deferredTagActions = DeferredTaggedMessages.GetDeferredTags(item);
            if (deferredTagActions != null && deferredTagActions.Count > 0)
            {
                List<Tag> tagsToBeRemoved = new List<Tag>();
                foreach (Tag t in deferredTagActions)
                {
                    TagSettings settings = _AddinModule.MasterConfiguration.UserConfiguration.AllTagsSettings[t.Name];
                    if (settings.TagActions.SetTagAction)
                    {
                        // Trailing separators and spaces are stripped before exactly one
                        // TagSeparatorAPI is appended. That way lists from several tags join with
                        // a single separator between them.
                        string trimmedSetTags = settings.TagActions.SetTagTags.TrimEnd(GetSeparatorsAndSpaceArray());
                        sbSet.Append(trimmedSetTags);
                        sbSet.Append(Tagger.TagSeparatorAPI);
                        tagsToBeRemoved.Add(t);
                    }
                    if (settings.TagActions.UnsetTagAction)
                    {
                        string trimmedUnsetTags = settings.TagActions.UnsetTagTags.TrimEnd(GetSeparatorsAndSpaceArray());
                        sbUnset.Append(trimmedUnsetTags);
                        sbUnset.Append(Tagger.TagSeparatorAPI);
                        tagsToBeRemoved.Add(t);
                    }
                }

            }
            // The final trim removes the separator left after the last list. For set lists 'a' and
            // 'b', this gives 'a' + TagSeparatorAPI + 'b'.
            addTags = sbSet.ToString().TrimEnd(GetSeparatorsAndSpaceArray());
            removeTags = sbUnset.ToString().TrimEnd(GetSeparatorsAndSpaceArray());
        }


        /// <summary>
        /// Runs the chosen kinds of action for each tag on the given item IDs. Create actions run
        /// directly on the first item; the rest go through TagActionsRunner, behind a progress
        /// dialog only when more than Tagger.MaxSelectedItems items are involved.
        /// </summary>
        public static void ExecuteActions(IEnumerable<Tag> tags, List<string> itemIds, Actions actions)
        {
            log.InfoFormat("ExecuteActions: {0}", actions);

            AddinModule _AddinModule = AddinModule.CurrentInstance as AddinModule;

            // One cache serves the whole run. The deferral check and each set, unset, read-state
            // and move step all ask it whether an item carries a tag.
            TagActionTagCache tasCache = new TagActionTagCache();

            // this call might return new items if some tags are configured to delay their actions on the incoming mail
            // delay = don't run if the tag is added because of the mail message itself
            IEnumerable<Tag> tagsWithActions = HandleDeferredInboxActions(tags, itemIds, actions, tasCache);

            // Create actions run before any tags are set or unset, read state changes or items
            // move. They get no progress reporting.
            if ((actions & Actions.CreateAppt) != 0 || (actions & Actions.CreateTask) != 0)
            {
                foreach (Tag t in tagsWithActions)
                {
                    TagSettings settings = _AddinModule.MasterConfiguration.UserConfiguration.AllTagsSettings[t.Name];
                    if ((actions & Actions.CreateTask) != 0 && settings.TagActions.CreateTask)
                    {
                        ExecuteCreateTask(t, settings, itemIds);
                    }
                    if ((actions & Actions.CreateAppt) != 0 && settings.TagActions.CreateAppointment)
                    {
                        ExecuteCreateAppointment(t, settings, itemIds);
                    }
                }
            }

            {

                // The runner bundles the arguments so its Run method fits the ProgressWorker
                // delegate the dialog expects. The headless path calls the same method.
                TagActionsRunner runner = new TagActionsRunner(tagsWithActions, itemIds, actions, tasCache);

                if (itemIds.Count > Tagger.MaxSelectedItems)
                {
                    MessageAndProgressForm.ShowProgressDialog("", Dorsaren.Properties.Resources.EM_Tagger_ExecuteTagActionsDialog_Caption, false,
                            new ProgressWorker(runner.Run), null);
                }
                else
                {
                    runner.Run(new HeadlessProgressCallback());
                }
                log.Info("ExecuteActions finished");
            }
        }

        /// <summary>
        /// Holds one run's inputs so the progress dialog can invoke the work through a single
        /// callback.
        /// </summary>
        private class TagActionsRunner
        {
            private readonly IEnumerable<Tag> tags;
            private readonly List<string> ids;
            private readonly Actions actions;
            private readonly TagActionTagCache originalTags;

            public TagActionsRunner(IEnumerable<Tag> tags, List<string> ids, Actions actions, TagActionTagCache originalTags)
            {
                this.tags = tags;
                this.ids = ids;
                this.actions = actions;
                this.originalTags = originalTags;
            }

            public void Run(IProgressCallback progress)
            {
                // Progress updates go through a UI-thread wrapper. Finished(true) is reached in
                // the finally block even when an action throws.
                UIThreadProgressWrapper wrapper = new UIThreadProgressWrapper(progress);

                try
                {
                    // We don't run this in a worker thread, looks like OL (when folder pane is open)
                    // causes deadlocks and similar issues in worker threads  w.r.t. to automation
                    TagActions.ExecuteActionsShowProgress(tags, ids, actions, wrapper, originalTags);
                }
                finally
                {
                    wrapper.Finished(true);
                }

            }
        }

        /// <summary>
        /// Returns the tags whose actions should run now, and queues the deferred ones per item.
        /// Without DeferActionsOnIncomingMail the input passes through unchanged. Otherwise a tag
        /// marked RunOnIncomingMail is kept. A tag not so marked is queued for each item that
        /// already carries it, and is left out of the returned set in either case.
        /// </summary>
        private static IEnumerable<Tag> HandleDeferredInboxActions(IEnumerable<Tag> tags, List<string> itemIds, Actions actions, TagActionTagCache originalTags)
        {
            AddinModule _AddinModule = AddinModule.CurrentInstance as AddinModule;

            // This method is used to defer tag actions on incoming mail.
            // The tags that are not set to run on incoming mail and that the item already carries
            // are removed from the tags whose actions are run and are instead enqueued
            // in the configuration's deferred inbox actions.
            if ((actions & Actions.DeferActionsOnIncomingMail) == 0)
            {
                return tags;
            }

            Outlook.NameSpace ns = null;
            C5.HashSet<Tag> validTags = new C5.HashSet<Tag>();
            try
            {
                ns = _AddinModule.OutlookApp.Session;
                foreach (string itemId in itemIds)
                {
                    object item = null;
                    try
                    {
                        item = ns.GetItemFromID(itemId);
                        List<Tag> deferredTags = new List<Tag>();
                        foreach (Tag t in tags)
                        {
                            TagSettings settings = _AddinModule.MasterConfiguration.UserConfiguration.AllTagsSettings[t.Name];
                            if (!settings.TagActions.RunOnIncomingMail)
                            {
                                // Only items that carry the tag according to the shared cache get
                                // it queued. Elsewhere the tag is simply not run.
                                if (originalTags.ItemHasTag(item, t))
                                {
                                    deferredTags.Add(t);
                                }
                            }
                            else
                            {
                                // A hash set collects each runnable tag once across all items. The
                                // returned set does not keep the input order.
                                validTags.Add(t);
                            }
                        }
                        if (deferredTags.Count > 0)
                        {
                            string cacheKey = DeferredTaggedMessages.GenerateCacheKey(item);

                            // An item with no cache key gets nothing queued, so its deferred tags
                            // are neither run nor stored.
                            if (!string.IsNullOrEmpty(cacheKey))
                            {
                                // An existing entry for the key is taken out, merged with the new
                                // tags and added back. The new tags come first in the merged line,
                                // followed by the ones stored earlier.
                                DeferredTaggedMessage deferredMessage = _AddinModule.Configuration.DeferredInboxActions.Remove(cacheKey);
                                if (deferredMessage == null)
                                {
                                    deferredMessage = new DeferredTaggedMessage(cacheKey,
                                        Domain.Tags.Join(deferredTags, Tagger.TagSeparators),
                                        DateTime.Now);
                                }
                                else
                                {
                                    string existingTagString = deferredMessage.Tags;
                                    List<Tag> existingTags = Domain.Tags.Split(existingTagString, Tagger.TagSeparators);
                                    deferredTags.AddRange(existingTags);
                                    deferredMessage.Tags = Domain.Tags.Join(deferredTags, Tagger.TagSeparators);

                                }
                                _AddinModule.Configuration.DeferredInboxActions.Add(deferredMessage);
                                // Flags the configuration as changed after the queue has been
                                // updated.
                                _AddinModule.Configuration.LocallyModified = true;
                            }

                        }

                    }
                    finally
                    {
                        Utils.ReleaseCOMIfNotNull(item);
                    }
                }
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(ns);
            }

            return validTags;
        }

        /// <summary>
        /// For each tag, runs the set, unset, mark-read and mark-unread actions in that order, each
        /// action covering all items before the next. The move step waits until every tag has been
        /// processed.
        /// </summary>
        private static void ExecuteActionsShowProgress(IEnumerable<Tag> tags, List<string> itemIds, 
                Actions actions, IProgressCallback progress, TagActionTagCache originalTags)
        {
            AddinModule _AddinModule = AddinModule.CurrentInstance as AddinModule;
            
            log.InfoFormat("ExecuteActionsShowProgress: {0}", actions);

            foreach (Tag t in tags)
            {
                TagSettings settings = _AddinModule.MasterConfiguration.UserConfiguration.AllTagsSettings[t.Name];
                if ((actions & Actions.Set) != 0 && settings.TagActions.SetTagAction)
                {
                    ExecuteSetTag(t, settings, itemIds, progress, originalTags);
                }
                if ((actions & Actions.Unset) != 0 && settings.TagActions.UnsetTagAction)
                {
                    ExecuteUnsetTag(t, settings, itemIds, progress, originalTags);
                }
                if ((actions & Actions.MarkRead) != 0 && settings.TagActions.MarkAsRead)
                {
                    ExecuteMarkAsRead(t, settings, itemIds, progress, originalTags);
                }
                if ((actions & Actions.MarkUnread) != 0 && settings.TagActions.MarkAsUnRead)
                {
                    ExecuteMarkAsUnRead(t, settings, itemIds, progress, originalTags);
                }
            }

            // The move runs last, once for the whole run, after every other action has used the
            // items in their current folder.
            if ((actions & Actions.MoveTo) != 0)
            {
                ExecuteMoveTo(tags, itemIds, progress, actions, originalTags);
            }
        }

        /// <summary>
        /// Moves the items using only the first tag that has MoveToAction. Any later tags with a
        /// move configured are ignored.
        /// </summary>
        public static void ExecuteMoveTo(IEnumerable<Tag> tags, List<string> itemIds, IProgressCallback progress, Actions actions, TagActionTagCache originalTags)
        {
            AddinModule _AddinModule = AddinModule.CurrentInstance as AddinModule;
            foreach (Tag t in tags)
            {
                TagSettings settings = _AddinModule.MasterConfiguration.UserConfiguration.AllTagsSettings[t.Name];
                if (settings.TagActions.MoveToAction)
                {
                    ExecuteMoveTo(settings, t, itemIds, progress, actions, originalTags);
                    break; // only run move for first tag in tags (should be #only so this is more a precaution)
                }
            }
        }


        /// <summary>
        /// Sets the UnRead property on each listed item that carries the tag, then saves it. The
        /// progress bar restarts with its own message and a maximum equal to the item count.
        /// </summary>
        private static void ExecuteMarkAsReadorUnread(Tag tag, TagSettings settings, List<string> itemIds, 
            bool MarkAsUnRead, IProgressCallback progress, TagActionTagCache originalTags)
        {
            Outlook.NameSpace outlookNameSpace = null;            

            progress.Message = MarkAsUnRead ? Dorsaren.Properties.Resources.EM_Tagger_ExecuteTagActions_MarkUnread : Dorsaren.Properties.Resources.EM_Tagger_ExecuteTagActions_MarkRead;
            progress.Reset();
            progress.Maximum = itemIds.Count;

            try
            {
                AddinModule _AddinModule = AddinModule.CurrentInstance as AddinModule;
                outlookNameSpace = _AddinModule.OutlookApp.Session;
                foreach (string id in itemIds)
                {
                    if (!string.IsNullOrEmpty(id))
                    {
                        if (progress.IsCancelled)
                            break;

                        object item = null;
                        try
                        {
                            item = outlookNameSpace.GetItemFromID(id);
                            // The continue jumps past progress.Increment, so items without the tag
                            // do not advance the bar, though the finally block still releases
                            // them.
                            if (!originalTags.ItemHasTag(item, tag))
                                continue;

                            if (item != null)
                            {
                                log.Info("Setting item to Mark as Read/Unread");
                                // A failure to set UnRead is only logged, and the item is still
                                // saved.
                                try
                                {
                                    Utils.OLLateBoundPropertySetHelper(item, "UnRead", MarkAsUnRead);
                                }
                                catch
                                {
                                    log.Error("Invalid property UnRead on item");
                                }
                                Utils.SaveItem(item, true);
                            }
                        }
                        catch
                        {
                            // Any other failure, such as a lookup or save error, stops the loop.
                            // The remaining items are left unchanged and no error is raised.
                            break;
                        }
                        finally
                        {
                            Utils.ReleaseCOMIfNotNull(item);
                        }
                        progress.Increment();
                    }
                }
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(outlookNameSpace);
            }
        }



        private static void ExecuteMarkAsRead(Tag tag, TagSettings settings, List<string> itemIds, IProgressCallback progress, TagActionTagCache originalTags)
        {
            ExecuteMarkAsReadorUnread(tag, settings, itemIds, false, progress, originalTags);
        }

        private static void ExecuteMarkAsUnRead(Tag tag, TagSettings settings, List<string> itemIds, IProgressCallback progress, TagActionTagCache originalTags)
        {
            ExecuteMarkAsReadorUnread(tag, settings, itemIds, true, progress, originalTags);
        }

        /// <summary>
        /// Builds a task from the first listed item, attaching it by value and copying its subject,
        /// body and categories, then opens the task window. Nothing is created when there are no
        /// IDs, when that item is itself a task, or when it no longer carries the tag.
        /// </summary>
        private static void ExecuteCreateTask(Tag tag, TagSettings settings, List<string> itemIds)
        {
            Outlook.TaskItem newTask = null;
            Outlook.NameSpace outlookNameSpace = null;
            object item = null;
            try
            {
                log.Info("ExecuteCreateTask");

                AddinModule _AddinModule = AddinModule.CurrentInstance as AddinModule;
                outlookNameSpace = _AddinModule.OutlookApp.Session;

                // The namespace is obtained before this check, so the finally block still releases
                // it on this early return.
                if (itemIds.Count < 1)
                {
                    return;
                }

                item = outlookNameSpace.GetItemFromID(itemIds[0]);
                if (item is Outlook.TaskItem)
                {
                    log.Info("Won't create new Task on existing Tasks");
                    return;
                }

                
                // double check the item already has the tag (the item might have gotten a different new tag but not this tag)
                List<Tag> tags = Dorsaren.Domain.Tags.Split(Dorsaren.Domain.Tags.GetTagsFromItem(item), Tagger.TagSeparators);
                // This check reads the tags currently stored on the item rather than the run's
                // cache, and relies on Tag equality for Contains.
                if (!tags.Contains(tag))
                {
                    return;
                }

                newTask = _AddinModule.OutlookApp.CreateItem(Outlook.OlItemType.olTaskItem) as Outlook.TaskItem;
                newTask.Attachments.Add(item, Outlook.OlAttachmentType.olByValue,Type.Missing,Type.Missing);
                string origSubject = (string)Utils.OLLateBoundPropertyGetHelper(item, "Subject");
                newTask.Subject = origSubject;
                newTask.Body = OutlookSecurity.GetSafeBody(item);
                newTask.Categories = (string)Utils.OLLateBoundPropertyGetHelper(item, "Categories");
                // Passing false shows the window without making it modal, so the method returns
                // while the task is still open.
                newTask.Display(false);
                
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(item);
                Utils.ReleaseCOMIfNotNull(newTask);
                Utils.ReleaseCOMIfNotNull(outlookNameSpace);
            }
        }

        /// <summary>
        /// Works like ExecuteCreateTask, but builds an appointment instead. It skips an empty entry
        /// ID, and does not skip items of any particular type.
        /// </summary>
        private static void ExecuteCreateAppointment(Tag tag, TagSettings settings, List<string> itemIds)
        {
            Outlook.AppointmentItem newAppointment = null;
            Outlook.NameSpace outlookNameSpace = null;
            object item = null;
            try
            {
                log.Info("ExecuteCreateAppointment");

                AddinModule _AddinModule = AddinModule.CurrentInstance as AddinModule;
                outlookNameSpace = _AddinModule.OutlookApp.Session;

                if (itemIds.Count < 1)
                {
                    return;
                }

                // ExecuteActions(object, ...) passes whatever EntryId the item reports, so an
                // empty string can arrive here.
                if (itemIds[0] == "")
                {
                    log.Info("Couldn't get item EntryId - draft message, unsaved?");
                    return;
                }
                
                item = outlookNameSpace.GetItemFromID(itemIds[0]);
                
                // double check the item already has the tag (the item might have gotten a different new tag but not this tag)
                List<Tag> tags = Dorsaren.Domain.Tags.Split(Dorsaren.Domain.Tags.GetTagsFromItem(item), Tagger.TagSeparators);
                if (!tags.Contains(tag))
                {
                    return;
                }

                newAppointment = _AddinModule.OutlookApp.CreateItem(Outlook.OlItemType.olAppointmentItem) as Outlook.AppointmentItem;
                newAppointment.Attachments.Add(item, Outlook.OlAttachmentType.olByValue,Type.Missing,Type.Missing);
                string origSubject = (string)Utils.OLLateBoundPropertyGetHelper(item, "Subject");
                newAppointment.Subject = origSubject;
                newAppointment.Body = OutlookSecurity.GetSafeBody(item); 
                newAppointment.Categories = (string)Utils.OLLateBoundPropertyGetHelper(item, "Categories");
                newAppointment.Display(false);
                log.Info("Displayed");
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(newAppointment);
                Utils.ReleaseCOMIfNotNull(item);
                Utils.ReleaseCOMIfNotNull(outlookNameSpace);
            }
        }


        /// <summary>
        /// Resolves the configured target folder from its entry and store IDs and hands the move to
        /// Utils.MoveItems. The full actions value and the cache are passed through, so MoveItems
        /// sees the modifier bits too.
        /// </summary>
        private static void ExecuteMoveTo(TagSettings settings, Tag tag, List<string> itemIds, IProgressCallback progress, Actions actions, TagActionTagCache originalTags)
        {
            log.Info("ExecuteMoveTo");
            Outlook.NameSpace ns = null;
            Outlook.MAPIFolder moveToFolder = null;

            progress.Message = Dorsaren.Properties.Resources.EM_Tagger_ExecuteTagActions_Move;
            progress.Reset();
            progress.Maximum = itemIds.Count;
            try
            {
                AddinModule _AddinModule = AddinModule.CurrentInstance as AddinModule;
                ns = _AddinModule.OutlookApp.Session;
                moveToFolder = ns.Session.GetFolderFromID(
                    settings.TagActions.MoveToEntryFolderID, settings.TagActions.MoveToStoreFolderID);

                Utils.MoveItems(moveToFolder, itemIds, progress, actions, tag, originalTags);
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(moveToFolder);
                Utils.ReleaseCOMIfNotNull(ns);
            }
        }

        /// <summary>
        /// Adds or removes the tags in tagChanges on each listed item that carries the tag, saving
        /// each changed item. SetTag selects between adding and removing, and also picks the
        /// progress message.
        /// </summary>
        private static void ExecuteSetAndUnSetTag(Tag tag, TagSettings settings, List<string> itemIds, string tagChanges, bool SetTag, IProgressCallback progress, TagActionTagCache originalTags)
        {
            Outlook.NameSpace ns = null;

            progress.Message = SetTag ? string.Format(Dorsaren.Properties.Resources.EM_Tagger_ExecuteTagActions_SettingTags, tagChanges) : string.Format(Dorsaren.Properties.Resources.EM_Tagger_ExecuteTagActions_UnsettingTags,tagChanges);
            progress.Reset();
            progress.Maximum = itemIds.Count;

            try
            {
                AddinModule _AddinModule = AddinModule.CurrentInstance as AddinModule;
                ns = _AddinModule.OutlookApp.Session;
                string separator = Tagger.TagSeparators;
                List<Tag> tagsToAdd = new List<Tag>();
                // This split does not drop empty pieces, and each piece is trimmed before becoming
                // a Tag.
                string[] objectsInString = tagChanges.Split(separator.ToCharArray());
                foreach (string s in objectsInString)
                {
                    Tag addTag = new Tag(s.Trim());
                    tagsToAdd.Add(addTag);
                }

                foreach (string id in itemIds)
                {
                    if (!string.IsNullOrEmpty(id))
                    {
                        if (progress.IsCancelled)
                            break;

                        object item = null;
                        try
                        {
                            item = ns.GetItemFromID(id);
                        }
                        catch
                        {
                            // An item that cannot be fetched is skipped without advancing the
                            // progress bar.
                            continue;
                        }

                        // Items the shared cache reports as lacking the tag are skipped here
                        // without being released or counted.
                        if (!originalTags.ItemHasTag(item, tag))
                            continue;

                        if (tagsToAdd.Count > 0)
                        {
                            if (SetTag)
                            {
                                log.Info("Setting tags: " + tagChanges);
                                Tags.AddTagsToItem(item, tagsToAdd);
                            }
                            else
                            {
                                log.Info("Unsetting tags: " + tagChanges);
                                Tags.RemoveTagsFromItem(item, tagsToAdd);
                            }
                            Utils.SaveItem(item, true);
                        }
                        Utils.ReleaseCOMIfNotNull(item);
                        progress.Increment();
                    }
                }
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(ns);
            }
        
        }

        /// <summary>
        /// Thin wrapper that feeds the tag's SetTagTags into the shared add path.
        /// </summary>
        private static void ExecuteSetTag(Tag tag, TagSettings settings, List<string> itemIds, IProgressCallback progress, TagActionTagCache originalTags)
        { 
            log.Info("ExecuteSetTag");
            ExecuteSetAndUnSetTag(tag, settings, itemIds, settings.TagActions.SetTagTags, true, progress, originalTags);

        }

        /// <summary>
        /// Thin wrapper that feeds the tag's UnsetTagTags into the shared remove path.
        /// </summary>
        private static void ExecuteUnsetTag(Tag tag, TagSettings settings, List<string> itemIds, IProgressCallback progress, TagActionTagCache originalTags)
        {
            log.Info("ExecuteUnsetTag");
            ExecuteSetAndUnSetTag(tag, settings, itemIds, settings.TagActions.UnsetTagTags, false, progress, originalTags);

        }

        #endregion

        #region Not Serialized
        /// <summary>
        /// True when any of the seven action flags on this instance is set. RunOnIncomingMail alone
        /// does not count.
        /// </summary>
        public bool HasActionSet()
        {
            bool result = false;
            if (this.MarkAsRead ||
                this.MarkAsUnRead ||
                this.MoveToAction ||
                this.SetTagAction ||
                this.UnsetTagAction ||
                this.CreateTask ||
                this.CreateAppointment)
            {
                result = true;
            }
            return result;
        }
        #endregion

        #region ctor
        /// <summary>
        /// Field initializers leave every flag false and the folder fields empty. The set and unset
        /// tag lists remain null.
        /// </summary>
        public TagActions()
        {
        }
        #endregion
    }
}
