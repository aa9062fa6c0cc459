using System;
using System.Collections.Generic;
using Outlook = Microsoft.Office.Interop.Outlook;
using AddinExpress.MSO;
using DevExpress.XtraTreeList.Nodes;

using Dorsaren.Domain;
using Dorsaren.Forms;
using System.Configuration;
using Dorsaren.Domain.Tagging;
using Dorsaren.Inf;
using C5;

using log4net;
using System.Diagnostics;
using System.Windows.Forms;

namespace Dorsaren
{
    public class WatchedSentFolderEvents : ADXOutlookItemsEvents
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        // Sprint-31 #1644: Often need to wait before processing the items, because the outlook item may not be "ready" for changes.
        private Timer processItemTimer = null;
        private Queue<string> items = new Queue<string>();

        public WatchedSentFolderEvents(ADXAddinModule module) : base(module) 
        {
            processItemTimer = new Timer();
            processItemTimer.Tick += new EventHandler(OnTimedProcessItemAdd);
        }

        public override void ProcessItemAdd(object item)
        {
            log.Info("ProcessItemAdd entered");

            // Which intercepted addin are we using?
            AddinModule addinModule = AddinModule.CurrentInstance as AddinModule;

            // Add the item to the pending queue and setup the timer
            items.Enqueue(Utils.OLLateBoundPropertyGetHelper(item, "EntryID") as string);
            // Each new item restarts the countdown, so a burst of sent items is handled in one
            // batch only after the folder has been quiet for the whole delay.
            processItemTimer.Stop();
            Domain.User.InboxDelaySeconds inboxProcessingDelay = addinModule.MasterConfiguration.UserConfiguration.InboxProcessingDelay;
            // An InboxProcessingDelay of 0 maps to a 1 ms interval because a Windows Forms Timer
            // rejects 0; otherwise the setting is seconds, so 30 becomes 30000 ms.
            processItemTimer.Interval = (inboxProcessingDelay == 0) ? 1 : (int)inboxProcessingDelay * 1000;
            processItemTimer.Start();

            log.Info("ProcessItemAdd finished");
        }

        private void OnTimedProcessItemAdd(object sender, EventArgs e)
        {
            log.InfoFormat("OnTimedProcessItemAdd entered: {0}", items.Count);

            // Which intercepted addin are we using?
            AddinModule addinModule = AddinModule.CurrentInstance as AddinModule;

            Timer senderTimer = sender as Timer;
            // Stopped before the batch runs so the tick cannot repeat while a modal progress
            // dialog pumps messages; items queued meanwhile restart the timer through
            // ProcessItemAdd.
            senderTimer.Stop();

            // Sprint-11 #857: Handle incoming item add notificiation.  Tag it if we need to.
            Outlook.NameSpace outlookNamespace = addinModule.OutlookApp.Session;

            try
            {
                // Items are looked up again by EntryID rather than kept as COM objects, so no
                // Outlook reference is held while waiting for the delay.
                while (items.Count > 0)
                {
                    string entryId = items.Dequeue();

                    // Performance monitoring
                    Stopwatch outlookStopwatch = new Stopwatch();
                    outlookStopwatch.Start();
                    object item = outlookNamespace.GetItemFromID(entryId);

                    try
                    {
                        if (item != null)
                        {                     
                            ProcessQueuedItem(item);
                        }
                    }
                    finally
                    {
                        // Ensure that we always release the item from COM
                        Utils.ReleaseCOMIfNotNull(item);
                    }   
                }
            }
            finally
            {
                // Ensure that the NameSpace is released and eventually reclaimed.
                Utils.ReleaseCOMIfNotNull(outlookNamespace);
            }

            log.InfoFormat("OnTimedProcessItemAdd finished");
        }        

        /// <summary>
        /// Handles one item of the folder once the delay has passed.
        /// </summary>
        protected virtual void ProcessQueuedItem(object item)
        {
            // Do the private tags
            ProcessPrivateTags(item);

            // Have to do the tagged conversations execute here, as the message itself must be flagged as public
            // SPrint-19:P-617
            // This should change in DevX 8.3, as timing issues should not be so much an issue.
            ProcessDeferredConversationTagging(item);

            // Do deferred move-to actions
            ProcessDeferredMoveToActions(item);
        }

        private void ProcessDeferredConversationTagging(object item)
        {
            AddinModule addinModule = AddinModule.CurrentInstance as AddinModule;

            DeferredTaggedMessages deferredConversationsToTag = addinModule.Configuration.DeferredConversationTagging;

            string cacheKey = DeferredTaggedMessages.GenerateCacheKey(item);

            // Remove takes the pending entry out of the deferred set, so each sent message
            // triggers conversation tagging at most once.
            DeferredTaggedMessage taggedMessage = deferredConversationsToTag.Remove(cacheKey);
            if (taggedMessage != null)
            {
                // Lets tag them now
                TagConversation(item, taggedMessage.Tags, taggedMessage.EntryId);
            }

            return;
        }

