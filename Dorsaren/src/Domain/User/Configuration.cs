/*
 * Holds one user's add-in settings: prompt toggles, keyboard shortcuts, tag collections, watched
 * folders, deferred message queues and sync state. It is persisted as XML through its public
 * members, while runtime-only state such as the entity tag, local change counter, conflict flags
 * and event subscribers is excluded with XmlIgnore or NonSerialized. Several getters for
 * edition-dependent features ask the current add-in module whether MailManager.ProEdition is set
 * and otherwise report a fixed default, though the stored field keeps whatever was assigned. The
 * deferred message queues and AllTagsSettings are created on first read, so their getters do not
 * return null. LocallyModified combines a local counter with the tag collections' and settings'
 * own flags, and CloneUsingSerializer produces a deep copy through binary serialization and
 * rewires listeners on the copy.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Xml.Serialization;
using Dorsaren.Domain.ConversationTagging;
using Dorsaren.Domain.OutlookFolderWatcher;
using Dorsaren.Domain.Tagging;
using Dorsaren.Domain.TagAutoAssignment;
using Dorsaren.Forms.Search;
using Dorsaren.Inf;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using AddinExpress.MSO;

namespace Dorsaren.Domain.User {
    /// <summary>
    /// Needed for the BinaryFormatter round trip in CloneUsingSerializer; the event backing field
    /// is excluded from it below.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "http://www.vendor.example/addin")]
    public class Configuration : INotifyPropertyChanged {
        /// <summary>
        /// Left null until AllTagsSettings is first read; LocallyModified and CloneUsingSerializer
        /// both go through that getter, so they create it if it is missing.
        /// </summary>
        private TagsSettings _allTagsSettings;
        private bool ignoreOPTs;
        private bool configurationRoaming;
        private bool tagsPrivateByDefault;
        private bool textTaglineRemoved;
        private bool allTravelingTagsRemoved;
        private bool customTagline;
        private DeferredTaggedMessages privateTaggedMessages;
        private DeferredTaggedMessages sentTaggedMessages;
        private DeferredTaggedMessages deferredInboxActions;
        private DeferredTaggedMessages deferredConversationTagging;
        private SavedSearchLocations searchLocations;

        /// <summary>
        /// Created up front so a new configuration has these objects; XmlSerializer calls the
        /// constructor before applying elements, so an element absent from the XML leaves this
        /// initial instance in place.
        /// </summary>
        private WatchedFoldersConfig watchedFolderConfig = new WatchedFoldersConfig();
        private WatchedFoldersConfig watchedSentFolderConfig = new WatchedFoldersConfig();
        private TagTreeExpandedTags expandedTags = new TagTreeExpandedTags();
        private TagAutoAssignments tagAutoAssignments = new TagAutoAssignments();

        private string taggerKeyboardShortcut = "Ctrl+T";
        /// <summary>
        /// Public fields marked XmlElement are written and read exactly like the properties, under
        /// the field's own name.
        /// </summary>
        [XmlElement]
        public string FilterKeyboardShortcut = "Ctrl+I";
        [XmlElement]
        public string QuickSearchKeyboardShortcut = "Ctrl+Q";
        [XmlElement]
        public string ConversationKeyboardShortcut = "Ctrl+Shift+C";
        [XmlElement]
        public string SearchLayout = string.Empty;

        /// <summary>
        /// Default of 1000; the setter applies no lower or upper bound.
        /// </summary>
        private int maxLocalSearchResults = 1000;
        private bool showNoTagsPromptOnItemSend = true;
        private bool showAddSubscriptionPrompt = true;
        private bool showRenameTagPrompt = true;
        private bool showDeleteTagPrompt = true;
        private bool showCreateTagPrompt = true;
        private bool showCopyURLPrompt = true;
        private bool showCreateNewTagPrompt = true;
        private bool showTagPropertiesEditorForNewTag = true;
        private bool showDeleteTagOnContentPrompt = true;
        private bool showModifyGroupTagsPrompt = true;
        private bool enableStatsChart = true;
        private bool showDiscardUnrecognizedTextPrompt = true;
        private bool showSuggestedNoTagsOnSend = true;
        private bool showTagBarColors = true;
        private bool showTagConversationPrompt = true;
        private bool suppressMoveToActionsOnSentMail = true;
        private bool showTagBarConfigurationTip = true;
        private bool askToSkipExchangeSmtpAddresses = true;
        private string customTaglinePlainText = "http://www.vendor.example";
        private string customTaglineHTML = "<a href='http://www.vendor.example'>Dorsaren</a>";
        private bool showCheckAttachmentsPrompt = true;
        private string attachmentKeywords = "attachment ,attached,attaching";
        private WatchedConversations watchedConversations = new WatchedConversations();
        private OutlookFolderInfo mutedMessagesFolder = new OutlookFolderInfo();
        private bool showOl2010TagBarWarning = true;

        [XmlElement]
        public string TaggerKeyboardShortcut {
            get { return taggerKeyboardShortcut; }
            set { taggerKeyboardShortcut = value; }
        }
        [XmlElement]
        public int MaxLocalSearchResults {
            get { return maxLocalSearchResults; }
            set { maxLocalSearchResults = value; }
        }
        [XmlElement]
        public bool ShowNoTagsPromptOnItemSend {
            get { return showNoTagsPromptOnItemSend; }
            set { showNoTagsPromptOnItemSend = value; }
        }
        [XmlElement]
        public bool ShowAddSubscriptionPrompt {
            get { return showAddSubscriptionPrompt; }
            set { showAddSubscriptionPrompt = value; }
        }
        [XmlElement]
        public bool ShowRenameTagPrompt {
            get { return showRenameTagPrompt; }
            set { showRenameTagPrompt = value; }
        }
        [XmlElement]
        public bool ShowDeleteTagPrompt {
            get { return showDeleteTagPrompt; }
            set { showDeleteTagPrompt = value; }
        }
        [XmlElement]
        public bool ShowCreateTagPrompt {
            get { return showCreateTagPrompt; }
            set { showCreateTagPrompt = value; }
        }
        [XmlElement]
        public bool ShowDiscardUnrecognizedTextPrompt {
            get { return showDiscardUnrecognizedTextPrompt; }
            set { showDiscardUnrecognizedTextPrompt = value; }
        }
        [XmlElement]
        public bool ShowCopyURLPrompt {
            get { return showCopyURLPrompt; }
            set { showCopyURLPrompt = value; }
        }
        [XmlElement]
        public bool ShowCreateNewTagPrompt {
            get { return showCreateNewTagPrompt; }
            set { showCreateNewTagPrompt = value; }
        }
        [XmlElement]
        public bool ShowTagPropertiesEditorForNewTag {
            get { return showTagPropertiesEditorForNewTag; }
            set { showTagPropertiesEditorForNewTag = value; }
        }
        [XmlElement]
        public bool ShowDeleteTagOnContentPrompt {
            get { return showDeleteTagOnContentPrompt; }
            set { showDeleteTagOnContentPrompt = value; }
        }
        [XmlElement]
        public bool IgnoreOPTs {
            get { return ignoreOPTs; }
            set { ignoreOPTs = value; }
        }
        [XmlElement]
        public bool ShowTagBarColors {
            get { return showTagBarColors; }
            set { showTagBarColors = value; }
        }
        [XmlElement]
        public bool EnableStatsChart {
            get { return enableStatsChart; }
            set { enableStatsChart = value; }
        }
        [XmlElement]
        public bool ShowModifyGroupTagsPrompt {
            get { return showModifyGroupTagsPrompt; }
            set { showModifyGroupTagsPrompt = value; }
        }
        [XmlElement]
        public WatchedFoldersConfig WatchedFoldersConfig {
            get { return watchedFolderConfig; }
            set { watchedFolderConfig = value; }
        }

        #region Tagline-specific stuff

        /// <summary>
        /// Reads false whenever CurrentInstance is not an AddinModule or the edition is not Pro,
        /// whatever was stored. XmlSerializer writes the getter's result, so on a non-Pro edition a
        /// stored true is saved as false.
        /// </summary>
        [XmlElement]
        public bool TagsPrivateByDefault {
            get {
                var ad = ADXAddinModule.CurrentInstance as AddinModule;
                if (ad == null)
                    return false;
                if (!ad.MailManager.ProEdition)
                    return false;

                return tagsPrivateByDefault;
            }
            set { tagsPrivateByDefault = value; }
        }
        /// <summary>
        /// Assumes CurrentInstance is an AddinModule with a MailManager when read; returns the
        /// stored flag only on the Pro edition, otherwise false. The same gating applies to the
        /// next two tagline flags and to ConfigurationRoaming.
        /// </summary>
        [XmlElement]
        public bool TextTaglineRemoved {
            get {
                var ad = ADXAddinModule.CurrentInstance as AddinModule;
                if (!ad.MailManager.ProEdition)
                    return false;

                return textTaglineRemoved;
            }
            set { textTaglineRemoved = value; }
        }
        [XmlElement]
        public bool AllTravelingTagsRemoved {
            get {
                var ad = ADXAddinModule.CurrentInstance as AddinModule;
                if (!ad.MailManager.ProEdition)
                    return false;

                return allTravelingTagsRemoved;
            }
            set { allTravelingTagsRemoved = value; }
        }
        [XmlElement]
        public bool CustomTagline {
            get {
                var ad = ADXAddinModule.CurrentInstance as AddinModule;
                if (!ad.MailManager.ProEdition)
                    return false;

                return customTagline;
            }
            set { customTagline = value; }
        }
        /// <summary>
        /// Not gated by edition, unlike the flag that enables the custom tagline; the default plain
        /// and HTML texts are kept even when that flag reads false.
        /// </summary>
        [XmlElement]
        public string CustomTaglinePlainText {
            get { return customTaglinePlainText; }
            set { customTaglinePlainText = value; }
        }
        [XmlElement]
        public string CustomTaglineHTML {
            get { return customTaglineHTML; }
            set { customTaglineHTML = value; }
        }

        #endregion

        /// <summary>
        /// Reports false outside the Pro edition, so code reading this sees roaming as off there
        /// even if the field was set to true.
        /// </summary>
        [XmlElement]
        public bool ConfigurationRoaming {
            get {
                var ad = ADXAddinModule.CurrentInstance as AddinModule;
                if (!ad.MailManager.ProEdition)
                    return false;

                return configurationRoaming;
            }
            set { configurationRoaming = value; }
        }

        /// <summary>
        /// The XML element takes this property's name, not the backing field's, so renaming the
        /// property changes the stored format.
        /// </summary>
        [XmlElement]
        public bool ShowSuggestedTagsOnSend {
            get { return showSuggestedNoTagsOnSend; }
            set { showSuggestedNoTagsOnSend = value; }
        }

        private Tags tags = new Tags();

        /// <summary>
        /// Without an attribute, XmlSerializer still serializes this public read/write property by
        /// default. A null may be assigned; LocallyModified treats a null collection as unmodified.
        /// </summary>
        public Tags Tags {
            get { return tags; }
            set { tags = value; }
        }

        private Tags otherPeoplesTags = new Tags();

        public Tags OtherPeoplesTags {
            get { return otherPeoplesTags; }
            set { otherPeoplesTags = value; }
        }

        /// <summary>
        /// Lazily creates an empty settings object, so callers get an instance even after null was
        /// assigned or the XML lacked the element.
        /// </summary>
        public TagsSettings AllTagsSettings {
            get {
                if (_allTagsSettings == null) {
                    _allTagsSettings = new TagsSettings();
                }
                return _allTagsSettings;
            }
            set { _allTagsSettings = value; }
        }

        private ToolBarTags toolBarTags = new ToolBarTags();
        public ToolBarTags ToolBarTags {
            get { return toolBarTags; }
            set { toolBarTags = value; }
        }

        [XmlElement]
        public TagTreeExpandedTags TagTreeExpandedTags {
            get { return expandedTags; }
            set { expandedTags = value; }
        }

        [XmlElement]
        public TagAutoAssignments TagAutoAssignments {
            get { return tagAutoAssignments; }
            set { tagAutoAssignments = value; }
        }

        private TagColor defaultTagColor = TagColor.Green;
        [XmlElement]
        public TagColor DefaultTagColor {
            // Unlike the boolean Pro gates, this checks both the module and MailManager for null
            // and falls back to Green when either is missing or the edition is not Pro.
            get {
                var ad = ADXAddinModule.CurrentInstance as AddinModule;
                if (ad != null && ad.MailManager != null && ad.MailManager.ProEdition)
                    return defaultTagColor;
                else
                    return TagColor.Green;
            }
            set { defaultTagColor = value; }
        }

        [XmlElement]
        public bool ShowCheckAttachmentsPrompt {
            get { return showCheckAttachmentsPrompt; }
            set { showCheckAttachmentsPrompt = value; }
        }
        [XmlElement]
        public bool ShowTagBarConfigurationTip {
            get { return showTagBarConfigurationTip; }
            set { showTagBarConfigurationTip = value; }
        }
        [XmlElement]
        public string AttachmentKeywords {
            get { return attachmentKeywords; }
            set { attachmentKeywords = value; }
        }

        [XmlElement]
        public WatchedConversations WatchedConversations {
            get { return watchedConversations; }
            set { watchedConversations = value; }
        }
        [XmlElement]
        public bool TagConversationLastChoice { get; set; }

        [XmlElement]
        public OutlookFolderInfo MutedMessagesFolder {
            get { return mutedMessagesFolder; }
            set { mutedMessagesFolder = value; }
        }

        /// <summary>
        /// Each of the deferred queues rebuilds an empty DeferredTaggedMessages on read if the
        /// field is null, so assigning null effectively clears it.
        /// </summary>
        [XmlElement]
        public DeferredTaggedMessages PrivateTaggedMessages {
            get {
                if (privateTaggedMessages == null)
                    privateTaggedMessages = new DeferredTaggedMessages();
                return privateTaggedMessages;
            }
            set { privateTaggedMessages = value; }
        }

        [XmlElement]
        public bool RemoveTaglineHeaders { get; set; }

        [XmlElement]
        public string DefaultTeamFeedStatusGroup { get; set; }
        [XmlElement]
        public string DefaultGroupAddressSuffix { get; set; }

        [XmlElement]
        public SavedSearchLocations SearchLocations {
            // When nothing has been set, this returns the result of DefaultLocations without
            // storing it in the field, so the field stays null until the setter is called.
            get { return searchLocations ?? SavedSearchLocations.DefaultLocations(); }
            set { searchLocations = value; }
        }

        [XmlElement]
        public bool ShowTagConversationPrompt {
            get { return showTagConversationPrompt; }
            set { showTagConversationPrompt = value; }
        }

        [XmlElement]
        public WatchedFoldersConfig WatchedSentFoldersConfig {
            get { return watchedSentFolderConfig; }
            set { watchedSentFolderConfig = value; }
        }
        [XmlElement]
        public DeferredTaggedMessages TaggedSentMessages {
            get {
                if (sentTaggedMessages == null)
                    sentTaggedMessages = new DeferredTaggedMessages();
                return sentTaggedMessages;
            }
            set { sentTaggedMessages = value; }
        }
        [XmlElement]
        public bool SuppressMoveToActionsOnSentMail {
            get { return suppressMoveToActionsOnSentMail; }
            set { suppressMoveToActionsOnSentMail = value; }
        }

        [XmlElement]
        public bool SkipExchangeSmtpAddresses { get; set; }
        [XmlElement]
        public bool AskToSkipExchangeSmtpAddresses {
            get { return askToSkipExchangeSmtpAddresses; }
            set { askToSkipExchangeSmtpAddresses = value; }
        }

        [XmlElement]
        public OutlookFolderItem DefaultContactsFolder { get; set; }

        [XmlElement]
        public DeferredTaggedMessages DeferredInboxActions {
            get {
                if (deferredInboxActions == null)
                    deferredInboxActions = new DeferredTaggedMessages();
                return deferredInboxActions;
            }
            set { deferredInboxActions = value; }
        }
        [XmlElement]
        public bool ConversationReaderMatchOnSubject { get; set; }
        [XmlElement]
        public bool ShowOl2010TagBarWarning {
            // True only when the stored flag is set and OutlookFeatures.HasExplorerRibbon holds;
            // for example, a stored true reads as false on Outlook without the explorer ribbon,
            // and that false is what XML serialization writes.
            get { return showOl2010TagBarWarning && OutlookFeatures.HasExplorerRibbon; }
            set { showOl2010TagBarWarning = value; }
        }

        /// <summary>
        /// Stored as the enum; InboxProcessingDelayValue is its XML form and InboxProcessingDelay
        /// the typed accessor.
        /// </summary>
        private InboxDelaySeconds inboxProcessingDelay = InboxDelaySeconds.One;

        /// <summary>
        /// Writes the enum member name, e.g. One becomes "One". The setter parses with Enum.Parse,
        /// which is case-sensitive here, also accepts numeric strings, and throws on null or an
        /// unknown name, so malformed XML for this element fails deserialization.
        /// </summary>
        [XmlElement]
        public string InboxProcessingDelayValue {
            get { return inboxProcessingDelay.ToString(); }
            set {
                var delayValue = (InboxDelaySeconds) Enum.Parse(typeof (InboxDelaySeconds), value);
                InboxProcessingDelay = delayValue;
            }
        }

        [XmlIgnore]
        public InboxDelaySeconds InboxProcessingDelay {
            get { return inboxProcessingDelay; }
            set { inboxProcessingDelay = value; }
        }

        [XmlElement]
        public DeferredTaggedMessages DeferredConversationTagging {
            get {
                if (deferredConversationTagging == null)
                    deferredConversationTagging = new DeferredTaggedMessages();
                return deferredConversationTagging;
            }
            set { deferredConversationTagging = value; }
        }

        /// <summary>
        /// Starts as EntityTag.Empty and is not written to XML, so a configuration loaded from XML
        /// carries the empty tag until one is assigned.
        /// </summary>
        private EntityTag eTag = EntityTag.Empty;

        [XmlIgnore]
        public EntityTag ETag {
            get { return eTag; }
            set {
                eTag = value;
            }
        }

        /// <summary>
        /// Reads true when localVersion is above zero or either tag collection reports a change,
        /// otherwise defers to AllTagsSettings. Setting true increments the counter and false
        /// resets it to 0: two sets of true give LocalVersion 2, then false gives 0, yet the getter
        /// can still read true if the tags themselves are flagged.
        /// </summary>
        [XmlIgnore]
        public bool LocallyModified {
            get {
                // All three values are computed before the test, so AllTagsSettings is read, and
                // created if null, on every call even when the result is already known to be true.
                bool tagsModified = tags != null ? tags.LocallyModified : false, otherTagsModified = otherPeoplesTags != null ? otherPeoplesTags.LocallyModified : false, allSettingsModified = AllTagsSettings.LocallyModified;
                if (localVersion > 0 || tagsModified || otherTagsModified)
                    return true;
                return allSettingsModified;
            }
            set {
                if (value)
                    localVersion++;
                else
                    localVersion = 0;
                // Raised on every set, including when false is assigned to an already-reset
                // counter.
                OnPropertyChanged("LocallyModified");
            }
        }

        /// <summary>
        /// Private and not in the XML; BinaryFormatter does copy it, so a clone keeps the same
        /// LocalVersion.
        /// </summary>
        int localVersion;

        [XmlIgnore]
        public int LocalVersion {
            get { return localVersion; }
        }

        /// <summary>
        /// NonSerialized keeps subscribers out of the binary clone, so the copy starts with no
        /// PropertyChanged handlers and the formatter never walks into the subscribers' objects.
        /// </summary>
        [NonSerialized]
        PropertyChangedEventHandler hb;
        /// <summary>
        /// Lock-free subscribe and unsubscribe: each pass builds a new combined delegate from the
        /// value last seen and publishes it with CompareExchange; if another thread changed hb
        /// meanwhile, the returned value differs and the loop retries with it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged {
            add {
                PropertyChangedEventHandler wasHandler, handler = hb;
                do { wasHandler = handler; handler = Interlocked.CompareExchange(ref hb, (PropertyChangedEventHandler)Delegate.Combine(wasHandler, value), wasHandler); }
                while (handler != wasHandler);
            }
            remove {
                PropertyChangedEventHandler wasHandler, handler = hb;
                do { wasHandler = handler; handler = Interlocked.CompareExchange(ref hb, (PropertyChangedEventHandler)Delegate.Remove(wasHandler, value), wasHandler); }
                while (handler != wasHandler);
            }
        }
        /// <summary>
        /// In this class only the LocallyModified setter raises the event; the other setters change
        /// state silently.
        /// </summary>
        void OnPropertyChanged(string propertyName) {
            if (hb != null)
                hb(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Plain flags with no logic here; both are XmlIgnore'd, so they exist only in memory and
        /// in binary clones.
        /// </summary>
        bool remoteException;
        bool conflict;

        [XmlIgnore]
        public bool RemoteException {
            get { return remoteException; }
            set { remoteException = value; }
        }
        [XmlIgnore]
        public bool Conflict {
            get { return conflict; }
            set { conflict = value; }
        }

        /// <summary>
        /// Deserialization runs this constructor first, so the suffix default holds unless the XML
        /// supplies its own value.
        /// </summary>
        public Configuration() {
            DefaultGroupAddressSuffix = "feeds.example";
        }

        /// <summary>
        /// Deep copy via BinaryFormatter, which copies fields rather than going through getters, so
        /// Pro-gated and lazily created values are cloned as stored.
        /// </summary>
        public Configuration CloneUsingSerializer() {
            var formatter = new BinaryFormatter();
            var stream = new MemoryStream();
            formatter.Serialize(stream, this);
            // Rewinding to the start is required; without it Deserialize would begin at the end of
            // the written data and fail.
            stream.Seek(0, SeekOrigin.Begin);

            var newObject = (Configuration) formatter.Deserialize(stream);
            // Called on the copy's settings through the AllTagsSettings getter, which creates an
            // empty settings object first if the field was null.
            newObject.AllTagsSettings.HookupPropertyListeners();
            return newObject;
        }
    }
}
