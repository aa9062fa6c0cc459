using System.Collections.Generic;
using C5;
using Dorsaren.Domain.Tagging;
using Dorsaren.Forms;
using Dorsaren.Domain;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Dorsaren.Model.Tagger
{
    /// <summary>
    /// Represents single item being worked with in Outlook item inspector window.
    /// </summary>
    public class InspectorItemProvider : IItemProvider
    {
        /// <summary>
        /// These three values are all that GetItems needs to rebuild the item, so the provider
        /// holds no COM object between calls.
        /// </summary>
        private readonly string entryId;
        private readonly string groupMessageId;
        private readonly string groupEmail;

        /// <summary>
        /// Decides how InitialTagActions and CancelDeferredInboxMoveActions behave; it also gives
        /// ShouldTagConversations its first value.
        /// </summary>
        private bool readOnlyInspector;

        private bool shouldTagConversations;

        private bool replaceTagsOnItemsByDefault;

        /// <summary>
        /// Set only by InitialTagActions when the inspector is read-only.
        /// </summary>
        private string deferredInboxActionCacheId;

        public string Tags { get; set; }
        public Dictionary<string, int> NotOnAllItemsTags { get; set; }

        public InspectorItemProvider(string entryId, string groupMessageId, string groupEmail, bool readOnlyInspector, string tags)
        {
            this.entryId = entryId;
            this.groupMessageId = groupMessageId;
            this.groupEmail = groupEmail;

            this.readOnlyInspector = readOnlyInspector;
            this.shouldTagConversations = readOnlyInspector;
            Tags = tags;
            NotOnAllItemsTags = new Dictionary<string, int>();
        }

        /// <summary>
        /// Creates an instance form an outlook item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="readOnlyInspector">if set to <c>true</c> [read only inspector].</param>
        /// <returns></returns>
        public static InspectorItemProvider CreateFromItem(object item, bool readOnlyInspector)
        {
            string entryId = (string)Utils.OLLateBoundPropertyGetHelper(item, "EntryID");
            string groupMessageId = (string)MAPIProperty.OLGetDorsarenProperty(item, 
                MAPIProperty.DorsarenMapiPropertiesId.GroupMessageId, 
                MAPIProperty.DorsarenMapiPropertiesType.PT_STRING8);
            
            // The group email is read only for items that carry a group message id; otherwise it
            // stays empty, not null.
            string groupEmail = string.Empty;
            if (!string.IsNullOrEmpty(groupMessageId))
            {
                groupEmail = (string)MAPIProperty.OLGetDorsarenProperty(item,
                    MAPIProperty.DorsarenMapiPropertiesId.GroupEmail,
                    MAPIProperty.DorsarenMapiPropertiesType.PT_STRING8);
            }
            string tags = Domain.Tags.GetTagsFromItem(item);
            return new InspectorItemProvider(entryId, groupMessageId, groupEmail, readOnlyInspector, tags);
        }

        public bool BigSelection
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether progress bar should be shown.
        /// </summary>
        public bool ShowTaggingProgressBar
        {
            get { return false;  }
        }

        /// <summary>
        /// Gets the number of selected items.
        /// </summary>
        /// <returns></returns>
        public int Count
        {
            get
            {
                return 1;
            }
        }

        public bool ShouldTagConversations
        {
            get
            {
                // Starts as the read-only flag; setting it leaves that flag as it is.
                return shouldTagConversations;
            }
            set
            {
                shouldTagConversations = value;
            }
        }

        public bool ReplaceTagsOnItemsByDefault
        {
            get
            {
                return replaceTagsOnItemsByDefault;
            }
            set
            {
                replaceTagsOnItemsByDefault = value;
            }
        }

        /// <summary>
        /// Indicates whether tags that are present on all items by default should be displayed in the tag window
        /// </summary>
        /// <value></value>
        /// <returns><value>true</value> for search.</returns>
        public bool ShowTagsOnAllItemsInTagger
        {
            get { return true; }
        }

        /// <summary>
        /// Gets or sets the list of tags that should be applied to the item after opening.
        /// </summary>
        /// <value>The deferred tags.</value>
        public TreeSet<Domain.Tag> DeferPendingTagActions
        {
            get
            {
                // GetTopOne loads the item again on every read, so each read costs a store lookup.
                object item = GetTopOne();
                TreeSet<Domain.Tag> tags;
                if (item != null)
                {
                    try
                    {
                        tags = DeferredTaggedMessages.GetDeferredTags(item);
                    }
                    finally
                    {
                        Utils.ReleaseCOMIfNotNull(item);
                    }
                }
                else
                {
                    return null;
                }
                return tags;
            }
            set
            {
                var addin = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
                object item = GetTopOne();
                try
                {
                    if (item != null)
                    {
                        // An empty key means the item cannot be cached, and the setter then does
                        // nothing.
                        string key = DeferredTaggedMessages.GenerateCacheKey(item);
                        if (!string.IsNullOrEmpty(key))
                        {

                            // Any existing entry is removed first, so the new tags replace the old
                            // ones instead of adding a duplicate. An empty set just clears the
                            // entry.
                            DeferredTaggedMessage removed = addin.Configuration.TaggedSentMessages.Remove(key);
                            // A null value throws here, after the old entry has already been
                            // removed.
                            if (value.Count > 0)
                            {
                                string tagsString = Domain.Tags.Join(value, Forms.Tagger.TagSeparators);
                                // The entry is stamped with local time.
                                var message = new DeferredTaggedMessage(key, tagsString, System.DateTime.Now);
                                addin.Configuration.TaggedSentMessages.Add(message);
                            }
                            // No removal or addition, then don't mark as modified
                            if (removed != null || value.Count > 0)
                                addin.Configuration.LocallyModified = true;
                        }
                    }
                }
                finally
                {
                    Utils.ReleaseCOMIfNotNull(item);
                }
            }
        }

        /// <summary>
        /// Tags one gets after finding an item in Sent Items folder, using its ID.
        /// </summary>
        /// <returns>The initial tag actions.</returns>
        public TreeSet<Domain.Tag> InitialTagActions
        {
            get
            {
                object item = GetTopOne();
                if (item != null)
                {
                    try
                    {
                        // Editable inspectors read deferred tags for sent messages; read-only ones
                        // read deferred inbox actions and remember the cache id for a later
                        // cancel.
                        if (!readOnlyInspector)
                        {
                            return DeferredTaggedMessages.GetDeferredTags(item);
                        }
                        return DeferredTaggedMessages.GetDeferredInboxAction(item, out deferredInboxActionCacheId);
                    }
                    finally
                    {
                        Utils.ReleaseCOMIfNotNull(item);
                    }
                }
                return null;
            }
        }

        public void CancelDeferredInboxMoveActions()
        {
            // Must remove by cache id because the item's store id change from GroupWise to regular Outlook later on
            if (readOnlyInspector && !string.IsNullOrEmpty(deferredInboxActionCacheId))
            {
                DeferredTaggedMessages.RemoveDeferredInboxAction(deferredInboxActionCacheId);
            } 
            
            object item = GetTopOne();
            if (item != null)
            {
                try
                {
                    if (readOnlyInspector)
                    {
                        DeferredTaggedMessages.RemoveDeferredInboxAction(item);
                    }
                }
                finally
                {
                    Utils.ReleaseCOMIfNotNull(item);
                }
            }
        }

        private string EntryId
        {
            get { return entryId; }
        }

        public List<TagItemInfo> GetItems(IProgressCallback progress)
        {
            // A new list with a single entry is built on every call, so changes to the returned
            // list do not persist.
            return new List<TagItemInfo>() { new InspectorTagItemInfo(entryId, groupMessageId, groupEmail) };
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
                session = addin.OutlookApp.Session;
                List<TagItemInfo> infos = GetItems(null);
                // This never returns null by checking the list, because GetItems always returns
                // exactly one entry; the caller releases the loaded item.
                return infos[0].LoadItem(session);
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(session);
            }
        }

        public void BeforeTagItem(object item, TagItemInfo info)
        {
            var addin = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            int version = addin.OutlookVersion;
            // Applies only to Outlook versions below 12 and unsaved items, which have no entry id;
            // GetSafeBody is called on the item before it is tagged.
            if (version < 12 && string.IsNullOrEmpty(entryId))
            {
                OutlookSecurity.GetSafeBody(item);
            }
        }

        public void AfterTagItem(TagItemInfo info, List<Domain.Tag> addedTags, List<Domain.Tag> removedTags, List<Domain.Tag> allTags, bool applyAllTags, bool keepExistingConversationExemptTags)
        {
            // Overwrites the item's tags with the full set, so addedTags, removedTags and
            // applyAllTags are not used here.
            info.Tags = Domain.Tags.Join(allTags, Forms.Tagger.TagSeparators);
        }

        public bool HasSelectionChanged(IItemProvider provider)
        {
            var inspectorItemProvider = provider as InspectorItemProvider;
            if (inspectorItemProvider != null)
            {
                string eid = inspectorItemProvider.EntryId;
                // Another inspector provider with no entry id is always treated as a change.
                if (string.IsNullOrEmpty(eid))
                    return true; // Search or manual select
                // The same entry id counts as no change; a provider of any other type always
                // counts as changed.
                if (eid.Equals(entryId))
                    return false; // explorer selection is item from inspector
            }
            return true;
        }

        public void ReadTags()
        {
            // Useless here.
        }

        public bool ItemWasTaggedByUser(TagItemInfo info)
        {
            return true;
        }
    }
}