        private void ProcessDeferredMoveToActions(object item)
        {
            AddinModule addinModule = AddinModule.CurrentInstance as AddinModule;
            // When the user has turned moves off, the pending move entry stays in
            // TaggedSentMessages because it is never removed.
            if(addinModule.MasterConfiguration.UserConfiguration.SuppressMoveToActionsOnSentMail)
            {
                return;
            }

            DeferredTaggedMessages deferredTagging = addinModule.Configuration.TaggedSentMessages;
            string cacheKey = DeferredTaggedMessages.GenerateCacheKey(item);

            DeferredTaggedMessage taggedMessage = deferredTagging.Remove(cacheKey);
            if (taggedMessage != null)
            {
                // Configuration changed...
                addinModule.Configuration.LocallyModified = true;

                // SPrint-22 P-664: In D&F, sometimes the grid doesnt automatically refresh, so we need to delete the items manually.
                // As this is the grid reponsible for this sent item, then we can assume that it is being responsible for tagging it
                string entryId = (string)Utils.OLLateBoundPropertyGetHelper(item, "EntryID");
                TagActionTagCache cache = new TagActionTagCache();
                // DoNotCloseItemBeforeMove is passed because this item is still open and in use
                // here, and it is released by the caller's finally block.
                TagActions.ExecuteMoveTo(Tags.Split(taggedMessage.Tags, Tagger.TagSeparators), new List<string>(new string[] { entryId }), new HeadlessProgressCallback(), TagActions.Actions.MoveTo | TagActions.Actions.DoNotCloseItemBeforeMove, cache);
            }
        }

        private void ProcessPrivateTags(object item)
        {
            AddinModule addinModule = AddinModule.CurrentInstance as AddinModule;

            DeferredTaggedMessages deferredConversationsToTag = addinModule.Configuration.PrivateTaggedMessages;
            string cacheKey = DeferredTaggedMessages.GenerateCacheKey(item);

            DeferredTaggedMessage taggedMessage = deferredConversationsToTag.Remove(cacheKey);
            if (taggedMessage != null)
            {
                // We have to append
                string tags = Tags.GetTagsFromItem(item);

                // Concatenate the previous tags with the new ones
                if (!string.IsNullOrEmpty(tags))
                {
                    // Existing tags come first and the pending ones are appended after the API
                    // separator, e.g. "A" plus "B" gives "A", separator, "B"; with no existing
                    // tags the pending string is used alone.
                    tags = tags + Tagger.TagSeparatorAPI + taggedMessage.Tags;
                }
                else
                {
                    tags = taggedMessage.Tags;
                }

                Tags.SetTagsToItem(item, tags);
                // Saved at once so the tags persist before the conversation tagging that follows.
                Utils.SaveItem(item, true);
            }
        }

        /// <summary>
        /// Always returns true; the result carries no success or failure information.
        /// </summary>
        private bool TagConversation(object item, string tags, string sentMessageCacheKey)
        {
            // Should we tag the conversation?
            AddinModule addinModule = AddinModule.CurrentInstance as AddinModule;
            string conversationId = OutlookConversationIdHelper.GetConversationID(item);
            string conversationTopic = (string)Utils.OLLateBoundPropertyGetHelper(item, "ConversationTopic");
            string messageEntryId = (string)Utils.OLLateBoundPropertyGetHelper(item, "EntryID");

            // Only if we have something to tag...
            if (!string.IsNullOrEmpty(tags) && !string.IsNullOrEmpty(conversationId))
            {
                bool areNoTagsConversationEligible = false;
                // Only tags eligible for conversations are kept; if none are left the conversation
                // is neither tagged nor registered.
                List<Tag> conversationTags = Tags.FilterConversationTags(Tags.Split(tags, Tagger.TagSeparators), ref areNoTagsConversationEligible);

                // We need at least one eligible tag...
                if(conversationTags.Count > 0)
                {
                    string conversationTagString = Tags.Join(conversationTags, Tagger.TagSeparators);

                    // Execute the tagging operation for the conversation
                    Dorsaren.Domain.ConversationTagging.TagConversationRunner tagConversationRunner = new Dorsaren.Domain.ConversationTagging.TagConversationRunner(conversationId, conversationTagString);
                    // Runs the runner behind a cancellable progress dialog; once it returns,
                    // TaggedItems holds the items the runner tagged.
                    MessageAndProgressForm.ShowProgressDialog(string.Format(Dorsaren.Properties.Resources.TagConversation_ProgressMessage, conversationTopic),
                                                              Dorsaren.Properties.Resources.TagConversation_ProgressCaption,
                                                              true, // cancellable
                                                              new ProgressWorker(tagConversationRunner.Run),
                                                              null);

                    // Register it as modified
                    addinModule.Configuration.WatchedConversations.AddOrUpdate(new Dorsaren.Domain.ConversationTagging.WatchedConversation(conversationId, conversationTagString));

                    // Make sure that the "filed in" deferred actions are executed
                    // We use a new list, as the runner can change it...
                    TreeSet<Tag> deferredTags = DeferredTaggedMessages.GetDeferredTags(item);
                    if (deferredTags != null && deferredTags.Count > 0)
                    {
                        // Copied into a new list so removing the sent item below does not alter
                        // the runner's own collection.
                        List<string> itemsToTag = new List<string>(tagConversationRunner.TaggedItems);

                        // Except the sent item itself from attachment - we dont want to tag the original, only when new messages arrive.
                        if(!string.IsNullOrEmpty(messageEntryId))
                        {
                            // The sent message itself is left out, so deferred actions run only on
                            // the other messages in the conversation.
                            itemsToTag.Remove(messageEntryId);
                        }
                        
                        // Create actions are excluded so that running the deferred actions here
                        // does not create new items.
                        TagActions.ExecuteActions(deferredTags, itemsToTag, TagActions.Actions.ExcludeCreateActions);
                    }
                }
            }
            else if (string.IsNullOrEmpty(tags))
            {
                // Empty tag, no tag in the conversation -> deregister
                addinModule.Configuration.WatchedConversations.Remove(conversationId, false);
            }

            // We didnt need to modify the conversation
            return true;
        }

        #region UNUSED
        public override void ProcessItemChange(object item) { }
        public override void ProcessItemRemove() { }
        #endregion
    }

}
