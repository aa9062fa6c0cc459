/*
 * Shows an Outlook email conversation as a list of message bubbles in one embedded browser and, in
 * expanded mode, the chosen message in full in a second browser, with a tag editor below.
 * Selection changes from the Outlook explorer, or the reader's own buttons, feed
 * BuildConversationById, which records the selection, resets the UI and runs a local search.
 * searchModel_SearchComplete then filters and renders the results through BuildConversation and
 * reloads the tagger. Clicks inside the generated HTML arrive as navigations carrying command
 * markers, which Navigating cancels and HandleNavigationEvent turns into open or show actions.
 * Shared fields such as _selectedId, _mainConversationID, _currentIdNum and
 * _currentSelectedBubbleSearchItem tie these steps together, and SetupReadingPaneMode must run
 * after the control is parented before ResetControls lays anything out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using log4net;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Win32;
using Redemption;
using Dorsaren.Domain;
using Dorsaren.Domain.ConversationTagging;
using Dorsaren.Domain.Search;
using Dorsaren.Forms.Controls;
using Dorsaren.Inf;
using Dorsaren.Model;
using Dorsaren.Model.Search;
using Dorsaren.Model.Tagger;
using Dorsaren.Properties;
using Exception=System.Exception;
using ILog = log4net.ILog;
using Outlook = Microsoft.Office.Interop.Outlook;
using SearchItem = Dorsaren.Domain.Search.SearchItem;
using System.Drawing;

namespace Dorsaren.Forms.Reader
{
    public partial class ConversationReader : UserControl
    {
        /// <summary>
        /// Raised by buttonClose_Click after OnClose has stored the tags and splitter position, so
        /// listeners see the saved state.
        /// </summary>
        public event EventHandler CloseClick;

        /// <summary>
        /// Returns the conversation ID recorded by SaveSearchState; it is empty when nothing is
        /// selected.
        /// </summary>
        public string CurrentConversationID
        {
            get { return _mainConversationID; }
        }

        /// <summary>
        /// Marker placed in links that open a message in its own Outlook window; RenderPreviewItem
        /// writes it into every bubble and HandleNavigationEvent detects it with Contains.
        /// </summary>
        public const string _openItemCommand = "openitem-{6322705B-360E-45a4-B7F2-F85362FE6E20}";
        /// <summary>
        /// Marker for links that show a message in the full pane instead of opening it;
        /// RenderPreviewItem emits it only in expanded mode.
        /// </summary>
        private const string _showItemCommand = "showitem-{6322705B-360E-45a4-B7F2-F85362FE6E20}";
        /// <summary>
        /// Cap on messages: BuildConversation stops collecting at this count, and
        /// UpdateMessageCountAndPeople shows "First 200" when it is reached.
        /// </summary>
        private const int _maxMessages = 200;

        // This is used to avoid recursive selection change events
        private string _selectedId = string.Empty;
        /// <summary>
        /// Conversation of the current selection; empty means no conversation, which makes
        /// ExecuteSearch force subject matching.
        /// </summary>
        private string _mainConversationID = string.Empty;
        /// <summary>
        /// Subject used for the title and for subject matching; ExecuteSearch and UpdateTitle each
        /// strip one leading reply or forward prefix from it.
        /// </summary>
        private string _subjectOfSelectedItem = string.Empty;
        /// <summary>
        /// Character limit for bubble previews; BuildConversation recomputes it from the browser
        /// size on every render.
        /// </summary>
        private int _maxPreviewLength = 110;

        /// <summary>
        /// Messages currently shown as bubbles, in render order; bubble number n sits at index n-1
        /// here, which CurrentIndex relies on.
        /// </summary>
        private List<SearchItem> _displayedSearchResults = new List<SearchItem>();
        // Used to ignore 'SelectionChange' events in preview window
        private bool _ignoreExplorerSelectionChange = true;

        /// <summary>
        /// Footer height when both checkboxes sit on one row.
        /// </summary>
        private const int _xtraScrollableTaggerControlsNormalHeight = 51;
        /// <summary>
        /// Footer height when the checkboxes are stacked on two rows, used by ResetControls for the
        /// mid-width layout.
        /// </summary>
        private const int _xtraScrollableTaggerControlsNarrowHeight = 68;
        /// <summary>
        /// Width and height thresholds read by ResetControls, UpdateTitle and
        /// UpdateMessageCountAndPeople to switch between compact and full layouts.
        /// </summary>
        private int _minWidth = 370;
        private int _minHeight = 300;
        /// <summary>
        /// Below this control width the footer becomes horizontally scrollable over a virtual width
        /// of _autoScrollWidth.
        /// </summary>
        private int _startHorizontalScrollWidth = 230;
        private int _autoScrollWidth = 390;

        /// <summary>
        /// One-based number of the highlighted bubble, used to build element IDs such as content_3;
        /// -1 means no bubble is highlighted.
        /// </summary>
        private int _currentIdNum = -1;

        /// <summary>
        /// Inline background colors written by SetCurrentItemBgColor for the highlighted bubble and
        /// for all others.
        /// </summary>
        public const string _activeBgColor = "#FFF";
        public const string _inActiveBgColor = "#ECEFF5";

        /// <summary>
        /// Tagger model in reader mode; its ItemProvider is swapped often to choose whether tags go
        /// to one message or to the whole displayed conversation.
        /// </summary>
        private TaggerModel taggerModel = new TaggerModel() { Mode = TaggerModel.TaggerModelMode.Reader };
        private AddinModule _addin = null;
        /// <summary>
        /// Criteria filled by ExecuteSearch with the conversation ID and, when subject matching is
        /// on, the subject; it is added to _searchModel once.
        /// </summary>
        private ConversationSearchModel conversationSearchModel = new ConversationSearchModel();
        /// <summary>
        /// Created lazily by ExecuteSearch and reused; its SearchComplete event drives
        /// searchModel_SearchComplete.
        /// </summary>
        private SearchModel _searchModel;
        /// <summary>
        /// Built by SetupRender and used to turn search items into Outlook items and to render full
        /// messages; it stays null without an add-in.
        /// </summary>
        private SearchHandler _searchHandler;
        /// <summary>
        /// Search item for the highlighted bubble or the fully displayed message; null means none
        /// is known yet, and DisplayFullItem and OpenCurrentItem rebuild it from
        /// _currentDisplayedSearchItemId.
        /// </summary>
        private SearchItem _currentSelectedBubbleSearchItem;
        /// <summary>
        /// Entry ID of the message meant for the full pane; PrepareUiForNewSearch sets it to the
        /// Outlook selection and a show-item click replaces it.
        /// </summary>
        private string _currentDisplayedSearchItemId;
        /// <summary>
        /// Whether the tagger footer is visible; read from configuration and toggled by the expando
        /// and collapse buttons.
        /// </summary>
        private bool _showTagger = true;

        /// <summary>
        /// Expanded shows the full message pane beside the bubble list; Collapsed hides it, and
        /// bubble clicks then open messages in Outlook.
        /// </summary>
        private enum ExpandoMode
        {
            Expanded,
            Collapsed
        }

        // To deal with the legacy floating bar and Reader embedding
        private ExpandoMode _expandoMode;
        /// <summary>
        /// True when the reader follows the explorer selection, as set by SetupReadingPaneMode for
        /// embedded use.
        /// </summary>
        private bool _isHookedToSelectionChange = false;
        /// <summary>
        /// True when the parent form derives directly from XtraForm; it picks which configuration
        /// keys hold splitter and expanded state.
        /// </summary>
        private bool _isFloatingMode = false;
        /// <summary>
        /// Stays false until SetupReadingPaneMode finishes, so ResetControls ignores resize events
        /// fired during construction.
        /// </summary>
        private bool _isFinishedInitializing = false;
        /// <summary>
        /// Splitter distance applied by SetSplitterPosition; zero or a value larger than the
        /// container falls back to a quarter of its size.
        /// </summary>
        private int _origSplitterPos = 0;

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        // Cache for optimization
        object markReadOnSelectionChange = null;

        /// <summary>
        /// Set while ExecuteSearch runs so that its own change to checkEditMatchOnSubject.Checked
        /// does not start a nested rebuild.
        /// </summary>
        private bool searching = false;

        /// <summary>
        /// Redemption session bound to Outlook's MAPI session, used to compare entry IDs that may
        /// differ as strings yet name the same item.
        /// </summary>
        private RDOSession rdoSession;
        /// <summary>
        /// Window handle of the explorer whose selection events are subscribed; the same handle is
        /// used to unsubscribe on dispose.
        /// </summary>
        private IntPtr explorerId;

        /// <summary>
        /// Designer setup comes first so tagger1 and the other controls exist before they are
        /// configured. When no add-in instance is found, tag suggestions, the selection hook, the
        /// search handler and the Redemption session are all skipped.
        /// </summary>
        public ConversationReader()
        {
            log.Info("ConversationReader entered");
            InitializeComponent();
            // Disposing releases the Redemption session and removes the explorer selection
            // handler.
            this.Disposed += new EventHandler(ConversationReader_Disposed);

            tagger1.Model = taggerModel;
            tagger1.CustomizeWatermarkText(Resources.Tagger_Watermark);

            // Tags are saved when the tagger loses focus, except while DisableTaggerLostFocusEvent
            // is in effect.
            EnableTaggerLostFocusEvent();
            tagger1.ShowSuggestedTagsButton = true;
            tagger1.ShowConversationReaderButton = false;
            tagger1.ShowTagConversationButton = true;
            // The tag-conversation button on the tagger applies tags to every displayed message
            // through tagger1_OnTagConversation.
            tagger1.OnTagConversation += tagger1_OnTagConversation;

            labelControlTotal.Text = string.Empty;

            _addin = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            if (_addin != null)
            {
                tagger1.PopulateSuggestions(_addin);
                // Called from the constructor, before the control has a parent, so FindForm finds
                // no form and the hookup uses the active explorer.
                HookupSelectionChangeEvent();
            }

            // These ColorScheme calls restyle the panels to the configured scheme, replacing the
            // colors set at design time.
            ColorScheme.ApplyColorToGradientPanel(panelControlPeople, false);

            ColorScheme.ApplyBackgroundImageForPanelHeight26(panelControlToolbar);

            ColorScheme.ApplyColorToFlatPanel(panelControlFooter, false);

            ColorScheme.ApplyColorToNonGradientHeaderPanel(panelControlSubject);

            labelControlBetween.ForeColor = ColorScheme.GetForeColor(true);

            checkEditMatchOnSubject.ForeColor = ColorScheme.GetForeColor(false);
            checkTagFutureConversations.ForeColor = checkEditMatchOnSubject.ForeColor;
            labelControlTotal.ForeColor = checkEditMatchOnSubject.ForeColor;

            // Has to be done for XtraForm with its skins, because XtraForm's skin color doesn't match our colors
            if (ApplicationConfiguration.GetInstance().ColorScheme == "Green")
            {
                splitContainer.BackColor = Color.Gainsboro; // This is the back color of the other gradient panels. For some reason webBrowserCollapsed absorbs the rest of the color under docked controls.
            }
            else
            {
                splitContainer.BackColor = Color.LightSteelBlue; // This is the back color of the other gradient panels. For some reason webBrowserCollapsed absorbs the rest of the color under docked controls.
            }

            // Read before the first ResetControls so the footer starts in the saved visible or
            // hidden state.
            _showTagger = ApplicationConfiguration.GetInstance().ShowTaggerInReader;

            // SetupRender needs _addin, so it runs after the add-in lookup above.
            SetupRender();
            // The session must exist before selection events arrive, since the selection handler
            // and EnsureSelectedItemFound compare entry IDs with it.
            InitializeRDOSession();

            checkTagFutureConversations.SuperTip = Utils.GetSimpleSuperTip(Resources.TagConversationCheckbox_Tooltip);
        }

        /// <summary>
        /// Resolves the window handle of the explorer hosting this reader and subscribes to that
        /// explorer's selection events. Inside an ADXExplorerInfoForm the form's own explorer is
        /// used; otherwise the active explorer is asked for, and its COM reference is released once
        /// the handle is read.
        /// </summary>
        private void HookupSelectionChangeEvent()
        {
            var addin = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            var form = this.FindForm() as Forms.Info.ADXExplorerInfoForm;
            if (form != null)
            {
                explorerId = addin.GetOutlookWindowHandle(form.ExplorerObj);
            }
            else
            {
                Outlook.Explorer explorer = _addin.OutlookApp.ActiveExplorer();

                try
                {
                    explorerId = addin.GetOutlookWindowHandle(explorer);
                }
                finally
                {
                    Utils.ReleaseCOMIfNotNull(explorer);
                }
            }

            // The subscription is keyed by explorerId; ConversationReader_Disposed removes the
            // handler with the same key.
            _addin.OutlookEventsHandler.GetExplorerInstanceData(explorerId).SelectionChangeEvent +=
                OutlookEvents_ExplorerSelectionChangeHandler;
        }

        /// <summary>
        /// Runs when the tagger's tag-conversation button is pressed. A provider over every
        /// displayed message, targeting the current bubble, is installed so tags are persisted and
        /// all tag actions applied across the conversation; afterwards the provider from
        /// CreateItemProvider is restored so the tagger again reflects the checkbox scope.
        /// Lost-focus saving stays off throughout so the provider swap does not trigger a save of
        /// half-updated state.
        /// </summary>
        private void tagger1_OnTagConversation(object sender, EventArgs e)
        {
            DisableTaggerLostFocusEvent();
            try
            {
                //Update the model's culled searchitems (how can we pull them from here ?) into the reader model and persist the tags
                var itemProvider = new ConversationReaderItemProvider(_displayedSearchResults, CurrentIndex);
                taggerModel.ItemProvider = itemProvider;
                tagger1.DiffAndPersistTagsNow(true);
                tagger1.ApplyTagActionsNow(Domain.TagActions.Actions.All);

                //Reset the model's culled searchitems to the original ones to persist state through a user action
                ConversationReaderItemProvider itemProvider2 = CreateItemProvider();
                taggerModel.ItemProvider = itemProvider2;
                tagger1.ReadStateFromModel();
            }
            finally
            {
                EnableTaggerLostFocusEvent();
            }
        }

        /// <summary>
        /// Zero-based index into _displayedSearchResults of the highlighted bubble: bubble 3 gives
        /// index 2, and the unset value -1 gives -2.
        /// </summary>
        private int CurrentIndex
        {
            get { return _currentIdNum - 1; }
        }

        /// <summary>
        /// Creates a Redemption session that shares Outlook's MAPI session through the late-bound
        /// MAPIOBJECT property. The Outlook NameSpace reference is released whether or not setup
        /// succeeds; without an add-in rdoSession stays null.
        /// </summary>
        private void InitializeRDOSession()
        {
            var addin = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;

            if (addin != null)
            {
                Outlook.NameSpace outlooksession = null;
                try
                {
                    // Use the redemption library for hidden properties
                    outlooksession = addin.OutlookApp.Session;
                    rdoSession = (RDOSession)MAPIFactory.CreateNewObject(typeof (RDOSession));
                    rdoSession.MAPIOBJECT = Utils.OLLateBoundPropertyGetHelper(outlooksession, "MAPIOBJECT");
                }
                finally
                {
                    Utils.ReleaseCOMIfNotNull(outlooksession);
                }
            }
        }

        /// <summary>
        /// Must be called after the control has a parent, since the parent's type decides floating
        /// mode. Embedded mode follows the explorer selection and floating mode ignores it.
        /// Floating mode must be known before the cached splitter position and expanded state are
        /// read, and _isFinishedInitializing must be set before ResetControls will lay anything
        /// out.
        /// </summary>
        public void SetupReadingPaneMode(bool isEmbeddedInOutlookMode)
        {
            log.Info("SetupReadingPaneMode entered");
            _isHookedToSelectionChange = isEmbeddedInOutlookMode;
            _ignoreExplorerSelectionChange = !_isHookedToSelectionChange;

            // A parent that derives from XtraForm only through another class does not match and
            // counts as embedded.
            if (this.Parent.GetType().BaseType == typeof (DevExpress.XtraEditors.XtraForm))
            {
                _isFloatingMode = true;
            }
            else
            {
                _isFloatingMode = false;
            }

            _origSplitterPos = GetCachedSplitterPosition();

            if (_isFloatingMode)
            {
                _expandoMode = ApplicationConfiguration.GetInstance().FloatingReaderExpanded ? ExpandoMode.Expanded : ExpandoMode.Collapsed;
            }
            else
            {
                _expandoMode = ApplicationConfiguration.GetInstance().EmbeddedReaderExpanded ? ExpandoMode.Expanded : ExpandoMode.Collapsed;
            }

            SetModeButton();
            SetExpandoModeUI();
            SetupLockModeVisuals();
            
            // required in both cases due to change in autoscroll state when switching Modes
            _isFinishedInitializing = true;
            // Only floating mode lays out here; embedded mode waits for the next Resize to call
            // ResetControls.
            if (_isFloatingMode) ResetControls();
        }

        /// <summary>
        /// Returns the stored splitter distance for the current mode, so _isFloatingMode must
        /// already be set.
        /// </summary>
        private int GetCachedSplitterPosition()
        {
            var appConfig = ApplicationConfiguration.GetInstance();
            if (_isFloatingMode)
            {
                return appConfig.ReaderSplitterPositionFloating;
            }
            return appConfig.ReaderSplitterPositionEmbedded;
        }

        /// <summary>
        /// Copies the add-in's web services, configuration, default store name and folder names
        /// into the search handler used for opening and rendering messages.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private void SetupRender()
        {
            log.Info("SetupRender entered");

            if (_addin != null)
            {
                _searchHandler = new SearchHandler();
                _searchHandler.WebServiceProxy = _addin.WebServices;
                _searchHandler.MasterConfiguration = _addin.MasterConfiguration;
                _searchHandler.DefaultLocationStoreName = _addin.DefaultLocationStorename;
                _searchHandler.FolderNames = _addin.OutlookFolderNames;
            }
        }

        /// <summary>
        /// Handles explorer selection changes. Events are dropped while locked, or when the control
        /// is hidden after initialization. A missing selection resets the reader to the
        /// no-conversation page. Reselecting the same entry rebuilds nothing, but in expanded mode
        /// the full view is redrawn when it shows that same item; any other selection rebuilds the
        /// conversation.
        /// </summary>
        private void OutlookEvents_ExplorerSelectionChangeHandler(object sender, OutlookExplorerSelectionChangeEventArgs e)
        {
            if (_ignoreExplorerSelectionChange) return;
            if (!this.Visible && _isFinishedInitializing) return;

            if (e == null || e.SelectedEntryId == null)
            {
                log.InfoFormat("SelectionChange with nothing to show");
                // Nothing is selected
                _selectedId = string.Empty;
                _mainConversationID = string.Empty;
                PrepareUiForNewSearch();
                return;
            }

            log.InfoFormat("SelectionChange {0}:{1}", e.ConversationID, e.SelectedEntryId);

            // _selectedId keeps repeated selection events for the same entry from rebuilding the
            // conversation.
            if (e.SelectedEntryId.Equals(_selectedId))
            {
                // We have the same item selected as last time
                if (_expandoMode == ExpandoMode.Expanded &&
                    rdoSession.CompareEntryIDs(e.SelectedEntryId, _currentDisplayedSearchItemId))
                {
                    // The IDs are compared through Redemption because the event's ID and the
                    // stored one can be different strings for the same item.
                    HandleFullMessageRefresh();
                }
                return;
            }

            BuildConversationById(e.ConversationID, e.SelectedEntryId);
        }

        /// <summary>
        /// Loads the Outlook item for an entry ID and returns its tags, or an empty string when it
        /// has none; the COM item is released in finally even when reading the tags throws, and the
        /// exception then propagates.
        /// </summary>
        private string GetTagsFromEntryId(string entryId)
        {
            object item = null;
            string tags = string.Empty;

            try
            {
                item = Utils.GetItemFromEntryID(entryId);
                tags = Tags.GetTagsFromItem(item);
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(item);
            }

            return tags ?? string.Empty;
        }

        /// <summary>
        /// This is basically the 'code behind' web page event handler. It catches user
        /// clicks on conversation items, as well as any internal URLs.
        /// </summary>
        private void Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // Every navigation other than about:blank is cancelled in finally, so the browsers
            // only show HTML written through DocumentText; handler errors are logged rather than
            // raised.
            log.Info("Navigating: " + e.Url);

            string testUrl = e.Url.AbsoluteUri;

            // about:blank is let through because assigning DocumentText loads it.
            if ("about:blank".Equals(testUrl, StringComparison.InvariantCultureIgnoreCase)) return;

            try
            {
                HandleNavigationEvent(e);
            }
            catch (Exception ex)
            {
                log.Error(string.Format("Error handling navigation event: {0}", e.Url), ex);
            }
            finally
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Decodes links built by RenderPreviewItem, which have the form
        /// ";command;IsLocal;ItemURL;idNum": after splitting on ';' segment 1 holds the command, 2
        /// the IsLocal flag, 3 the item URL and 4 the bubble number, with segment 0 holding
        /// whatever precedes the first separator. Open commands show the message in an Outlook
        /// window, show commands load it into the full pane, and plain http, https and mailto links
        /// go to the system handler.
        /// </summary>
        private void HandleNavigationEvent(WebBrowserNavigatingEventArgs e)
        {
            string url = e.Url.ToString();

            if (url.Contains(_openItemCommand))
            {
                webBrowserFull.Stop();

                // Find the click object
                string[] segmentedURL = url.Split(';');
                log.InfoFormat("Splitted open url into {0}", segmentedURL.Length);

                // Fewer than four segments means the link carries no item URL, so the click is
                // ignored.
                if (segmentedURL.Length > 3)
                {
                    // Parse throws on anything but True or False; Navigating catches and logs it.
                    bool isLocal = Boolean.Parse(segmentedURL[2]);
                    string itemUrl = segmentedURL[3];

                    // A bare search item with only location and URL is what
                    // OutlookItemFromSearchItem is given to find the message.
                    SearchItem item = new SearchItem();
                    item.IsLocal = isLocal;
                    item.ItemURL = itemUrl;

                    if (segmentedURL.Length > 4)
                    {
                        // Highlights the clicked bubble and moves _currentIdNum to it before the
                        // tagger is reloaded, so CurrentIndex points at this message.
                        SetCurrentItemBgColor(segmentedURL[4]);
                    }
                    
                    try
                    {
                        // Get the hit
                        object olItem = _searchHandler.OutlookItemFromSearchItem(item);

                        // Only collapsed mode reloads the tagger here; in expanded mode
                        // DisplayFullItem does it when a message is shown.
                        if (_expandoMode == ExpandoMode.Collapsed)
                        {
                            //get the tags off the corresponding item to keep up with external changes
                            string tags = Tags.GetTagsFromItem(olItem);

                            ConversationReaderItemProvider itemProvider = CreateItemProvider();
                            itemProvider.Tags = tags;
                            taggerModel.Load(itemProvider);
                            tagger1.ReadStateFromModel();
                        }

                        // Opens the item in its own Outlook window through a late-bound Display
                        // call.
                        Utils.OLLateBoundMethodHelper(olItem, "Display", null);
                    }
                    catch (Exception ex)
                    {
                        // Any failure to resolve or display the item, such as a deleted message,
                        // ends in this notice rather than an exception.
                        MessageAndProgressForm.Show("Dorsaren was unable to open the original message. It may have been deleted.", "Message Not Found",
                                                  MessageBoxIcon.Asterisk);
                        log.Info("Navigating failed to open message: " + itemUrl, ex);
                    }
                }
            }
            else if (url.Contains(_showItemCommand))
            {
                webBrowserCollapsed.Stop();

                // Find the click object
                string[] segmentedURL = url.Split(';');
                log.InfoFormat("Splitted show url into {0}", segmentedURL.Length);

                if (segmentedURL.Length > 3)
                {
                    string itemUrl = segmentedURL[3];

                    // The clicked bubble is found by exact ItemURL match; if none matches, the
                    // click does nothing.
                    foreach (SearchItem item in _displayedSearchResults)
                    {
                        if (item.ItemURL == itemUrl)
                        {
                            // Now that we have the item, get the idNum for current collection
                            if (segmentedURL.Length>4) SetCurrentItemBgColor(segmentedURL[4]);

                            // Recording both the entry ID and the search item lets
                            // DisplayFullItem, OpenCurrentItem and a later refresh work on the
                            // clicked message.
                            _currentDisplayedSearchItemId = Utils.GetEntryIdFromSearchItem(item);
                            _currentSelectedBubbleSearchItem = item;

                            if (_expandoMode == ExpandoMode.Expanded)
                            {
                                HandleFullMessageRefresh();
                            }
                            else
                            {
                                // Collapsed mode only refreshes the tagger, with tags read from
                                // the message itself.
                                string tags = GetTagsFromEntryId(item.EntryID);

                                ConversationReaderItemProvider itemProvider = CreateItemProvider();
                                itemProvider.Tags = tags;

                                taggerModel.Load(itemProvider);
                                tagger1.ReadStateFromModel();
                            }

                            break;
                        }
                    }
                }
            }
            else if (e.Url.Scheme == Uri.UriSchemeHttp || e.Url.Scheme == Uri.UriSchemeHttps || e.Url.Scheme == Uri.UriSchemeMailto)
            {
                System.Diagnostics.Process.Start(url);
            }
        }

        /// <summary>
        /// This method decides which item we should show regardless of the full/collapsed view of the form.
        /// If the user checked in the item provider would have some information on the whole conversation,
        /// otherwise we just paint the item clicked.
        /// </summary>
        private ConversationReaderItemProvider CreateItemProvider()
        {
            bool tagFutureConversations = checkTagFutureConversations.Checked;

            List<SearchItem> tagSearchList = null;
            // With tag-future checked the provider spans every displayed message and targets
            // CurrentIndex; otherwise it holds just the highlighted item at index 0, or nothing
            // when no item is known. Example: 5 bubbles with bubble 4 highlighted and the box
            // checked give a list of 5 with target 3.
            if (tagFutureConversations)
            {
                tagSearchList = _displayedSearchResults;
            }
            else if (_currentSelectedBubbleSearchItem != null)
            {
                tagSearchList = new List<SearchItem>(){_currentSelectedBubbleSearchItem};
            }
            else
            {
                tagSearchList = new List<SearchItem>();
            }

            int targetItemIndex = tagFutureConversations ? CurrentIndex : 0;
            return new ConversationReaderItemProvider(tagSearchList, targetItemIndex);
        }

        /// <summary>
        /// Stops any pending load in the full pane, then redraws it with DisplayFullItem.
        /// </summary>
        private void HandleFullMessageRefresh()
        {
            //make sure the item is stopped being processed in the browser
            webBrowserFull.Stop();
            DisplayFullItem();
        }

        /// <summary>
        /// Stops the timer that gave the browser a moment to finish the render pass/activation event,
        /// then displays the full item.
        /// </summary>
        private void RefreshFullMessage(object sender, EventArgs e)
        {
            // The sender must be a WinForms Timer; stopping it first makes each start produce a
            // single redraw.
            System.Windows.Forms.Timer timer = (System.Windows.Forms.Timer)sender;
            timer.Stop();
            DisplayFullItem();
        }

        /// <summary>
        /// Moves the highlight from bubble _currentIdNum to bubble idNum by rewriting the inline
        /// style of every element that makes up a bubble's rounded box. In expanded mode the old
        /// bubble gets the see-more tooltip and the new one none, since it is already in the full
        /// pane; in collapsed mode both carry the open-message tooltip. idNum must parse as an
        /// integer, since it becomes _currentIdNum at the end.
        /// </summary>
        private void SetCurrentItemBgColor(string idNum)
        {
            string tooltipToSet = String.Empty;
            string newTooltip = Resources.EM_Reader_OpenMsgToolTip;

            if (_expandoMode == ExpandoMode.Expanded)
            {
                newTooltip = Resources.EM_Reader_SeeMoreToolTip;
            }
            else
            {
                tooltipToSet = newTooltip;
            }

            // Turn off old current
            string inactiveStyle = "background-color:" + _inActiveBgColor;

            // With _currentIdNum at -1 these IDs, such as content_-1, match no element and
            // SetStyleForElement skips them.
            SetStyleForElement("content_" + _currentIdNum.ToString(), inactiveStyle);
            SetStyleForElement("holder_" + _currentIdNum.ToString(), inactiveStyle);
            SetStyleForElement("b2_" + _currentIdNum.ToString(), inactiveStyle);
            SetStyleForElement("b3_" + _currentIdNum.ToString(), inactiveStyle);
            SetStyleForElement("b4_" + _currentIdNum.ToString(), inactiveStyle);
            SetStyleForElement("b5_" + _currentIdNum.ToString(), inactiveStyle);
            SetStyleForElement("b6_" + _currentIdNum.ToString(), inactiveStyle);
            SetStyleForElement("d2_" + _currentIdNum.ToString(), inactiveStyle);
            SetStyleForElement("d3_" + _currentIdNum.ToString(), inactiveStyle);
            SetStyleForElement("d4_" + _currentIdNum.ToString(), inactiveStyle);
            SetStyleForElement("d5_" + _currentIdNum.ToString(), inactiveStyle);
            SetStyleForElement("d6_" + _currentIdNum.ToString(), inactiveStyle);
            SetStyleForElement("d6a_" + _currentIdNum.ToString(), inactiveStyle);
            SetStyleForElement("b2b_" + _currentIdNum.ToString(), inactiveStyle);
            SetStyleForElement("b3b_" + _currentIdNum.ToString(), inactiveStyle);
            SetStyleForElement("b4b_" + _currentIdNum.ToString(), inactiveStyle);
            SetStyleForElement("b5b_" + _currentIdNum.ToString(), inactiveStyle);
            SetStyleForElement("b6b_" + _currentIdNum.ToString(), inactiveStyle);

            SetStyleForElement("holder_above_" + _currentIdNum.ToString(), inactiveStyle);

            // Bubbles that are not current keep a pointer cursor to show they are clickable.
            SetStyleForElement("onClick_" + _currentIdNum.ToString(), "cursor:pointer");

            if (webBrowserCollapsed.Document != null)
            {
                HtmlElement oldClickZone = webBrowserCollapsed.Document.GetElementById("onClick_" + _currentIdNum.ToString());
                if (oldClickZone != null) oldClickZone.SetAttribute("title", newTooltip);
            }

            // Now create new current
            string activeStyle = "background-color:" + _activeBgColor;

            SetStyleForElement("content_" + idNum, activeStyle);
            SetStyleForElement("holder_" + idNum, activeStyle);
            SetStyleForElement("b2_" + idNum, activeStyle);
            SetStyleForElement("b3_" + idNum, activeStyle);
            SetStyleForElement("b4_" + idNum, activeStyle);
            SetStyleForElement("b5_" + idNum, activeStyle);
            SetStyleForElement("b6_" + idNum, activeStyle);
            SetStyleForElement("d2_" + idNum, activeStyle);
            SetStyleForElement("d3_" + idNum, activeStyle);
            SetStyleForElement("d4_" + idNum, activeStyle);
            SetStyleForElement("d5_" + idNum, activeStyle);
            SetStyleForElement("d6_" + idNum, activeStyle);
            SetStyleForElement("d6a_" + idNum, activeStyle);
            SetStyleForElement("b2b_" + idNum, activeStyle);
            SetStyleForElement("b3b_" + idNum, activeStyle);
            SetStyleForElement("b4b_" + idNum, activeStyle);
            SetStyleForElement("b5b_" + idNum, activeStyle);
            SetStyleForElement("b6b_" + idNum, activeStyle);

            SetStyleForElement("holder_above_" + idNum, activeStyle);

            // The current bubble's click zone shows a default cursor instead.
            SetStyleForElement("onClick_" + idNum, "cursor:default");

            if (webBrowserCollapsed.Document != null)
            {
                HtmlElement newClickZone = webBrowserCollapsed.Document.GetElementById("onClick_" + idNum);
                if (newClickZone != null) newClickZone.SetAttribute("title", tooltipToSet);
            }

            _currentIdNum = Convert.ToInt32(idNum);
        }

        /// <summary>
        /// Replaces the whole inline style of one element in the bubble list; a missing document or
        /// element is skipped without error.
        /// </summary>
        private void SetStyleForElement(string elementID, string bgColor)
        {
            if (webBrowserCollapsed.Document != null)
            {
                HtmlElement element = webBrowserCollapsed.Document.GetElementById(elementID);
                if (element != null)
                {
                    element.Style = bgColor;
                }
            }
        }

        /// <summary>
        /// Puts the watched state of the conversation into the checkbox. Nothing happens while the
        /// box is disabled by subject matching, without an add-in, or for an empty ID.
        /// </summary>
        public void LoadTagFutureConversationsState(string conversationID)
        {
            if (checkTagFutureConversations.Enabled && _addin != null && !String.IsNullOrEmpty(conversationID))
            {
                try
                {
                    // Must disable this event handler because we don't want a checkedChanged fired when we load state :)
                    checkTagFutureConversations.CheckedChanged -= checkTagFutureConversations_CheckedChanged;
                    checkTagFutureConversations.Checked = _addin.Configuration.WatchedConversations.TagFutureMessagesInConversation(conversationID);
                }
                finally
                {
                    checkTagFutureConversations.CheckedChanged += checkTagFutureConversations_CheckedChanged;
                }
            }
        }

        /// <summary>
        /// Entry point for every rebuild: records the selection, marking the previous message read
        /// when needed, clears old results, loads the checkbox state for the conversation and
        /// starts a fresh search through PrepareUiForNewSearch.
        /// </summary>
        public void BuildConversationById(string conversationId, string selectedEntryId)
        {
            SaveSearchState(conversationId, selectedEntryId);

            if (_searchModel != null)
            {
                _searchModel.Clear();
            }
            // Uses the conversation ID just stored by SaveSearchState.
            LoadTagFutureConversationsState(_mainConversationID);
            PrepareUiForNewSearch();
        }

        /// <summary>
        /// Read status is updated before _selectedId is overwritten, because it needs the previous
        /// entry ID.
        /// </summary>
        private void SaveSearchState(string conversationId, string selectedEntryId)
        {
            // Mark the unread message as read when you move to the next message.
            UpdateReadStatus(_selectedId, selectedEntryId);
            _selectedId = selectedEntryId;
            _mainConversationID = conversationId;
        }

        /// <summary>
        /// Marks the previously selected message read when Outlook is set to mark items on
        /// selection change and the selection really moved. Any failure is logged and swallowed so
        /// the rebuild still goes ahead.
        /// </summary>
        private void UpdateReadStatus(string oldSelectedEntryId, string newSelectedEntryId)
        {
            try
            {
                if (!String.IsNullOrEmpty(oldSelectedEntryId) && OutlookMarkReadOnSelectionChange() &&
                    !oldSelectedEntryId.Equals(newSelectedEntryId))
                {
                    object item = Utils.GetItemFromEntryID(oldSelectedEntryId);
                    var unread =
                        (bool)Utils.OLLateBoundPropertyGetHelper(item, "UnRead");
                    if (unread == true)
                    {
                        Utils.OLLateBoundPropertySetHelper(item, "UnRead", false);
                    }
                }
            }
            catch (Exception ex) // eat it so we can at least search with Dorsaren in this case
            {
                log.Debug("Error updating read status", ex);
            }
        }

        /// <summary>
        /// Reads Outlook's PreviewDontMarkUntilChange preference from the current user's registry
        /// under the Office version key; for version 12 the key is
        /// Software\Microsoft\Office\12.0\Outlook\Preferences\. A nonzero value gives true and zero
        /// gives false, and the result is cached in markReadOnSelectionChange. A missing key or
        /// value returns true without caching, so the registry is read again on the next call.
        /// </summary>
        private bool OutlookMarkReadOnSelectionChange()
        {
            log.Info("OutlookMarkReadOnSelectionChange entered");
            if (markReadOnSelectionChange != null)
            {
                return (bool)markReadOnSelectionChange;
            }
            RegistryKey baseKey = null;
            RegistryKey subKey = null;

            try
            {
                var addin = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
                int version = addin.OutlookVersion;
                string keyName =
                    string.Format("Software\\Microsoft\\Office\\{0}.0\\Outlook\\Preferences\\", version);
                baseKey = Registry.CurrentUser;
                subKey = baseKey.OpenSubKey(keyName);
                if (subKey != null)
                {
                    object val = subKey.GetValue("PreviewDontMarkUntilChange");
                    if (val != null)
                    {
                        int value = (int)val;
                        markReadOnSelectionChange = (value == 0) ? false : true;
                        return (bool)markReadOnSelectionChange;
                    }
                }
            }
            finally
            {
                if (subKey != null)
                {
                    subKey.Close();
                }
                if (baseKey != null)
                {
                    baseKey.Close();
                }
            }

            return true;
        }

        /// <summary>
        /// Configures and starts the local search for the current conversation. The subject is
        /// taken from the selected item and stripped of one reply or forward prefix. If RunSearch
        /// reports failure, a page explains whether Windows Search is unavailable or the item has
        /// no conversation; otherwise the bubble browser is cleared so BuildConversation can write
        /// into a blank page.
        /// </summary>
        private void ExecuteSearch()
        {
            searching = true;
            try
            {
                if (string.IsNullOrEmpty(_mainConversationID))
                {
                    // Without a conversation ID the subject is the only criterion, so matching on
                    // it is forced and locked. Setting Checked here fires
                    // checkEditMatchOnSubject_CheckedChanged, which returns early because
                    // searching is true.
                    checkEditMatchOnSubject.Checked = true;
                    checkEditMatchOnSubject.Enabled = false;
                }
                else
                {
                    checkEditMatchOnSubject.Checked = _addin.Configuration.ConversationReaderMatchOnSubject;
                    checkEditMatchOnSubject.Enabled = true;
                }

                if (_searchModel == null)
                {
                    // The model and its handler are built once and later searches only clear it,
                    // so SearchComplete is subscribed a single time.
                    _searchModel = new SearchModel(this, true, false);
                    var searchHandler = new SearchHandler();
                    searchHandler.WebServiceProxy = _addin.WebServices;
                    searchHandler.MasterConfiguration = _addin.MasterConfiguration;
                    searchHandler.DefaultLocationStoreName = _addin.DefaultLocationStorename;
                    searchHandler.FolderNames = _addin.OutlookFolderNames;
                    _searchModel.SearchHandler = searchHandler;
                    _searchModel.UserConfiguration = _addin.MasterConfiguration.UserConfiguration;
                    _searchModel.UserGroups = _addin.MasterConfiguration.UserGroups;
                    _searchModel.SearchComplete += searchModel_SearchComplete;

                    _searchModel.AddCriteriaModel(conversationSearchModel);
                }
                else
                {
                    _searchModel.Clear();
                }

                // Searching is now done for a single matching conversation id or matching subject.
                _searchModel.SearchLocations = SearchLocations.GetLocalOnly();

                // Get Subject from current message
                if (!String.IsNullOrEmpty(_selectedId))
                {
                    _subjectOfSelectedItem = GetSubjectFromEntryID(_selectedId).Trim();
                }

                if (!String.IsNullOrEmpty(_subjectOfSelectedItem) && checkEditMatchOnSubject.Checked)
                {
                    if (_subjectOfSelectedItem.StartsWith("re:", StringComparison.InvariantCultureIgnoreCase) ||
                        _subjectOfSelectedItem.StartsWith("fw:", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Example: "RE: Budget" becomes " Budget" here and "Budget" after the Trim
                        // below. Only one prefix is removed, so "RE: FW: Budget" keeps "FW:
                        // Budget".
                        _subjectOfSelectedItem = _subjectOfSelectedItem.Substring(3, _subjectOfSelectedItem.Length - 3);
                    }
                    else if (_subjectOfSelectedItem.StartsWith("fwd:", StringComparison.InvariantCultureIgnoreCase))
                    {
                        _subjectOfSelectedItem = _subjectOfSelectedItem.Substring(4, _subjectOfSelectedItem.Length - 4);
                    }

                    _subjectOfSelectedItem = _subjectOfSelectedItem.Trim();

                    conversationSearchModel.ConversationID = _mainConversationID;
                    conversationSearchModel.Subject = _subjectOfSelectedItem;
                }
                else
                {
                    conversationSearchModel.ConversationID = _mainConversationID;
                }

                if (!_searchModel.RunSearch())
                {
                    var searchHandler = new SearchHandler();
                    // Kept in a field because BuildNoWDS picks its help link from the installed
                    // state.
                    wdsInstallState = searchHandler.WdsInstallState;
                    if (!wdsInstallState.Available)
                    {
                        BuildNoWDS();
                    }
                    else
                    {
                        ShowNoConversationID();
                    }
                }
                else
                {
                    webBrowserCollapsed.DocumentText = string.Empty;
                }
            }
            finally
            {
                searching = false;
            }
        }

        /// <summary>
        /// Returns the item's Subject through late binding, or an empty string when the item cannot
        /// be loaded.
        /// </summary>
        private string GetSubjectFromEntryID(string entryID)
        {
            string conversationSubject = string.Empty;
            object item = Utils.GetItemFromEntryID(entryID);
            if (item != null)
            {
                conversationSubject =
                    (Utils.OLLateBoundPropertyGetHelper(item, "Subject")) as string;
            }

            return conversationSubject;
        }

        /// <summary>
        /// Handles a finished search. Group searches only hide the spinner. Otherwise the selected
        /// message is given a place in the results, the list is filtered and rendered, the full
        /// view is filled if still blank, and the tagger is reloaded with the highlighted item's
        /// tags.
        /// </summary>
        private void searchModel_SearchComplete(SearchCompleteEventArgs e)
        {
            log.InfoFormat("Search complete {0}:{1}", _mainConversationID, _selectedId);

            if (e.Type == SearchType.GroupSearch)
            {
                pictureEditWaiting.Visible = false;
                return;
            }

            BindingList<SearchItem> foundItems = EnsureSelectedItemFound(_searchModel.ResultsList, _selectedId);
            _displayedSearchResults = BuildConversation(foundItems);

            // This fixes a bug where a dorsaren tag change causes the full view to go blank vs. displaying the first message.
            if (_expandoMode == ExpandoMode.Expanded && webBrowserFull.DocumentText == string.Empty)
            {
                DisplayFullItem();
            }

            pictureEditWaiting.Visible = false;

            ConversationReaderItemProvider itemProvider = CreateItemProvider();

            if (_currentSelectedBubbleSearchItem != null)
            {
                itemProvider.Tags = GetTagsFromEntryId(_currentSelectedBubbleSearchItem.EntryID);
            }
            else
            {
                itemProvider.Tags = string.Empty;
            }

            taggerModel.Load(itemProvider);
            tagger1.ReadStateFromModel();
        }

        /// <summary>
        /// Returns a copy of the results that contains the selected message. Each non-attachment
        /// result's entry ID, taken from its search URL, is compared with the target through
        /// Redemption, and the match becomes _currentSelectedBubbleSearchItem. If none matches, the
        /// item is loaded from Outlook, turned into a search item with a scrubbed preview and
        /// inserted at position 0. An empty target returns an empty list, which BuildConversation
        /// treats as nothing found.
        /// </summary>
        private BindingList<SearchItem> EnsureSelectedItemFound(BindingList<SearchItem> sourceList, string targetEntryId)
        {
            BindingList<SearchItem> outputList = new BindingList<SearchItem>(sourceList);

            if (string.IsNullOrEmpty(targetEntryId))
            {
                return new BindingList<SearchItem>();
            }

            // Cleared only after the empty check, so an empty target leaves the previous item in
            // place.
            _currentSelectedBubbleSearchItem = null;

            log.InfoFormat("Searching for item {0} in results", targetEntryId);

            foreach (SearchItem si in sourceList)
            {
                if (si.IsAttachment == false)
                {
                    string wdsItemId = SearchHandler.GetEntryIDFromWdsUrl(si.ItemURL);
                    if(rdoSession.CompareEntryIDs(wdsItemId, targetEntryId))
                    {
                        _currentSelectedBubbleSearchItem = si;

                        log.InfoFormat("Found item - wdsItemId:({0}))", wdsItemId);
                        break;
                    }
                    log.InfoFormat("Not same item - wdsItemId:({0}); subject:({1}); date:({2}))", wdsItemId, si.Subject, si.ItemDate);
                }
            }

            if (_currentSelectedBubbleSearchItem == null)
            {
                object item = null;
                try
                {
                    item = Utils.GetItemFromEntryID(targetEntryId);
                    if (item != null)
                    {
                        _currentSelectedBubbleSearchItem = LocalSearch.SearchItemFromItem(item);

                        if (_currentSelectedBubbleSearchItem != null)
                        {
                            _currentSelectedBubbleSearchItem.Preview =
                                RemoveHtmlCharacters(Utils.ScrubPreviewText(_currentSelectedBubbleSearchItem.Preview, 0));
                            outputList.Insert(0, _currentSelectedBubbleSearchItem);
                        }
                    }
                }
                finally 
                {
                    Utils.ReleaseCOMIfNotNull(item);
                }
            }

            return outputList;
        }

        /// <summary>
        /// Escapes only &lt; and &gt;, so a preview such as "a&lt;b&gt;" becomes
        /// "a&amp;lt;b&amp;gt;" and the brackets display as text; other characters pass through
        /// unchanged.
        /// </summary>
        private string RemoveHtmlCharacters(string text)
        {
            text = text.Replace("<","&lt;");
            text = text.Replace(">", "&gt;");
            
            return text;
        }

        /// <summary>
        /// Shows a single status page instead of the conversation. Collapsed mode writes it to the
        /// bubble browser; expanded mode hides the bubble pane and writes it to the full browser.
        /// Title, count and open button are then reset to match an empty result.
        /// </summary>
        private void ShowMessage(string htmlFormattedMessage)
        {
            log.Info("ShowMessage entered");

            if (_expandoMode == ExpandoMode.Collapsed)
            {
                webBrowserFull.DocumentText = string.Empty;
                webBrowserCollapsed.DocumentText = htmlFormattedMessage;
            }
            else
            {
                splitContainer.Panel1Collapsed = true;
                webBrowserCollapsed.DocumentText = string.Empty;
                webBrowserFull.DocumentText = htmlFormattedMessage;
            }

            UpdateTitle();
            // A count of 0 gives "0 messages" or "0 msgs"; the null list leaves the people label
            // as it was.
            UpdateMessageCountAndPeople(0, null);
            pictureEditWaiting.Visible = false;
            dorsarenSimpleButtonOpen.Enabled = false;
        }

        /// <summary>
        /// Status page used when the results are empty and there is no selected entry ID.
        /// </summary>
        private void ShowNoSelectedItem()
        {
            log.Info("ShowNoSelectedItem entered");

            StringBuilder htmlContent = new StringBuilder();

            MessageRenderer.BuildHTMLHeader(htmlContent, string.Empty, webBrowserCollapsed.Width);


            StartCurvedBox(htmlContent, true, true, true, true, 0);

            htmlContent.Append("<p class='normal_font no_margins'><span class='dorsaren_from_preview'>Sorry, the selected message cannot be displayed</span>");
            htmlContent.Append("<br/><span class='dorsaren_preview'>The message you selected cannot be displayed because it does not exist locally. It is possible you selected a message that is stored in TeamFeed.</span></p>");

            EndCurvedBox(htmlContent, true, true, 0);

            MessageRenderer.BuildHTMLFooter(htmlContent);
            ShowMessage(htmlContent.ToString());
        }

        /// <summary>
        /// Status page for an empty selection or a search that could not run for a conversation;
        /// the title becomes the reader's own name because there is no subject.
        /// </summary>
        private void ShowNoConversationID()
        {
            log.Info("ShowNoConversation entered");

            StringBuilder htmlContent = new StringBuilder();

            MessageRenderer.BuildHTMLHeader(htmlContent, string.Empty, webBrowserCollapsed.Width);
            StartCurvedBox(htmlContent, true, true, true, true, 0);

            htmlContent.Append("<p class='normal_font no_margins'><span class='dorsaren_from_preview'>No Conversation</span>");
            if (string.IsNullOrEmpty(_selectedId))
            {
                htmlContent.Append("<br/><span class='dorsaren_preview'>There is no email selected in Outlook.</span></p>");
            }
            else
            {
                htmlContent.Append("<br/><span class='dorsaren_preview'>The currently selected Outlook item is not part of a conversation.</span></p>");
            }

            // No preview or title to show
            _subjectOfSelectedItem = Resources.EM_Reader_Title;

            EndCurvedBox(htmlContent, true, true, 0);

            MessageRenderer.BuildHTMLFooter(htmlContent);

            ShowMessage(htmlContent.ToString());
        }

        private WdsInstallState wdsInstallState;
        
        /// <summary>
        /// Status page shown when Windows Search is unavailable; its help link depends on whether
        /// search is installed but not usable or not installed at all.
        /// </summary>
        private void BuildNoWDS()
        {
            log.Info("BuildNoWDS entered");

            StringBuilder htmlContent = new StringBuilder();

            MessageRenderer.BuildHTMLHeader(htmlContent, string.Empty, webBrowserCollapsed.Width);
            StartCurvedBox(htmlContent, true, true, true, true, 0);

            htmlContent.Append("<p class='normal_font no_margins'><span class='dorsaren_from_preview'>Windows Search Required</span>");
            htmlContent.Append("<br/><span class='dorsaren_preview'>The Dorsaren Conversation Reader requires Vista Search or Windows Desktop Search 3.01 or greater. ");
            htmlContent.AppendFormat("Click <a href='{0}'>here</a> to learn more.</span></p>", wdsInstallState.Installed?"http://www.vendor.example/support/wds-state.html":"http://www.vendor.example/support/need-wds.html");

            EndCurvedBox(htmlContent, true, true, 0);

            MessageRenderer.BuildHTMLFooter(htmlContent);

            ShowMessage(htmlContent.ToString());
        }

        /// <summary>
        /// Status page for a selected item that the search did not return.
        /// </summary>
        private void BuildNoInfo()
        {
            log.Info("BuildNoInfo entered - Id: " + _selectedId + " Subject: " + _subjectOfSelectedItem + " not found");

            StringBuilder htmlContent = new StringBuilder();

            MessageRenderer.BuildHTMLHeader(htmlContent, string.Empty, webBrowserCollapsed.Width);
            StartCurvedBox(htmlContent, true, true, true, true, 0);

            htmlContent.Append("<p class='normal_font no_margins'><span class='dorsaren_from_preview'>No Conversation Found</span>");
            htmlContent.Append("<br/><span class='dorsaren_preview'>The item you are looking for does not exist in the Windows Desktop Search index. ");
            htmlContent.Append("Either give the search indexer a little more time, or consider rebuilding the index if this occurs regularly.</span></p>");

            EndCurvedBox(htmlContent, true, true, 0);

            ShowMessage(htmlContent.ToString());
        }

        /// <summary>
        /// Reduces an address or display name to a short first name by cutting at '@', then '.',
        /// then a space, and trimming one quote at each end. Example: "'alpha.beta@host'" gives
        /// "'alpha.beta", then "'alpha", then "alpha". Null becomes an empty string.
        /// </summary>
        private string GetAndScrubFirstName(string name)
        {
            if (name == null) name = string.Empty;

            string from = name.Split('@')[0];
            from = from.Split('.')[0];
            from = from.Split(' ')[0];

            if (from.StartsWith("'"))
                from = from.Substring(1, from.Length - 1);

            if (from.EndsWith("'"))
                from = from.Substring(0, from.Length - 1);

            return from;
        }

        /// <summary>
        /// Begins a row of vanilla colors...
        /// </summary>
        private void StartCurvedBox(StringBuilder htmlContent, bool isFirstItem, bool isLastItem, bool isActive, bool isLineItem, int id)
        {
            // Inactive bubbles get the iborder class; active bubbles and non-bubble pages get
            // aborder.
            string borderStyle = (!isActive && isLineItem) ? "iborder" : "aborder";
            string bgColor = (isActive || !isLineItem) ? "active_bg" : "inactive_bg";

            string above_isInactive = "above_is_inactive_bg";

            // The first box gets top rounded corners (b2 to b6); later boxes get a connector (d2
            // to d6a) instead, each part tagged with the bubble number so SetCurrentItemBgColor
            // can restyle it.
            if (isFirstItem)
            {
                htmlContent.Append("<div><b class='b1'></b><b id='b2_" + id + "' class='b2 " + borderStyle + "'><b class='gp fl'></b><b class='gp fr'></b></b> <b id='b3_" +
                                   id +
                                   "' class='b3 " + borderStyle + "'> </b><b id='b4_" + id + "' class='b4 " + borderStyle + "'></b><b id='b5_" + id +
                                   "' class='b5 " + borderStyle + "' ></b><b id='b6_" +
                                   id +
                                   "' class='b6 " + borderStyle + "'><b class='gp fl'></b><b class='gp fr'></b></b></div>");
                htmlContent.Append("<div id='holder_" + id + "' class='holder " + bgColor + "'>");
            }
            else
            {
                // The holder above has to color itself based on what comes above it (inactive or nothing at all)
                htmlContent.Append("<div id='holder_above_3' class='holder " + above_isInactive + "'>");

                htmlContent.Append("<div><b class='d1'></b><b id='d2_" + id + "' class='d2 " + borderStyle + "'><b class='gp fl'></b><b class='gp fr'></b></b><b id='d3_" +
                                   id +
                                   "' class='d3 " + borderStyle + "'></b><b id='d4_" + id + "' class='d4 " + borderStyle + "'></b><b id='d5_" + id +
                                   "' class='d5 " + borderStyle + "' ></b><b id='d6_" +
                                   id +
                                   "' class='d6 " + borderStyle + "'></b><b id='d6a_" + id + "' class='d6 " + borderStyle + "'></b><b class='gp fl'></b><b class='gp fr'></b></div>");
            }

            // This content div and the holder div opened above are both left open for EndCurvedBox
            // to close.
            htmlContent.Append("<div id='content_" + id + "' class='content " + bgColor + "'>");
        }

        /// <summary>
        /// Closes the content and holder divs opened by StartCurvedBox, then draws bottom rounded
        /// corners (b6b to b2b) only after the last box.
        /// </summary>
        private void EndCurvedBox(StringBuilder htmlContent, bool isLastItem, bool isActive, int id)
        {
            htmlContent.Append("</div>");
            htmlContent.Append("</div>");

            if (isLastItem)
            {
                string borderStyle = isActive ? "aborder" : "iborder";
                htmlContent.Append("<div><b id='b6b_" + id + "' class='b6 " + borderStyle + "'><b class='gp fl'></b><b class='gp fr'></b></b><b id='b5b_" + id + "' class='b5 " +
                                   borderStyle + "'></b><b id='b4b_" + id + "' class='b4 " + borderStyle + "'></b><b id='b3b_" + id + "' class='b3 " + borderStyle + "'></b> <b id='b2b_" +
                                   id +
                                   "' class='b2 " + borderStyle + "'><b class='gp fl'></b><b class='gp fr'></b></b><b class='b1'></b></div>");
            }
        }

        /// <summary>
        /// Sets the header title from _subjectOfSelectedItem, stripping one reply or forward prefix
        /// and using a placeholder when the subject is empty. Below _minHeight, ResetControls hides
        /// the subject panel, so the subject goes into the people label instead.
        /// </summary>
        private void UpdateTitle()
        {
            if (_subjectOfSelectedItem == null)
            {
                _subjectOfSelectedItem = string.Empty;
            }
            else if (_subjectOfSelectedItem.ToLower().StartsWith("re:") ||
                     _subjectOfSelectedItem.ToLower().StartsWith("fw:"))
            {
                _subjectOfSelectedItem = _subjectOfSelectedItem.Substring(3, _subjectOfSelectedItem.Length - 3).Trim();
            }
            else if (_subjectOfSelectedItem.ToLower().StartsWith("fwd:"))
            {
                // Example: "Fwd: Plan" becomes "Plan"; "fwd:" is checked after the three-letter
                // prefixes because it does not start with "fw:".
                _subjectOfSelectedItem = _subjectOfSelectedItem.Substring(4, _subjectOfSelectedItem.Length - 4).Trim();
            }

            string subj;
            if (_subjectOfSelectedItem.Length < 1)
            {
                subj = Resources.EM_NoSubjectProxy;
            }
            else
            {
                subj = _subjectOfSelectedItem;
            }

            labelControlSummary.Text = subj;

            if (this.Height < _minHeight)
            {
                 labelControlBetween.Text = subj;
                 labelControlBetween.SuperTip = Utils.GetSimpleSuperTip("Subject: " + subj, Resources.EM_Reader_Title);
            }
            else
            {
                labelControlSummary.SuperTip = Utils.GetSimpleSuperTip("Subject: " + subj, Resources.EM_Reader_Title);
            }
        }

        /// <summary>
        /// Writes the message count and the participants. A count of 1 gives "1 message", 3 gives
        /// "3 messages", and reaching _maxMessages gives "First 200", with " messages" appended
        /// only when the control is wider than 470 pixels.
        /// </summary>
        private void UpdateMessageCountAndPeople(int messageCount, List<string> betweenPeople)
        {
            // The short word applies only between 371 and 379 pixels wide: at 375 a count of 3
            // gives "3 msgs".
            string msgStr = (this.Width < 380 && this.Width > _minWidth) ? " msg" : " message";

            if (messageCount == 1)
            {
                labelControlTotal.Text = "1" + msgStr;
            }
            else if (messageCount == _maxMessages)
            {
                labelControlTotal.Text = "First " + System.Convert.ToString(messageCount);
                if (this.Width > _minWidth + 100)
                {
                    labelControlTotal.Text += " messages";
                }
            }
            else
            {
                labelControlTotal.Text = System.Convert.ToString(messageCount) + msgStr + "s";
            }

            if (betweenPeople != null)
            {
                string peopleStr = string.Empty;
                foreach (string name in betweenPeople)
                {
                    // Names are joined with ", " and the trailing separator cut: "alpha", "beta"
                    // gives "alpha, beta".
                    peopleStr += name + ", ";
                }
                if (peopleStr.Length > 0)
                {
                    peopleStr = peopleStr.Substring(0, peopleStr.Length - 2);
                }

                string tooltip = "Conversation between: " + peopleStr;
                // In short layouts the people label holds the subject, so the participants go into
                // its tooltip only.
                if (this.Height < _minHeight)
                {
                    labelControlBetween.SuperTip =
                        Utils.GetSimpleSuperTip("Subject: " + labelControlBetween.Text + Environment.NewLine + Environment.NewLine + tooltip, Resources.EM_Reader_Title);
                }
                else
                {
                    labelControlBetween.Text = peopleStr;
                    labelControlBetween.SuperTip = Utils.GetSimpleSuperTip(tooltip, Resources.EM_Reader_Title);
                }
                
                // Lets make this whole panel clickable :)
                DevExpress.Utils.ToolTipSeparatorItem itemSep = new DevExpress.Utils.ToolTipSeparatorItem();
                // A separator and a click hint are appended to whichever tooltip was just set,
                // matching labelControlBetween_Click, which opens the message.
                labelControlBetween.SuperTip.Items.Add(itemSep);
                DevExpress.Utils.ToolTipItem itemTitle = new DevExpress.Utils.ToolTipTitleItem();
                itemTitle.Appearance.Image = Resources.RightArrow9x9;
                itemTitle.Appearance.Options.UseImage = true;
                itemTitle.ImageToTextDistance = 4;
                itemTitle.Text = "Click to open the email";
                labelControlBetween.SuperTip.Items.Add(itemTitle);
            }
        }
        
        /// <summary>
        /// Saves the subject-matching choice and rebuilds the conversation. Turning subject
        /// matching on also unchecks and disables the tag-future option, drawn grey, with its
        /// handler detached so no prompt or watched-list change occurs. Changes made by
        /// ExecuteSearch itself are ignored through the searching flag.
        /// </summary>
        private void checkEditMatchOnSubject_CheckedChanged(object sender, EventArgs e)
        {
            log.Info("checkEditMatchOnSubject_CheckedChanged");
            
            if (searching)
            {
                return;
            }

            if (checkEditMatchOnSubject.Checked == true)
            {
                try
                {
                    // Must disable this event handler because we don't want a checkedChanged fired when we load state :)
                    checkTagFutureConversations.CheckedChanged -= checkTagFutureConversations_CheckedChanged;
                    checkTagFutureConversations.Checked = false;
                }
                finally
                {
                    checkTagFutureConversations.CheckedChanged += checkTagFutureConversations_CheckedChanged;
                }
            }

            checkTagFutureConversations.ForeColor = checkEditMatchOnSubject.Checked ? Color.Gray : Color.FromArgb(33, 33, 33);
            checkTagFutureConversations.Enabled = !checkEditMatchOnSubject.Checked;

            _addin.Configuration.ConversationReaderMatchOnSubject = checkEditMatchOnSubject.Checked;
            BuildConversationById(_mainConversationID, _selectedId);
        }

        
        /// <summary>
        /// Resets all per-conversation state before a search: highlight, tagger (loaded with an
        /// empty provider), labels, blocked-pictures banner, open button, results and current item,
        /// and points the full view at the Outlook selection. With neither a selection nor a
        /// conversation ID it shows the no-conversation page and does not search. Expanded mode
        /// renders the selected message right away; collapsed mode shows the spinner until results
        /// arrive.
        /// </summary>
        private void PrepareUiForNewSearch()
        {
            _currentIdNum = -1;

            tagger1.Enabled = true;
            ConversationReaderItemProvider itemProvider = new ConversationReaderItemProvider(new List<SearchItem>(), -1);
            taggerModel.Load(itemProvider);
            tagger1.ReadStateFromModel();

            labelControlSummary.Text = string.Empty;
            labelControlSummary.SuperTip = null;

            labelControlBetween.Text = string.Empty;
            labelControlBetween.SuperTip = null;

            labelImagesBlocked.Visible = false;

            dorsarenSimpleButtonOpen.Enabled = false;

            _currentSelectedBubbleSearchItem = null;
            _displayedSearchResults = new List<SearchItem>();

            _currentDisplayedSearchItemId = _selectedId;
            _subjectOfSelectedItem = string.Empty;

            if (string.IsNullOrEmpty(_selectedId) && string.IsNullOrEmpty(_mainConversationID))
            {
                ShowNoConversationID();
                return;
            }

            if (_expandoMode == ExpandoMode.Expanded)
            {
                DisplayFullItem();
            }
            else
            {
                pictureEditWaiting.Visible = true;
            }

            log.InfoFormat("webBrowserCollapsed starting search {0}:{1}",
                                       _mainConversationID, _selectedId);
            ExecuteSearch();
        }

        /// <summary>
        /// Renders _currentSelectedBubbleSearchItem into the full pane and reloads the tagger with
        /// its tags. If that item is unknown but an entry ID is, the item is rebuilt from Outlook
        /// and its tags read in the same pass. The blocked-pictures banner follows the value
        /// RenderFullItem returns, and the title follows the item's subject; with no item at all
        /// the pane is only cleared.
        /// </summary>
        private void DisplayFullItem()
        {
            if (!string.IsNullOrEmpty(webBrowserFull.DocumentText))
            {
                webBrowserFull.DocumentText = string.Empty;
            }

            log.InfoFormat("Browser displaying item {0}:{1}", _mainConversationID, _currentDisplayedSearchItemId);
            string tags = string.Empty;

            // This should only happen when tags are updated via show item and the full view is open
            if (_currentSelectedBubbleSearchItem == null && _currentDisplayedSearchItemId != null && _currentDisplayedSearchItemId != string.Empty)
            {
                object item = null;
                try
                {
                    item = Utils.GetItemFromEntryID(_currentDisplayedSearchItemId);
                    if (item != null)
                    {
                        _currentSelectedBubbleSearchItem = LocalSearch.SearchItemFromItem(item);
                        tags = Tags.GetTagsFromItem(item);
                    }
                }
                finally
                {
                    Utils.ReleaseCOMIfNotNull(item);
                }
            }
            
            if (_currentSelectedBubbleSearchItem != null)
            {
                // Tags are read separately only when the rebuild above did not already supply
                // them.
                if (string.IsNullOrEmpty(tags))
                {
                    tags = GetTagsFromEntryId(_currentSelectedBubbleSearchItem.EntryID);
                }

                ConversationReaderItemProvider itemProvider = CreateItemProvider();
                itemProvider.Tags = tags;
                taggerModel.Load(itemProvider);
                tagger1.ReadStateFromModel();

                labelImagesBlocked.Visible = MessageRenderer.RenderFullItem(_currentSelectedBubbleSearchItem,
                    webBrowserFull.Width, _searchHandler, webBrowserFull);
                _subjectOfSelectedItem = _currentSelectedBubbleSearchItem.Subject;
                UpdateTitle();
            }
        }

        ///  <summary>
        /// Necessary because its annoying to have tagChanged() events saving the model while we're updating it from here
        ///  </summary>
        private void DisableTaggerLostFocusEvent()
        {
            tagger1.DisableLostFocusEvent();
            tagger1.EnableSaveOnLostFocus = false;
        }
        
        /// <summary>
        /// Counterpart of DisableTaggerLostFocusEvent; tagger1_OnTagConversation pairs the two in
        /// try/finally so saving on lost focus comes back even after an error.
        /// </summary>
        private void EnableTaggerLostFocusEvent()
        {
            tagger1.EnableLostFocusEvent();
            tagger1.EnableSaveOnLostFocus = true;
        }

        /// <summary>
        /// Adds or removes the conversation in the watched list. When the box is checked, only the
        /// conversation-level tags from the tagger are stored with the entry; when unchecked, the
        /// entry is removed with false as the second argument. An empty ID is logged and skipped.
        /// </summary>
        public void SaveTagFutureConversationsOption(string conversationID)
        {
            if (string.IsNullOrEmpty(conversationID))
            {
                log.Info("Couldn't get conversation ID from search item. Can't save 'tag future conversations'");
                return;
            }
                
            WatchedConversations watchedConvos = _addin.Configuration.WatchedConversations;

            if (checkTagFutureConversations.Checked)
            {
                List<Tag> allTagList = Tags.Split(tagger1.TagsString, Tagger.TagSeparators);

                bool hasHeaderPropertiesOrErrors = false;
                // The ref flag is required by FilterConversationTags but is not read afterwards.
                List<Tag> conversationTagsOnly = Tags.FilterConversationTags(allTagList, ref hasHeaderPropertiesOrErrors);

                string tagsString = Tags.Join(conversationTagsOnly, Tagger.TagSeparators);

                watchedConvos.AddOrUpdate(new WatchedConversation(conversationID, tagsString));
            }
            else
            {
                // Remove the tags that were applied. Don't remove the monkey reference.
                watchedConvos.Remove(conversationID, false);
            }
        }
        
        /// <summary>
        /// Hides the inherited Focus and sends focus to the tag editor instead.
        /// </summary>
        public void Focus()
        {
            tagger1.Focus();
        }

        /// <summary>
        /// Stores tags and splitter state before raising CloseClick.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            OnClose();
            if (CloseClick != null)
                CloseClick(sender, e);
            
        }

        /// <summary>
        /// Turns off lost-focus saving, applies the tagger text to the model directly, shows the
        /// explorer's reading pane reader again when this reader is embedded, and saves the
        /// splitter position. Lost-focus saving is not turned back on here.
        /// </summary>
        public void OnClose()
        {
            // Prevent save on focus from being fired while tags are up for edit
            DisableTaggerLostFocusEvent();

            // Deal with save on focus without saving changes out of interest for performance.
            // That's because there already should be a save on single selection change, which is now happening...
            // We send in false so that we don't wait for it twice.
            string tagsString = tagger1.TagsString;
            taggerModel.ApplyTags(tagsString, false, false);
            
            if (_isHookedToSelectionChange && _addin != null)
            {
                _addin.formsManagerHandler.ShowExplorerReader(
                    AddinExpress.OL.ADXOlExplorerLayout.Unknown, true);
            }

            StoreSplitterPosition();
        }

        /// <summary>
        /// Hiding saves only the splitter position; tags are left to the usual lost-focus save.
        /// </summary>
        public void OnHide()
        {
            StoreSplitterPosition();
        }

        /// <summary>
        /// Handles the tag-future checkbox. Standard edition cannot enable it and gets an upgrade
        /// prompt; enabling may ask for confirmation, and anything but OK unchecks the box. The
        /// choice is saved to the watched list, the tagger's provider is rebuilt for the new scope,
        /// and when enabled the current tags are persisted and all tag actions applied to every
        /// displayed message.
        /// </summary>
        private void checkTagFutureConversations_CheckedChanged(object sender, EventArgs e)
        {
            if (IsStandardEdition() && checkTagFutureConversations.Checked)
            {
                ShowUpgradeToProMessage();
                // The handler stays attached, so setting Checked back to false can run it again on
                // the unchecked path, which removes the conversation from the watched list.
                checkTagFutureConversations.Checked = false;
                return;
            }

            if (checkTagFutureConversations.Checked)
            {
                DialogResultEx displayMessage = MessageAndProgressForm.ShowIfPropertySet("ShowTagConversationPrompt", DialogResultEx.OK, Resources.EM_Tag_Conversation_Messages,
                                                                Resources.EM_Tag_Conversation_Caption, MessageBoxButtonsEx.OKCancel, MessageBoxIcon.Asterisk);
                if (displayMessage != DialogResultEx.OK) 
                {
                    checkTagFutureConversations.Checked = false;
                    return;
                }
            }
            
            SaveTagFutureConversationsOption(_mainConversationID);

            // Since checkBox behaviour changed we need to reset the item provider based on the new user preferences
            var itemProvider = CreateItemProvider();
            taggerModel.ItemProvider = itemProvider;
            tagger1.ReadStateFromModel();

            // Update changes we did to tags after applying checkbox change
            if (checkTagFutureConversations.Checked)
            {
                tagger1.DiffAndPersistTagsNow(true);
                tagger1.ApplyTagActionsNow(Domain.TagActions.Actions.All);
            }
        }

        /// <summary>
        /// Opens the purchase page in the default browser when the user answers Yes.
        /// </summary>
        private void ShowUpgradeToProMessage()
        {
            DialogResultEx upgrade = MessageAndProgressForm.Show(Resources.EM_ProfessionalFeature_Text,
                                                                 Resources.EM_ProfessionalFeature,
                                                                 MessageBoxButtonsEx.YesNo,
                                                                 MessageBoxIcon.Question);

            if (upgrade == DialogResultEx.Yes)
            {
                Process.Start("http://www.vendor.example/buy.html");
            }
        }

        /// <summary>
        /// Standard edition means the add-in's mail manager does not report the professional
        /// edition.
        /// </summary>
        private bool IsStandardEdition()
        {
            return !_addin.MailManager.ProEdition;
        }

        #region Window controls resizing and pinning

        /// <summary>
        /// Releases the Redemption session, logging any failure, then removes the selection handler
        /// using the same explorerId as HookupSelectionChangeEvent.
        /// </summary>
        private void ConversationReader_Disposed(object sender, EventArgs e)
        {
            try
            {
                Utils.ReleaseCOMIfNotNull(rdoSession);
            }
            catch (Exception ex)
            {
                log.Error("Error releaseing RDO Session", ex);
            }
            
            if (_addin != null)
            {
                _addin.OutlookEventsHandler.GetExplorerInstanceData(explorerId).SelectionChangeEvent -=
                    OutlookEvents_ExplorerSelectionChangeHandler;
            }
        }

        /// <summary>
        /// Collapsed hides the full-message pane (Panel2 of the split); expanded shows it.
        /// </summary>
        private void SetExpandoModeUI()
        {
            if (_expandoMode == ExpandoMode.Collapsed)
            {
                splitContainer.Panel2Collapsed = true;
            }
            else
            {
                splitContainer.Panel2Collapsed = false;
            }
        }
        #endregion

        #region Lock and Help Buttons

        private void dorsarenSimpleButtonHelp_Click(object sender, EventArgs e)
        {
            HelpSystem.HelpTopicView("Reader");
        }

        /// <summary>
        /// Toggles whether explorer selection changes are ignored; SetupLockModeVisuals may then
        /// force ignoring back on.
        /// </summary>
        private void buttonLock_Click(object sender, EventArgs e)
        {
            _ignoreExplorerSelectionChange = !_ignoreExplorerSelectionChange;

            SetupLockModeVisuals();
        }

        /// <summary>
        /// With a floating reader and the explorer's reading pane reader both in play, only the
        /// explorer reader follows selection changes.
        /// </summary>
        private void SetupLockModeVisuals()
        {
            log.Info("SetupLockModeVisuals entered");
            if (!_isHookedToSelectionChange && _addin != null &&
                _addin.formsManagerHandler.IsExplorerReaderInPlay())
            {
                _ignoreExplorerSelectionChange = true;
            }
        }

        #endregion

        /// <summary>
        /// Any resize redoes the layout; ResetControls does nothing until SetupReadingPaneMode has
        /// finished.
        /// </summary>
        private void ConversationReader_Resize(object sender, EventArgs e)
        {
            ResetControls();
        }

        /// <summary>
        /// Saves the expanded or collapsed state under the key for the current mode, only when
        /// running inside the add-in.
        /// </summary>
        private void StoreExpandoState()
        {
            if (_addin != null)
            {
                if(_isFloatingMode)
                {
                    // Cache in app.config
                    ApplicationConfiguration.GetInstance().FloatingReaderExpanded = _expandoMode == ExpandoMode.Expanded;
                }
                else
                {
                    // Cache in app.config
                    ApplicationConfiguration.GetInstance().EmbeddedReaderExpanded = _expandoMode == ExpandoMode.Expanded;
                }
            }
        }

        /// <summary>
        /// Saves the splitter distance for the current mode, and only in expanded mode, because the
        /// split pane is hidden otherwise.
        /// </summary>
        private void StoreSplitterPosition()
        {
            if (_expandoMode == ExpandoMode.Expanded)
            {
                var appConfig = ApplicationConfiguration.GetInstance();
                if (_isFloatingMode)
                {
                    // Cache in app.config
                    appConfig.ReaderSplitterPositionFloating = splitContainer.SplitterDistance;
                }
                else
                {
                    // Cache in app.config
                    appConfig.ReaderSplitterPositionEmbedded = splitContainer.SplitterDistance;
                }
            }
        }

        /// <summary>
        /// Applies the cached splitter distance in expanded mode; zero or a value larger than the
        /// container becomes a quarter of its size along the split. Example: a vertical split 400
        /// wide with a cached 0 gets 100, and that value replaces _origSplitterPos for later
        /// resizes.
        /// </summary>
        private void SetSplitterPosition()
        {
            if (_expandoMode == ExpandoMode.Expanded)
            {
                if (splitContainer.Orientation == Orientation.Vertical)
                {
                    if (_origSplitterPos == 0 || _origSplitterPos > splitContainer.Width)
                    {
                        _origSplitterPos = splitContainer.Width/4;
                    }
                }
                else
                {
                    if (_origSplitterPos == 0 || _origSplitterPos > splitContainer.Height)
                    {
                        _origSplitterPos = splitContainer.Height/4;
                    }
                }

                splitContainer.SplitterDistance = _origSplitterPos;
            }
        }

        /// <summary>
        /// Lays out the reader for its current size. The split is horizontal when the area is
        /// taller than wide and vertical otherwise. Below _minHeight the subject panel is hidden
        /// and the split moves up into its place; when the tagger is hidden the split fills the
        /// space left by the footer. Label fonts shrink below _minWidth.
        /// </summary>
        private void ResetControls()
        {
            if (!_isFinishedInitializing) return;

            log.Info("ResetControls on reader");
            
            if (splitContainer.Height > splitContainer.Width)
            {
                // Its taller than wide, so show messages on top of the tagger box
                if(splitContainer.Orientation != Orientation.Horizontal) splitContainer.Orientation = Orientation.Horizontal;
            }
            else
            {
                // Its wider than tall, so show messages to the left of tagger box
                if (splitContainer.Orientation != Orientation.Vertical) splitContainer.Orientation = Orientation.Vertical;
            }

            SetSplitterPosition();

            // One row of checkboxes is used when the control is short, wider than 370 or narrower
            // than 230; otherwise they stack on two rows. Example: 300 wide and 400 tall matches
            // none of these, so the two-row branch below runs; 500 wide uses one row.
            if (this.Height < _minHeight || this.Width > _minWidth || this.Width < _startHorizontalScrollWidth)
            {
                checkTagFutureConversations.Left = checkEditMatchOnSubject.Left + checkEditMatchOnSubject.Width;

                checkEditMatchOnSubject.Top = 3;
                checkTagFutureConversations.Top = checkEditMatchOnSubject.Top;

                labelControlTotal.Top = 2;
                labelControlTotal.Left = dorsarenSimpleButtonRefresh.Left - labelControlTotal.Width - 3;

                if (this.Width < _startHorizontalScrollWidth)
                {
                    // Narrower than 230 pixels, the footer scrolls over a 390-pixel virtual width
                    // and grows by the height of a horizontal scroll bar.
                    xtraScrollableTaggerControls.AutoScrollMinSize = new Size(_autoScrollWidth, 0);
                    xtraScrollableTaggerControls.AutoScroll = true;
                    xtraScrollableTaggerControls.Height = _xtraScrollableTaggerControlsNormalHeight + SystemInformation.HorizontalScrollBarHeight;
                    // The count label's word is swapped by plain text replacement to match the
                    // width, as in "3 msgs" and "3 messages".
                    labelControlTotal.Text = labelControlTotal.Text.Replace("msg","message");
                }
                else
                {
                    xtraScrollableTaggerControls.AutoScroll = false;
                    xtraScrollableTaggerControls.Height = _xtraScrollableTaggerControlsNormalHeight;
                    if (this.Width < _autoScrollWidth)
                    {
                        labelControlTotal.Text = labelControlTotal.Text.Replace("message", "msg");
                    }
                    else
                    {
                        labelControlTotal.Text = labelControlTotal.Text.Replace("msg", "message");;
                    }
                }
            }
            else
            {
                xtraScrollableTaggerControls.Height = _xtraScrollableTaggerControlsNarrowHeight;
                xtraScrollableTaggerControls.AutoScroll = false;

                checkEditMatchOnSubject.Top = 21;
                checkTagFutureConversations.Top = 3;
                checkTagFutureConversations.Left = checkEditMatchOnSubject.Left;
                labelControlTotal.Top = 20;
                labelControlTotal.Left = panelControlFooter.Width - labelControlTotal.Width - 4;

                labelControlTotal.Text = labelControlTotal.Text.Replace("msg","message");
            }

            // The footer is pinned to the bottom edge once its height is chosen.
            xtraScrollableTaggerControls.Top = this.Height - xtraScrollableTaggerControls.Height;

            if (this.Height < _minHeight)
            {
                splitContainer.Top = panelControlSubject.Top;
                panelControlSubject.Visible = false;
            }
            else
            {
                splitContainer.Top = panelControlSubject.Top + panelControlSubject.Height;
                panelControlSubject.Visible = true;
            }

            if (!_showTagger)
            {
                splitContainer.Height = this.Height - splitContainer.Top;
                xtraScrollableTaggerControls.Visible = false;
                dorsarenSimpleButtonExpando.Visible = true;
                pictureEditWaiting.Left = dorsarenSimpleButtonExpando.Left - pictureEditWaiting.Width;
            }
            else
            {
                splitContainer.Height = this.Height - splitContainer.Top - xtraScrollableTaggerControls.Height;
                xtraScrollableTaggerControls.Visible = true;
                dorsarenSimpleButtonExpando.Visible = false;
                pictureEditWaiting.Left = buttonClose.Left - pictureEditWaiting.Width;
            }

            if (this.Width < _minWidth)
            {
                // New Font objects replace the label fonts on every resize.
                labelControlBetween.Font = new Font("Tahoma", 10.0f, FontStyle.Regular, GraphicsUnit.Pixel);
                labelControlSummary.Font = new Font("Tahoma", 13.0f, FontStyle.Bold, GraphicsUnit.Pixel);
            }
            else
            {
                labelControlBetween.Font = new Font("Tahoma", 11.0f, FontStyle.Regular, GraphicsUnit.Pixel);
                labelControlSummary.Font = new Font("Tahoma", 15.0f, FontStyle.Bold, GraphicsUnit.Pixel);
            }
        }

        /// <summary>
        /// Appends one bubble: a clickable zone, an optional attachment icon, sender, relative date
        /// and a shortened preview. Clicking the zone shows the message in the full pane when
        /// expanded or opens it in Outlook when collapsed; the attachment icon opens it in both
        /// modes. Each link carries idNum so the clicked bubble can be highlighted.
        /// </summary>
        private void RenderPreviewItem(StringBuilder htmlContent, int idNum, SearchItem searchItem, bool isActive, bool isFirstItem, bool isLastItem)
        {
            string clickUrl = string.Empty;
            // Segments follow the order HandleNavigationEvent reads: command marker, IsLocal,
            // ItemURL, then the bubble number.
            string openUrl = string.Format(";{0};{1};{2};{3}", _openItemCommand, searchItem.IsLocal, searchItem.ItemURL, idNum);

            if (_expandoMode == ExpandoMode.Expanded)
            {
                clickUrl = string.Format(";{0};{1};{2};{3}",_showItemCommand,searchItem.IsLocal,searchItem.ItemURL, idNum);
            }
            else
            {
                clickUrl = openUrl;
            }

            StartCurvedBox(htmlContent, isFirstItem, isLastItem, isActive, true, idNum);

            string customToolTip = string.Empty;
            // The active bubble in expanded mode gets no tooltip, since it is already in the full
            // pane.
            if (!isActive || _expandoMode == ExpandoMode.Collapsed)
            {
                customToolTip = (_expandoMode == ExpandoMode.Expanded) ? " title='" + Resources.EM_Reader_SeeMoreToolTip + "'" : " title='" + Resources.EM_Reader_OpenMsgToolTip + "'";
            }
            string cursorStyle = (_expandoMode == ExpandoMode.Expanded && isActive) ? "default" : "pointer";

            htmlContent.Append("<div id='onClick_" + idNum + "' class='onclick_zone' style='cursor:" + cursorStyle +"' onclick=\"window.location=\'" + clickUrl + "\';\"" + customToolTip + ">");

            // Build a div with an img nested inside it, where the img has an onclick event that opens the message
            if (searchItem.HasAttachments)
            {
                htmlContent.Append("<div class='small_attachment'>");
                htmlContent.Append("<span><img onclick=\"window.location=\'" + openUrl + "\'\" alt='Click to see attachments'");
                htmlContent.Append(" align='absbottom' src='" + Utils.GetAssemblyPath() + "ReaderImages/AttachmentFlagSml.gif'></span></div>");
            }

            // The sender is HTML-encoded; the preview below only has angle brackets escaped.
            htmlContent.Append("<span class='dorsaren_from_preview'>" + System.Net.WebUtility.HtmlEncode(searchItem.From) + "&nbsp;</span>");

            string friendlyDate = Utils.TimeAgo(searchItem.ItemDate, false);

            htmlContent.Append("<span class='dorsaren_time'>");
            htmlContent.Append(friendlyDate + "&nbsp;</span>");

            if (searchItem.Preview != null && !string.IsNullOrEmpty(searchItem.Preview))
            {
                if (isActive)
                {
                    htmlContent.Append("<span class='dorsaren_preview_current'>");
                }
                else
                {
                    htmlContent.Append("<span class='dorsaren_preview'>");
                }
                // Example: a 150-character preview with a limit of 110 shows its first 110
                // characters followed by "...".
                if (searchItem.Preview.Length > _maxPreviewLength)
                {
                    htmlContent.Append(RemoveHtmlCharacters(searchItem.Preview.Substring(0, _maxPreviewLength)) + "...</span>");
                }
                else
                {
                    htmlContent.Append(RemoveHtmlCharacters(searchItem.Preview) + "</span>");
                }
            }

            htmlContent.Append("</div>"); // end of this div
            EndCurvedBox(htmlContent, isLastItem, isActive, idNum);
        }

        /// <summary>
        /// Turns search results into the rendered bubble list and returns the messages shown. Empty
        /// input produces a status page. Results are kept when local, not attachments, outside the
        /// outbox, unique by entry ID, and either in the current conversation or, with subject
        /// matching, sharing its subject; at most _maxMessages are kept. Preview length is sized to
        /// the browser, kept items are rendered while participant names are collected, and
        /// exceptions are logged, returning the list built so far.
        /// </summary>
        private List<SearchItem> BuildConversation(BindingList<SearchItem> searchItems)
        {
            log.Info("BuildConversation entered");

            List<SearchItem> finalSearchItems = new List<SearchItem>();
            // Progress text appears only for lists larger than 30 items.
            const int thresholdForPopulatingStatusBar = 30;
            
            if (searchItems.Count < 1)
            {
                if (string.IsNullOrEmpty(_selectedId))
                {
                    ShowNoSelectedItem();
                }
                else
                {
                    BuildNoInfo();
                }

                return finalSearchItems;
            }
            
            dorsarenSimpleButtonOpen.Enabled = true;

            if (string.IsNullOrEmpty(_subjectOfSelectedItem))
            {
                // With no subject yet, the first result's subject is used for the title and for
                // subject comparison.
                _subjectOfSelectedItem = searchItems[0].Subject;
            }

            if (_expandoMode == ExpandoMode.Collapsed)
            {
                UpdateTitle();
            }

            try
            {
                var htmlContent = new StringBuilder();
                float progressMilestone = searchItems.Count;
                const int renderLimit = _maxMessages;
                
                if (progressMilestone > renderLimit) progressMilestone = renderLimit;

                // More than 10 items shows the spinner while loading.
                if (progressMilestone > 10)
                {
                    pictureEditWaiting.Visible = true;
                }

                var uniqueItems = new List<string>();

                MessageRenderer.BuildHTMLHeader(htmlContent, string.Empty, webBrowserCollapsed.Width);

                log.Info("BuildConversation - processing items");

                // Items whose URL contains the outbox folder name between slashes are skipped,
                // leaving unsent messages out of the list.
                string contains = "/" + _addin.OutlookFolderNames.outbox + "/";

                foreach (var searchItem in searchItems)
                {
                    if (searchItem.Subject == null)
                    {
                        searchItem.Subject = string.Empty;
                    }

                    // Progress updates at each multiple of 10 collected items. Example: with 45
                    // results and 20 collected, the label reads "Loading... 44%", and Update
                    // repaints it during the loop.
                    if ((uniqueItems.Count % 10) == 0 && progressMilestone > thresholdForPopulatingStatusBar)
                    {
                        var loadedCount = (float)uniqueItems.Count;
                        
                        labelControlTotal.Text = "Loading... " + string.Format("{0:0%}", loadedCount / progressMilestone);
                        Update();
                        
                    }

                    if (searchItem.IsLocal && !searchItem.IsAttachment &&
                        searchItem.ItemURL.IndexOf(contains, StringComparison.InvariantCultureIgnoreCase) == -1)
                    {
                        var entryId = Utils.GetEntryIdFromSearchItem(searchItem);
                        if (!uniqueItems.Contains(entryId))
                        {
                            // Items in the current conversation are kept whatever their subject.
                            if (!string.IsNullOrEmpty(_mainConversationID)
                                && _mainConversationID == searchItem.ConversationID)
                            {
                                
                                // Found a message to add to the list
                                uniqueItems.Add(entryId);
                                finalSearchItems.Add(searchItem);
                            }
                            else if (checkEditMatchOnSubject.Checked)
                            {
                                if (searchItem.Subject.Trim() == _subjectOfSelectedItem)
                                {
                                    // Found a message to add to the list
                                    uniqueItems.Add(entryId);
                                    finalSearchItems.Add(searchItem);
                                }
                                else
                                {
                                    // Handle exchange fwd should find search items without it,
                                    // and fwd subjects without 'fwd' should find exchange ones with it
                                    string[] splitBySeperator = searchItem.Subject.Split(':');

                                    // Example: "FW: Budget" splits into "FW" and " Budget";
                                    // dropping "FW:" and trimming leaves "Budget", which matches a
                                    // selected subject of "Budget".
                                    if (splitBySeperator.Length > 1)
                                    {
                                        string subjectWithoutSeperator =
                                            searchItem.Subject.Substring(splitBySeperator[0].Length + 1,
                                                                         searchItem.Subject.Length -
                                                                         (splitBySeperator[0].Length + 1)).Trim();
                                        if (subjectWithoutSeperator == _subjectOfSelectedItem)
                                        {
                                            // Found a message to add to the list
                                            uniqueItems.Add(entryId);
                                            finalSearchItems.Add(searchItem);
                                        }
                                    }
                                }

                            }

                            // The cap counts kept messages, not raw results.
                            if (uniqueItems.Count == _maxMessages)
                            {
                                break;
                            }
                        }
                    }
                }

                log.Info("BuildConversation: " + finalSearchItems.Count + " of " + searchItems.Count + " items selected to show");

                bool isActive = false;

                progressMilestone = finalSearchItems.Count;

                // The area is divided by 1000 in integer arithmetic, then per kept message.
                // Example: 400 by 225 gives 90; with 3 messages that is 30, which is not above 30,
                // so the limit becomes 100 characters.
                float editMinimumWidth = (webBrowserCollapsed.Width * webBrowserCollapsed.Height) / 1000;
                if (progressMilestone > 0)
                {
                    editMinimumWidth = editMinimumWidth / progressMilestone;

                    if (editMinimumWidth > 80) _maxPreviewLength = 295;
                    else if (editMinimumWidth > 60) _maxPreviewLength = 220;
                    else if (editMinimumWidth > 50) _maxPreviewLength = 180;
                    else if (editMinimumWidth > 40) _maxPreviewLength = 140;
                    else if (editMinimumWidth > 30) _maxPreviewLength = 120;
                    else if (editMinimumWidth > 20) _maxPreviewLength = 100;
                    else if (editMinimumWidth > 10) _maxPreviewLength = 75;
                    else if (editMinimumWidth > 5) _maxPreviewLength = 60;
                    else if (editMinimumWidth > 4) _maxPreviewLength = 50;
                    else if (editMinimumWidth > 3) _maxPreviewLength = 40;
                    else _maxPreviewLength = 30;
                }

                // The limit is raised to the characters one line can hold when that is larger.
                // Example: 400 pixels at 6.3 gives 63, which does not beat 100.
                double avgCharWidth = webBrowserCollapsed.Width < 350 ? 7.0 : 6.3;

                int editPreviews = Convert.ToInt32(webBrowserCollapsed.Width / avgCharWidth);
                if (editPreviews > _maxPreviewLength)
                {
                    _maxPreviewLength = editPreviews;
                }

                var nameParts = new List<string>();
                
                int index = 0;
                foreach (var searchItem in finalSearchItems)
                {
                    index++;

                    if ((index % 10) == 0 && progressMilestone > thresholdForPopulatingStatusBar)
                    {
                        var renderedCount = (float)index;
                        
                        labelControlTotal.Text = "Rendering... " + string.Format("{0:0%}", renderedCount / progressMilestone);
                        Update();
                        
                    }

                    isActive = false;

                    // Reference equality: the highlighted bubble is the same object found or
                    // inserted by EnsureSelectedItemFound.
                    if (searchItem == _currentSelectedBubbleSearchItem)
                    {
                        isActive = true;
                        // _currentIdNum becomes that item's one-based number, so CurrentIndex
                        // points at it in the returned list.
                        _currentIdNum = index;
                    }

                    // The last bubble is recognized by comparing index with the kept count held in
                    // progressMilestone.
                    RenderPreviewItem(htmlContent, index, searchItem, isActive, index==1, index==progressMilestone);

                    string from = string.Empty;

                    char[] delims = new char[] { ';', ',' };

                    // Names from From, To and Cc are split on ';' or ',' and reduced to first
                    // names, keeping each name's first occurrence.
                    if (!string.IsNullOrEmpty(searchItem.From))
                    {
                        var nameList = TagTextBoxSelector.SplitString(searchItem.From, delims);
                        foreach (var person in nameList)
                        {
                            from = GetAndScrubFirstName(person);

                            if (!nameParts.Contains(from))
                            {
                                nameParts.Add(from);
                            }
                        }
                    }

                    if (!string.IsNullOrEmpty(searchItem.To))
                    {
                        var nameList = TagTextBoxSelector.SplitString(searchItem.To, delims);
                        foreach (var person in nameList)
                        {
                            from = GetAndScrubFirstName(person);

                            if (!nameParts.Contains(from))
                            {
                                nameParts.Add(from);
                            }
                        }
                    }

                    if (!string.IsNullOrEmpty(searchItem.Cc))
                    {
                        var nameList = TagTextBoxSelector.SplitString(searchItem.Cc, delims);
                        foreach (var person in nameList)
                        {
                            from = GetAndScrubFirstName(person);

                            if (!nameParts.Contains(from))
                            {
                                nameParts.Add(from);
                            }
                        }
                    }
                }

                UpdateMessageCountAndPeople(finalSearchItems.Count, nameParts);

                // The list pane is hidden only when one message or none is shown in embedded
                // expanded mode, since the full pane already shows it.
                if (progressMilestone > 1 || _expandoMode == ExpandoMode.Collapsed || _isFloatingMode)
                {
                    MessageRenderer.BuildHTMLFooter(htmlContent);

                    //only allow us to rerender once
                    if (webBrowserCollapsed != null
                        && (webBrowserCollapsed.Url != null && "about:blank".Equals(webBrowserCollapsed.Url.AbsoluteUri)))
                    {
                        // The list is written only while the browser is on about:blank, as after
                        // ExecuteSearch clears it; otherwise the earlier rendering stays.
                        webBrowserCollapsed.DocumentText = htmlContent.ToString();
                    }
                    else
                    {
                        log.Info("Preview rendered already");
                    }
                    splitContainer.Panel1Collapsed = false;
                }
                else
                {
                    splitContainer.Panel1Collapsed = true;
                }

                log.Info("BuildConversation: " + finalSearchItems.Count + " of " + searchItems.Count + " items rendered");
            }
            catch (Exception ex)
            {
                log.Info("Reader exception: ", ex);
            }

            return finalSearchItems;
        }

        /// <summary>
        /// Hover colors for the banner; MouseLeave restores the colors set at design time.
        /// </summary>
        private void labelImagesBlocked_MouseEnter(object sender, EventArgs e)
        {
            labelImagesBlocked.BackColor = Color.FromArgb(255, 189, 105);
            labelImagesBlocked.ForeColor = Color.Black;
        }

        private void labelImagesBlocked_MouseLeave(object sender, EventArgs e)
        {
            labelImagesBlocked.BackColor = Color.FromArgb(194, 217, 240);
            labelImagesBlocked.ForeColor = Color.FromArgb(94, 65, 158);
        }

        /// <summary>
        /// Downloads the blocked pictures for the current message, renders it again and hides the
        /// banner; nothing happens without a current item.
        /// </summary>
        private void barButtonDownloadBlockedImages_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (_currentSelectedBubbleSearchItem != null)
            {
                MessageRenderer.UnblockImages(_currentSelectedBubbleSearchItem, _searchHandler);
                MessageRenderer.RenderFullItem(_currentSelectedBubbleSearchItem, webBrowserFull.Width, _searchHandler, webBrowserFull);
                labelImagesBlocked.Visible = false;
            }
        }

        /// <summary>
        /// Any mouse button opens the menu with the download and how-to entries at the pointer.
        /// </summary>
        private void labelImagesBlocked_MouseDown(object sender, MouseEventArgs e)
        {
            blockedImagesPopupMenu.ShowPopup(Control.MousePosition);
        }

        /// <summary>
        /// Picks the how-to text by Outlook major version: 11 and 12 have their own texts and every
        /// other version uses the third one.
        /// </summary>
        private void barButtonHowTo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddinModule addin = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            string howToInfo = string.Empty;

            if (addin.OutlookVersion == 11)
            {
                howToInfo = Resources.EM_HowToDownloadHtmlPicsOl2003;
            }
            else if (addin.OutlookVersion == 12)
            {
                howToInfo = Resources.EM_HowToDownloadHtmlPicsOl2007;
            }
            else 
            {
                // This will still work for outlook 14.0 (2010) and likely carry forward
                howToInfo = Resources.EM_HowToDownloadHtmlPicsOl2010;
            }
            MessageAndProgressForm.Show(howToInfo, Resources.EM_HowToAutoDownloadPics, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// The button shows the mode a click switches to: compact-mode icon and tooltip while
        /// expanded, normal-mode ones while collapsed.
        /// </summary>
        private void SetModeButton()
        {
            if (_expandoMode == ExpandoMode.Expanded)
            {
                dorsarenSimpleButtonMode.Image = Resources.ReaderModeNormal16x16;
                dorsarenSimpleButtonMode.SuperTip = Utils.GetSimpleSuperTip("Click for Compact Mode");
            }
            else
            {
                dorsarenSimpleButtonMode.Image = Resources.ReaderModeCompact16x16;
                dorsarenSimpleButtonMode.SuperTip = Utils.GetSimpleSuperTip("Click for Normal Mode");
            }
        }

        /// <summary>
        /// Flips between expanded and collapsed, updates the button and panes, saves the state,
        /// then rebuilds because bubble links differ between the modes.
        /// </summary>
        private void dorsarenSimpleButtonMode_Click(object sender, EventArgs e)
        {
            log.Info("dorsarenSimpleButtonMode_Click entered");
            if (_expandoMode == ExpandoMode.Expanded)
            {
                _expandoMode = ExpandoMode.Collapsed;
            }
            else
            {
                _expandoMode = ExpandoMode.Expanded;
            }

            SetModeButton();
            SetExpandoModeUI();
            StoreExpandoState();
            BuildConversationById(_mainConversationID, _selectedId);
        }

        /// <summary>
        /// In expanded mode with a displayed message, refresh keeps that message; otherwise it
        /// reloads the Outlook selection. The chosen ID becomes _selectedId through
        /// SaveSearchState.
        /// </summary>
        private void dorsarenSimpleButtonRefresh_Click(object sender, EventArgs e)
        {
            string useThisId = string.IsNullOrEmpty(_currentDisplayedSearchItemId) || _expandoMode == ExpandoMode.Collapsed ? _selectedId : _currentDisplayedSearchItemId;

            // This clears the idNum we use to determine what item is currently selected to view
            _currentSelectedBubbleSearchItem = null;
            
            BuildConversationById(_mainConversationID, useThisId);
        }

        /// <summary>
        /// Both the expando and collapse buttons call this to toggle the tagger footer; the layout
        /// is redone and the choice saved.
        /// </summary>
        private void dorsarenSimpleButtonExpando_Click(object sender, EventArgs e)
        {
            _showTagger = !_showTagger;
            ResetControls();

            ApplicationConfiguration appConfig = ApplicationConfiguration.GetInstance();
            appConfig.ShowTaggerInReader = _showTagger;
        }

        private void dorsarenSimpleButtonOpen_Click(object sender, EventArgs e)
        {
            OpenCurrentItem();
        }

        /// <summary>
        /// Opens the current message in an Outlook window. If its search item is unknown but a
        /// displayed entry ID exists, the item is rebuilt from Outlook first; failures show a
        /// not-found notice.
        /// </summary>
        private void OpenCurrentItem()
        {
            // This should only happen when tags are updated via show item and the full view is open
            if (_currentSelectedBubbleSearchItem == null && _currentDisplayedSearchItemId != null && _currentDisplayedSearchItemId != string.Empty)
            {
                object item = null;
                try
                {
                    item = Utils.GetItemFromEntryID(_currentDisplayedSearchItemId);
                    if (item != null)
                    {
                        _currentSelectedBubbleSearchItem = LocalSearch.SearchItemFromItem(item);
                    }
                }
                finally 
                {
                    Utils.ReleaseCOMIfNotNull(item);
                }
            }

            if (_currentSelectedBubbleSearchItem != null)
            {
                try
                {
                    // Get the hit
                    object olItem = _searchHandler.OutlookItemFromSearchItem(_currentSelectedBubbleSearchItem);
                    Utils.OLLateBoundMethodHelper(olItem, "Display", null);
                }
                catch (Exception ex)
                {
                    MessageAndProgressForm.Show("Dorsaren was unable to open the original message. It may have been deleted.", "Message Not Found",
                                              MessageBoxIcon.Asterisk);
                    log.Info("Navigating failed to open message: " + _subjectOfSelectedItem, ex);
                }
            }
        }

        /// <summary>
        /// Clicking the people label opens the message, like the open button.
        /// </summary>
        private void labelControlBetween_Click(object sender, EventArgs e)
        {
            OpenCurrentItem();
        }

        /// <summary>
        /// Highlights the people panel only while the open button is enabled, marking the label as
        /// clickable; MouseLeave reapplies the scheme colors.
        /// </summary>
        private void labelControlBetween_MouseEnter(object sender, EventArgs e)
        {
            if (dorsarenSimpleButtonOpen.Enabled)
            {
                panelControlPeople.Appearance.BackColor = ColorScheme.GetLightBackColor();
            }
        }

        private void labelControlBetween_MouseLeave(object sender, EventArgs e)
        {
            ColorScheme.ApplyColorToGradientPanel(panelControlPeople, false);
        }
    }
}
