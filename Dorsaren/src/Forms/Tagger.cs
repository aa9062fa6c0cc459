/*
 * Edits the tags of Outlook items in a text box with a button strip and a drop-down tag tree, kept
 * in step with a TaggerModel. Setting Model subscribes to the model's events and loads its tags,
 * and PopulateSuggestions must follow once the control has a host parent. Text reaches the model
 * through ApplyTags on Enter, on Ctrl+Enter in inspectors, when focus leaves all tracked controls,
 * or from menu commands, and pending tag actions then run. Refreshes from the model are switched
 * off while the tagger pushes its own text. The lost-focus save is suspended while a dependant
 * popup is open, and both of these need balanced enable and disable calls.
 */
namespace Dorsaren.Forms {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using log4net;
    using AddinExpress.MSO;
    using AddinExpress.OL;
    using DevExpress.Utils;
    using Outlook = Microsoft.Office.Interop.Outlook;

    using Dorsaren.Domain;
    using Dorsaren.Domain.ConversationTagging;
    using Dorsaren.Domain.Group;
    using Dorsaren.Domain.Group.Message;
    using Dorsaren.Domain.Tagging;
    using Dorsaren.Forms.Controls;
    using Dorsaren.Forms.Reader;
    using Dorsaren.Forms.Search;
    using Dorsaren.Forms.TagSuggestions;
    using Dorsaren.Model.Search;
    using Dorsaren.Model.Tagger;
    using Dorsaren.Properties;
    using DevExpress.XtraTreeList;

    /// <summary>
    /// Hosts the text box, the button strip and the tag tree popup, and relays their events to the
    /// host through public events such as TagsChanged, EnterPressed and LostFocusEx. Most handlers
    /// return early until Model and PopulateSuggestions have supplied the model and the add-in.
    /// </summary>
    public class Tagger : UserControl {

        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Used with GetWindowText and GetClassName only by control_LostFocus, to log which window
        /// took focus when it left the tagger. It returns IntPtr.Zero when no window attached to
        /// the calling thread's message queue has focus.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr GetFocus();

        /// <summary>
        /// Fills the buffer with up to count characters of the window's title, which is only
        /// written to the log.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int GetWindowText(IntPtr hWnd, StringBuilder text, int count);

        [DllImport("user32.dll")]
        private static extern int GetClassName(IntPtr hWnd, StringBuilder text, int count);

        public static readonly int MaxSelectedItems = 50;

        /// <summary>
        /// The values are indexes into popupContainerEdit1.Properties.Buttons and must match the
        /// order of the AddRange call in InitializeComponent: combo, actions, conversation,
        /// suggestions, tag conversation. The visibility properties, the tooltips and the
        /// ButtonClick switch all look buttons up by these indexes, so reordering either side sends
        /// clicks to the wrong feature.
        /// </summary>
        private enum TaggerButtons : int {
            Combo = 0,
            Actions = 1,
            Conversation = 2,
            Suggestions = 3,
            TagConversation = 4,
        }

        /// <summary>
        /// Watermark for a normal selection, set by CustomizeWatermarkText or
        /// UpdateWatermarkTextIfNotCustomized. SetStateFromModel swaps in the overflow watermark
        /// when too many items are selected and puts this one back otherwise.
        /// </summary>
        private String regularWatermarkText = String.Empty;
        /// <summary>
        /// Set only by PopulateSuggestions. Until then TagHovered and the Enter handler return at
        /// once. HasUnrecognizedTags, populateTagsTree and GetExpandedTagsObj dereference it, so
        /// they need PopulateSuggestions to have run.
        /// </summary>
        private AddinModule _addin;
        /// <summary>
        /// Makes the host-parent lookup and the first EnableLostFocusEvent happen on the first
        /// PopulateSuggestions call only. Later calls just reload the suggestions and the tree.
        /// </summary>
        private Boolean _isInitialized = false;
        private List<String> _currentMailItems = new List<String>();
        /// <summary>
        /// Controls in which focus counts as still inside the tagger. control_LostFocus checks
        /// whether any of them is Focused before it treats focus as lost, and popups join this list
        /// while they are shown.
        /// </summary>
        private List<Control> _childControls = new List<Control>();
        /// <summary>
        /// Nearest ancestor of one of the host types listed in FindOutlookRelatedParent, or null.
        /// When it is an ADXInspectorFormRegion, Ctrl+Enter applies tags, tooltips show
        /// bottom-centre and the suggestions form may edit.
        /// </summary>
        private Object _outlookParent;
        /// <summary>
        /// Created on demand by GetTagSuggestionsForm and set back to null when that form is
        /// disposed, so the next request builds a fresh one.
        /// </summary>
        private TagSuggestionsPopup tagSuggestionsForm;
        private ToolTipController toolTipController = new ToolTipController();
        private GroupMessageTagService groupMessageTagService = new GroupMessageTagService();
        /// <summary>
        /// Mirrors the visibility of the actions button. TagHovered uses it to pick which prefix
        /// heads the tooltip's preview of pending actions.
        /// </summary>
        private bool _hasTagAction;
        private TagActionsPopUpForm tagActionsPopUpForm;
        private Dorsaren.Model.Tagger.TaggerModel model;
        private bool watermarkTextCustomized;
        private String cachedInitialTagsString = String.Empty;
        /// <summary>
        /// One menu shared by the tag menu and the empty-space menu. Its items are cleared and
        /// rebuilt on every right-click, so no handler sees items left from an earlier menu.
        /// </summary>
        private ContextMenu contextMenu = new ContextMenu();
        /// <summary>
        /// Tag whose menu was last opened. Every tag menu handler acts on it, so they rely on
        /// ctlTextBoxSelector1_TagMenuClicked having set it. The matching screen location in the
        /// next field places the tag editor.
        /// </summary>
        private Tag lastTagClicked;
        private Point lastTagClickedStartingLocation;

        /// <summary>
        /// Snapshot of the tree's filtered tags, taken after the tree is loaded from the whole
        /// selection. ApplyTagTreeChanges diffs the tree against it when the popup closes. It stays
        /// null until LoadModelStateFromSelectionRunner first completes, and ApplyTagTreeChanges
        /// does nothing while it is null.
        /// </summary>
        private Dictionary<String, TagFilterCondition> tagTreeSelectedTags;

        /// <summary>
        /// Assigning a non-null model hooks Refreshed, SelectionChanged and the tag bar events
        /// through the counter-guarded helpers. It hooks TagsSaved and PendingTagActionsChanged
        /// directly and then loads the model's current tags. Assigning null only stores it; nothing
        /// is unhooked here, which is left to DisconnectFromModel and Tagger_Disposed.
        /// </summary>
        public Dorsaren.Model.Tagger.TaggerModel Model {
            get { return model; }
            set {
                this.model = value;
                if (model != null) {
                    this.EnableRefreshFromModel();
                    model.TagsSaved += new EventHandler(model_TagsSaved);
                    this.EnableSelectionChangeFromModel();
                    model.PendingTagActionsChanged += new EventHandler(model_OnPendingTagActionsChanged);
                    this.SetStateFromModel(model);
                    this.SubscribeToTagBarApplyTagEvents();
                }
            }
        }

        /// <summary>
        /// Keeps the actions button visible exactly while the model has pending tag actions.
        /// Showing the button also rebuilds its tooltip preview and the layout of the button strip.
        /// </summary>
        void model_OnPendingTagActionsChanged(object sender, EventArgs args) {
            log.Debug("UpdatePendingTagActions");
            if (model.HasPendingTagActions)
                ChangeActionsButtonVisibleState(true);
            else
                ChangeActionsButtonVisibleState(false);
        }

        /// <summary>
        /// True while the text box holds edits that are not yet saved. Tagger_LostFocusEx saves
        /// only when it is set. It is cleared on the model's TagsSaved and at the end of an Enter
        /// apply.
        /// </summary>
        public bool Edited { get { return this.ctlTextBoxSelector1.Edited; } }
        /// <summary>
        /// Public flag that is true while a popup or dialog of this tagger is open. It is set by
        /// OnDependantFormOpening and OnDependantFormClosed, and is also held true around the
        /// ApplyTags and UpdateItems calls in the Enter and unassign handlers.
        /// </summary>
        public Boolean DependantFormOpened { get; set; }
        public bool ShowingPopupSuggestions { get { return ctlTextBoxSelector1.PopupFocused; } }
        public event TagsChangedEventHandler TagsChanged;

        public String TagsString {
            get { return ctlTextBoxSelector1.TagsString; }
        }

        /// <summary>
        /// Raised by control_LostFocus when focus has left every tracked control. Its one
        /// subscriber, Tagger_LostFocusEx, is attached and detached by the
        /// lostFocusEventSubscriberCount bookkeeping, so suspending it silences the save without
        /// touching the public LostFocusEx.
        /// </summary>
        private event EventHandler LostFocusExInternal;
        public event EventHandler LostFocusEx;
        public event EventHandler DependantFormOpening;
        public event EventHandler DependantFormClosed;
        public event EventHandler CtrlEnterPressed;
        public event EventHandler EnterPressed;
        public event EventHandler TagsSaved;
        public event EventHandler OnTagConversation;

        /// <summary>
        /// Reads the button's visibility directly but writes it through a helper that also
        /// recomputes the width of the button strip. Hidden from designer serialization, so the
        /// constructor defaults apply.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowSuggestedTagsButton {
            get { return popupContainerEdit1.Properties.Buttons[(int)TaggerButtons.Suggestions].Visible; }
            set { ChangeSuggestionsButtonVisibleState(value); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowConversationReaderButton {
            get { return popupContainerEdit1.Properties.Buttons[(int)TaggerButtons.Conversation].Visible; }
            set { ChangeConversationButtonVisibleState(value); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowTagConversationButton {
            get { return popupContainerEdit1.Properties.Buttons[(int)TaggerButtons.TagConversation].Visible; }
            set { ChangeTagConversationButtonVisibleState(value); }
        }

        public bool AllowCreateNewTags { get; set; }

        private static string tagSeparators = String.Empty;
        /// <summary>
        /// Built once from the current thread's culture list separator, with ';' and ',' appended
        /// when missing, then cached in the static field. With a list separator of "," the result
        /// is ",;", and with ";" it is ";,". These characters split the tags typed in the box and
        /// the tags read from items.
        /// </summary>
        public static String TagSeparators {
            get {
                if (string.IsNullOrEmpty(Tagger.tagSeparators)) {
                    Tagger.tagSeparators = Thread.CurrentThread.CurrentCulture.TextInfo.ListSeparator;
                    if (Tagger.tagSeparators.IndexOf(';') == -1) {
                        Tagger.tagSeparators += ';';
                    }
                    if (Tagger.tagSeparators.IndexOf(',') == -1) {
                        Tagger.tagSeparators += ',';
                    }
                }
                return Tagger.tagSeparators;
            }
        }

        /// <summary>
        /// Fixed "," used when this class builds a tag list string itself, as GetTagsString does.
        /// TagSeparators always contains ',', so such strings split back correctly.
        /// </summary>
        static public String TagSeparatorAPI {
            get { return ","; }
        }

        /// <summary>
        /// Also sets watermarkTextCustomized, so configuration changes no longer rewrite the
        /// watermark. SetStateFromModel still replaces it with the overflow text while too many
        /// items are selected.
        /// </summary>
        public void CustomizeWatermarkText(String text) {

            this.regularWatermarkText = text;
            ctlTextBoxSelector1.WatermarkText = regularWatermarkText;
            toolTipController.SetSuperTip(ctlTextBoxSelector1, Utils.GetSimpleSuperTip(
                Dorsaren.Properties.Resources.EM_Tagger_WaterMarkRegularTip, Dorsaren.Properties.Resources.DorsarenToolbar_Tagger));
            watermarkTextCustomized = true;
        }

        /// <summary>
        /// Checked by Tagger_LostFocusEx before it saves; the constructor sets it to true.
        /// </summary>
        public bool EnableSaveOnLostFocus { get; set; }
        /// <summary>
        /// When true, ApplyTagActionsNow and ApplyTagTreeChanges do not run actions, the run-all
        /// menu item is disabled, and a newly built suggestions form is told not to run actions.
        /// </summary>
        public Boolean IsInEditInspector { get; set; }

      

        /// <summary>
        /// Needs no model or add-in; Model and PopulateSuggestions supply those later.
        /// InitializeComponent must run first because every later step touches its controls.
        /// tagActionsPopUpForm must exist before BuildAllowedFocusLostChangeList walks its
        /// controls.
        /// </summary>
        public Tagger() {
            log.Debug("Tagger contructor entered");

            InitializeComponent();

            ShowShortContextMenu = false;

            tagActionsPopUpForm = new TagActionsPopUpForm();
            tagActionsPopUpForm.Deactivate += tagActionsPopUpForm_Deactivate;

            ShowSuggestedTagsButton = true;
            ShowConversationReaderButton = true;
            ShowTagConversationButton = false;
            AllowCreateNewTags = true;

            // Registers the control tree of this control and of the actions popup as places where
            // focus may move without counting as lost. It hooks LostFocus on each of those
            // controls except TreeList instances.
            BuildAllowedFocusLostChangeList();

            this.Disposed += this.Tagger_Disposed;
            ctlTextBoxSelector1.EnterKeyPressed += this.ctlTextBoxSelector1_EnterKeyPressed;

            ctlTextBoxSelector1.TagMenuClicked += ctlTextBoxSelector1_TagMenuClicked;
            ctlTextBoxSelector1.EmptySpaceMenuClicked += ctlTextBoxSelector1_EmptySpaceMenuClicked;
            ctlTextBoxSelector1.TagHovered += ctlTextBoxSelector1_TagHovered;
            ctlTextBoxSelector1.EmptySpaceHovered += ctlTextBoxSelector1_EmptySpaceHovered;
            ctlTextBoxSelector1.MouseLeave += ctlTextBoxSelector1_MouseLeave;
            ctlTextBoxSelector1.TagsChanged += ctlTextBoxSelector1_TagsChanged;
            ctlTextBoxSelector1.CtrlEnterPressed += ctlTextBoxSelector1_CtrlEnterPressed;
            ctlTextBoxSelector1.SuggestionsMouseEnter += ctlTextBoxSelector1_SuggestionsMouseEnter;
            ctlTextBoxSelector1.SuggestionsMouseLeave += ctlTextBoxSelector1_SuggestionsMouseLeave;
            ctlTextBoxSelector1.Disposed += ctlTextBoxSelector1_Disposed;

            popupContainerEdit1.Closed += this.popupContainerEdit1_Closed;
            popupContainerEdit1.QueryPopUp += this.popupContainerEdit1_QueryPopUp;
            EnabledChanged += Tagger_EnabledChanged;

            searchByTagTree1.ShowTreeNodeState = true;
            searchByTagTree1.KeyDown += new KeyEventHandler(searchByTagTree1_KeyDown);

            // Without a current add-in instance, the watermark keeps its designer text and
            // configuration changes are not followed.
            AddinModule addin = ADXAddinModule.CurrentInstance as AddinModule;
            if (addin != null) {
                addin.MasterConfiguration.ConfigurationChanged += new EventHandler(MasterConfiguration_ConfigurationChanged);
                UpdateWatermarkTextIfNotCustomized();
            }

            // The actions button stays hidden until the model reports pending actions. This call
            // also sizes the button strip for the buttons made visible above.
            ChangeActionsButtonVisibleState(false);
            EnableSaveOnLostFocus = true;
            DependantFormOpened = false;
            toolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;

            // Tooltips are looked up by TaggerButtons index. The actions button gets its tooltip
            // in ChangeActionsButtonVisibleState, and the conversation button gets its tooltip in
            // SetConversationTagsButtonState.
            popupContainerEdit1.Properties.Buttons[(int)TaggerButtons.Suggestions].SuperTip = Utils.GetSimpleSuperTip(
                Dorsaren.Properties.Resources.Tagger_autoSuggestionsTooltipText,
                Dorsaren.Properties.Resources.Tagger_autoSuggestionsTooltipCaption);

            popupContainerEdit1.Properties.Buttons[(int)TaggerButtons.Combo].SuperTip = Utils.GetSimpleSuperTip(
                Dorsaren.Properties.Resources.Tagger_ComboToolTip,
                Dorsaren.Properties.Resources.Tagger_ComboToolTip_Title);

            popupContainerEdit1.Properties.Buttons[(int)TaggerButtons.TagConversation].SuperTip = Utils.GetSimpleSuperTip(
                Dorsaren.Properties.Resources.Tagger_RepalceTagsInConversation,
                Dorsaren.Properties.Resources.Tagger_RepalceTagsInConversation_Title);

            IsInEditInspector = false;

        }
        #region Watched Connections

        /// <summary>
        /// Subscription counters. The selection, refresh and tag bar counters only move between 0
        /// and 1, since their Enable methods attach only at 0. The lost-focus counter has no
        /// bounds: the handler attaches when an Enable brings it to 1 and detaches when a Disable
        /// brings it to 0. Trace: PopulateSuggestions sets 1, a dialog's OnDependantFormOpening
        /// drops it to 0 and detaches, and OnDependantFormClosed raises it to 1 and reattaches.
        /// Every Disable must therefore be matched by an Enable.
        /// </summary>
        int selectionChangeFromModelHandlerCount = 0;
        int lostFocusEventSubscriberCount = 0;
        int refreshFromModelHandlerCounter = 0;
        int tagBarAplliedTags_HandlerCounter = 0;

        /// <summary>
        /// Called only from the Model setter after its null check, so unlike the other helpers it
        /// does not test model.
        /// </summary>
        void EnableSelectionChangeFromModel() {
            if (this.selectionChangeFromModelHandlerCount == 0) {
                model.SelectionChanged += new EventHandler(this.model_SelectionChanged);
                this.selectionChangeFromModelHandlerCount++;
            }
        }

        /// <summary>
        /// A new delegate for the same target and method equals the attached one, so this removes
        /// the earlier subscription.
        /// </summary>
        void DisableSelectionChangeFromModel() {
            log.Debug("DisableSelectionChangeFromModel");
            if (this.selectionChangeFromModelHandlerCount > 0 && this.model != null) {
                model.SelectionChanged -= new EventHandler(model_SelectionChanged);
                this.selectionChangeFromModelHandlerCount--;
            }

        }

        /// <summary>
        /// Works on the sender, not on the field. A sender that is not a TaggerModel reaches
        /// SetStateFromModel as null, which logs and returns.
        /// </summary>
        void model_SelectionChanged(object sender, EventArgs e) {
            log.Debug("model_SelectionChanged");
            TaggerModel taggerModel = sender as TaggerModel;
            this.SetStateFromModel(taggerModel);
        }

        /// <summary>
        /// Clearing Edited stops the next lost focus from saving the same text again. The event is
        /// forwarded to the host with null arguments.
        /// </summary>
        void model_TagsSaved(object sender, EventArgs e) {
            ctlTextBoxSelector1.Edited = false;
            if (TagsSaved != null)
                TagsSaved(this, null);
        }

        public void ReadStateFromModel() {
            if (model == null)
                return;

            this.SetStateFromModel(model);
        }

        /// <summary>
        /// There are two branches. With too many items selected, the overflow watermark and tooltip
        /// are shown, the model's initial tags are loaded, and the method returns before the
        /// conversation button is updated. Otherwise the tags not on all items are handed to the
        /// text box, the regular watermark and tooltip come back, the tags are loaded, and the
        /// conversation button follows the selected item.
        /// </summary>
        void SetStateFromModel(TaggerModel taggerModel) {
            log.Info("Set state from model");
             if (taggerModel == null){
                log.Info("Model is null... can't initialize");
                return;
             }

            if (taggerModel.TooManyItemsSelected) {
                ctlTextBoxSelector1.WatermarkText = Dorsaren.Properties.Resources.Tagger_Watermark_SelectionOverflow;
                this.LoadTagsText(taggerModel.InitialTags);
                toolTipController.SetSuperTip(ctlTextBoxSelector1, Utils.GetSimpleSuperTip(
                    Dorsaren.Properties.Resources.EM_Tagger_WaterMarkOverloadTip, Dorsaren.Properties.Resources.DorsarenToolbar_Tagger));
                return;
            } else {
                ctlTextBoxSelector1.TagsNotOnAllItems = taggerModel.TagsNotOnAllItems;
                ctlTextBoxSelector1.WatermarkText = regularWatermarkText;
                toolTipController.SetSuperTip(ctlTextBoxSelector1, Utils.GetSimpleSuperTip(
                    Dorsaren.Properties.Resources.EM_Tagger_WaterMarkRegularTip, Dorsaren.Properties.Resources.DorsarenToolbar_Tagger));
                ctlTextBoxSelector1.TagsNotOnAllItems = taggerModel.TagsNotOnAllItems;
                this.LoadTagsText(taggerModel.InitialTags);
            }

            this.SetConversationTagsButtonState(taggerModel);
        }

        /// <summary>
        /// Exceptions from LoadText are logged and swallowed here, so a bad tags string from the
        /// model does not escape into the model's event raiser. SetTags calls LoadText without this
        /// guard.
        /// </summary>
        void LoadTagsText(String tags) {

            try {
                ctlTextBoxSelector1.LoadText(tags);
            } catch (Exception e) {
                log.Error("Error loading text into TagTextBoxSelector");
                log.Info("Stack Trace: ");
                log.LogStackTrace();
                log.Info("Exception Info: ", e);
            }
        }

        /// <summary>
        /// Like model_SelectionChanged, it acts only when the sender is a TaggerModel.
        /// </summary>
        void model_Refreshed(object sender, EventArgs e) {
            TaggerModel taggerModel = sender as TaggerModel;
            this.SetStateFromModel(taggerModel);
        }

        /// <summary>
        /// Called before each place where the tagger pushes its text into the model, and on focus,
        /// so the model's Refreshed event cannot reload the box under the user's edits.
        /// Tagger_LostFocusEx, the end of the Enter apply and ShowSuggestedTags turn it back on.
        /// </summary>
        public void DisableRefreshFromModel() {
            log.Debug("DisableRefreshFromModel");
            if (this.refreshFromModelHandlerCounter > 0 && this.model != null) {
                model.Refreshed -= new EventHandler(this.model_Refreshed);
                this.refreshFromModelHandlerCounter--;
            }
        }

        /// <summary>
        /// Attaches only at counter 0 and only with a model present, so a call made before Model is
        /// set does nothing.
        /// </summary>
        public void EnableRefreshFromModel() {
            log.Debug("EnableRefreshFromModel");
            if (this.refreshFromModelHandlerCounter == 0 && this.model != null) {
                model.Refreshed += new EventHandler(this.model_Refreshed);
                this.refreshFromModelHandlerCounter++;
            }
        }

        /// <summary>
        /// Links the tag bar to this box. Before the bar applies tags, the box is processed as if
        /// Enter were pressed; afterwards the box reloads from the model.
        /// </summary>
        void SubscribeToTagBarApplyTagEvents() {
            if (this.tagBarAplliedTags_HandlerCounter == 0 && this.model != null) {
                model.TagBarAboutToApplyTags += new EventHandler(TagBarAboutToApplyTags_Handler);
                model.TagBarAppliedTags += new EventHandler(TagBarAppliedTags_Handler);
                this.tagBarAplliedTags_HandlerCounter++;
            }
        }

        void UnsubscribeFromTagBarApplyTagEvents() {
            if (this.tagBarAplliedTags_HandlerCounter > 0 && this.model != null) {
                model.TagBarAboutToApplyTags -= new EventHandler(TagBarAboutToApplyTags_Handler);
                model.TagBarAppliedTags -= new EventHandler(TagBarAppliedTags_Handler);
                this.tagBarAplliedTags_HandlerCounter--;
            }
        }

        /// <summary>
        /// Passes the text box as sender because the Enter handler returns at once for any sender
        /// that is not a TagTextBoxSelector.
        /// </summary>
        void TagBarAboutToApplyTags_Handler(object sender, EventArgs e) {
            this.ctlTextBoxSelector1_EnterKeyPressed(ctlTextBoxSelector1, null);
        }

        /// <summary>
        /// Reloads through model_Refreshed, so it acts only when the sender is the TaggerModel. It
        /// runs even while refresh from the model is switched off.
        /// </summary>
        public void TagBarAppliedTags_Handler(object sender, EventArgs e) {
            this.model_Refreshed(sender, e);
        }


        /// <summary>
        /// Detaches every model and configuration handler this control attached, so neither source
        /// keeps raising events into a disposed control.
        /// </summary>
        void Tagger_Disposed(object sender, EventArgs e) {
            this.DisableRefreshFromModel();
            this.DisableSelectionChangeFromModel();
            this.UnsubscribeFromTagBarApplyTagEvents();
            if (model != null) {
                model.TagsSaved -= new EventHandler(model_TagsSaved);
                model.PendingTagActionsChanged -= new EventHandler(model_OnPendingTagActionsChanged);
            }
            AddinModule addin = ADXAddinModule.CurrentInstance as AddinModule;
            if (addin != null)
                addin.MasterConfiguration.ConfigurationChanged -= new EventHandler(MasterConfiguration_ConfigurationChanged);
        }

        #endregion

        /// <summary>
        /// The regular watermark shows the configured keyboard shortcut, so it is rebuilt when the
        /// configuration changes unless a custom text was set.
        /// </summary>
        void MasterConfiguration_ConfigurationChanged(object sender, EventArgs e) {
            UpdateWatermarkTextIfNotCustomized();
        }

        /// <summary>
        /// Required setup after Model. It loads suggestions from all bundles and stores the add-in.
        /// On the first call it also finds the host parent and turns on the lost-focus save
        /// (counter 0 to 1), so it must run once the control sits in its host. It then sets the
        /// divider characters from TagSeparators, caps suggestions at 12 instead of the designer's
        /// 128, rebuilds the tag tree model and hands on the web services.
        /// </summary>
        public void PopulateSuggestions(AddinModule addin) {
            log.Debug("PopulateSuggestions entered");
            ctlTextBoxSelector1.LoadSuggestions(addin.AllBundles);
            this._addin = addin;
            if (!this._isInitialized) {
                this._outlookParent = FindOutlookRelatedParent(this);
                this.EnableLostFocusEvent();
                this._isInitialized = true;
            }
            ctlTextBoxSelector1.DividerChars = Tagger.TagSeparators.ToCharArray();
            ctlTextBoxSelector1.MaxShownSuggestions = 12;
            this.populateTagsTree();
            groupMessageTagService.WebServices = this._addin.WebServices;
        }

        /// <summary>
        /// Detaches Tagger_LostFocusEx only when the count reaches exactly 0, so nested suspensions
        /// need as many Enables before the save resumes.
        /// </summary>
        public void DisableLostFocusEvent() {
            this.lostFocusEventSubscriberCount--;
            if (this.lostFocusEventSubscriberCount == 0)
                this.LostFocusExInternal -= new EventHandler(Tagger_LostFocusEx);
        }

        /// <summary>
        /// Attaches only when the count reaches exactly 1. For example, a count of -1 left by
        /// nested suspensions needs two Enables, and only the second one reattaches.
        /// </summary>
        public void EnableLostFocusEvent() {
            this.lostFocusEventSubscriberCount++;
            if (this.lostFocusEventSubscriberCount == 1)
                this.LostFocusExInternal += new EventHandler(Tagger_LostFocusEx);
        }

        public void AddTags(List<Tag> tags) {
            ctlTextBoxSelector1.AppendTags(tags);
        }

        public void RemoveTag(String tagName) {
            ctlTextBoxSelector1.RemoveTag(tagName);
        }

        /// <summary>
        /// Loads the text without going through the model and clears the text box tooltip. The
        /// string is also kept in cachedInitialTagsString.
        /// </summary>
        public void SetTags(String tagsString) {
            this.cachedInitialTagsString = tagsString;
            ctlTextBoxSelector1.LoadText(tagsString);
            toolTipController.SetSuperTip(ctlTextBoxSelector1, null);
        }

        /// <summary>
        /// Does nothing while the control is disabled. Refresh from the model stays off afterwards,
        /// until a later lost focus or Enter turns it back on, so the model's own refresh does not
        /// reload the box here.
        /// </summary>
        public void DiffAndPersistTagsNow(bool forceUpdate) {
            if (!this.Enabled)
                return;

            this.DisableRefreshFromModel();
            if (model != null) {
                model.ApplyTags(this.TagsString, forceUpdate, false);
            }
        }

        /// <summary>
        /// Builds a multi-line tooltip: private or public first, then optional lines for
        /// conversation exemption, semantic tags and a preview of pending actions, then the edit
        /// instructions. A tag whose settings lookup returns null gets no tooltip. Example: a
        /// private semantic tag without pending actions gives three lines, namely the private text,
        /// (Semantic Tag) and the edit instructions.
        /// </summary>
        void ctlTextBoxSelector1_TagHovered(object sender, TagInteractedEventArgs e) {
            if (this._addin == null)
                return;

            String tagName = e.InteractedTag.Name;
            TagSettings tagSettings = this._addin.MasterConfiguration.UserConfiguration.AllTagsSettings[tagName];
            if (tagSettings != null) {
                String toolTipText = String.Format("{0}", tagSettings.IsPrivate ?
                    Dorsaren.Properties.Resources.Tagger_TooltipPrivateWillNotTravel :
                    Dorsaren.Properties.Resources.Tagger_TooltipPublicWillTravel);

                if (tagSettings.ConversationExemptTagging)
                    toolTipText += System.Environment.NewLine + Dorsaren.Properties.Resources.Tagger_TooltipExcludedFromConversations;

                if (this._addin.MasterConfiguration.AllBundles.IsSemanticTag(tagName))
                    toolTipText += System.Environment.NewLine + "(Semantic Tag)";

                Tag hoveredTag = new Tag(tagName);
                // The prefix depends on _hasTagAction, that is, on whether the actions button is
                // currently showing.
                if (Dorsaren.Domain.TagActions.HasPendingActions(hoveredTag)) {
                    if (_hasTagAction)
                        toolTipText += System.Environment.NewLine + Dorsaren.Properties.Resources.Tagger_TagActionsPrefix +
                            System.Environment.NewLine + Dorsaren.Domain.TagActions.ActionsPreview(hoveredTag);
                    else
                        toolTipText += System.Environment.NewLine + Dorsaren.Properties.Resources.Tagger_TagActionsTagBarPrefix +
                            System.Environment.NewLine + Dorsaren.Domain.TagActions.ActionsPreview(hoveredTag);
                }

                toolTipText += System.Environment.NewLine + Dorsaren.Properties.Resources.EM_TagToolTipEditInstructions;
                this.ShowToolTipForTag(e, tagName, toolTipText);
            }
        }

        /// <summary>
        /// Hides any previous hint first. Inspector hosts show the hint below the centre, and all
        /// other hosts show it below the right.
        /// </summary>
        void ShowToolTipForTag(TagInteractedEventArgs e, String tagName, String toolTipText) {
            toolTipController.HideHint();
            if (_outlookParent is ADXInspectorFormRegion)
                toolTipController.ToolTipLocation = DevExpress.Utils.ToolTipLocation.BottomCenter;
            else
                toolTipController.ToolTipLocation = DevExpress.Utils.ToolTipLocation.BottomRight;
            toolTipController.ShowHint(toolTipText, tagName);
        }

        void ctlTextBoxSelector1_EmptySpaceHovered(object sender, EventArgs e) {
            toolTipController.HideHint();
        }

        /// <summary>
        /// Pressing Return in the tree sends focus back to the text box.
        /// </summary>
        void searchByTagTree1_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return)
                ctlTextBoxSelector1.Focus();
        }

        /// <summary>
        /// An edit switches refresh from the model off, so model updates cannot overwrite the
        /// typing, and is passed on to TagsChanged listeners. When recognized tags were added or
        /// removed, it also updates the model's pending actions.
        /// </summary>
        void ctlTextBoxSelector1_TagsChanged(object sender, TagsChangedEventArgs e) {
            log.Debug("ctlTextBoxSelector1_TagsChanged");
            this.DisableRefreshFromModel();

            if (this.TagsChanged != null)
                this.TagsChanged(this, e);

            if (e.HasRecognizedTagChanges && model != null)
                model.UpdatePendingTagActions(e.AddedTags, e.RemovedTags);
        }

        /// <summary>
        /// Commits the box. New tag creation runs with the dependant form flagged and the
        /// lost-focus save suspended, so its dialog taking focus does not start a second save. If
        /// exactly one tag was added, the tag editor may open and nothing is applied here.
        /// Otherwise, when the result asks for it, the text is applied, the added tags are marked
        /// as present on all items and all pending actions run. The finally restores the lost-focus
        /// save and refresh and clears Edited even if applying throws.
        /// </summary>
        void ctlTextBoxSelector1_EnterKeyPressed(object sender, EventArgs e) {
            log.Debug("ctlTextBoxSelector1_EnterKeyPressed");

            TagTextBoxSelector textBoxSelector = sender as TagTextBoxSelector;
            if (textBoxSelector == null || this._addin == null)
                return;

            // When creating tags is not allowed, this default result alone decides whether tags
            // are applied.
            UnrecognizedTagsResult unrecognizedTagsResult = new UnrecognizedTagsResult();
            if (AllowCreateNewTags) {
                PersonalTagsCreator personalTagsCreator =
                    new PersonalTagsCreator(this.ctlTextBoxSelector1, this._addin.PersonalTags);
                // The counter goes down by two here (OnDependantFormOpening, then
                // DisableLostFocusEvent) and back up by two after the dialog, so the handler is
                // reattached only by the last Enable.
                OnDependantFormOpening();
                DisableLostFocusEvent();
                unrecognizedTagsResult = personalTagsCreator.AddAllUnrecognizedTagsToPersonalTags();
                OnDependantFormClosed();
                EnableLostFocusEvent();
            }

            if (this.EnterPressed != null)
                this.EnterPressed(this, null);

            if (unrecognizedTagsResult.addedTags.Count == 1)
                this.ShowTagPropertiesEditorIfNeeded(unrecognizedTagsResult.addedTags[0]);

            if (unrecognizedTagsResult.applyTags && unrecognizedTagsResult.addedTags.Count != 1) {
                DisableLostFocusEvent();
                try {
                    this.DisableRefreshFromModel();
                    DependantFormOpened = true;
                    if (model != null) {
                        TagsChangedEventArgs appliedChanges = model.ApplyTags(this.TagsString, false, false);
                        this.MarkTagsAreOnAllItems(appliedChanges.AddedTags);
                    }
                    ApplyTagActionsNow(Domain.TagActions.Actions.All);
                } finally {
                    DependantFormOpened = false;
                    EnableLostFocusEvent();
                    this.EnableRefreshFromModel();
                    ctlTextBoxSelector1.Edited = false;
                }
            }

            log.Debug("ctlTextBoxSelector1_EnterKeyPressed - done");
        }

        public bool IsInInspector() {
            return _outlookParent is ADXInspectorFormRegion;
        }

        /// <summary>
        /// Ctrl+Enter is always forwarded to the host. Only in an inspector host is the text also
        /// applied, with the lost-focus save suspended around the call. Refresh from the model
        /// stays off afterwards.
        /// </summary>
        void ctlTextBoxSelector1_CtrlEnterPressed(object sender, KeyEventArgs e) {
            this.OnCtrlEnterPressed();
            if (_outlookParent is ADXInspectorFormRegion) {
                this.DisableRefreshFromModel();
                if (model != null) {
                    try {
                        DisableLostFocusEvent();
                        model.ApplyTags(this.TagsString, false, false);
                    } finally {
                        EnableLostFocusEvent();
                    }
                }
            }
        }

        /// <summary>
        /// Relies on _addin being set, which the Enter handler has already checked.
        /// </summary>
        void ShowTagPropertiesEditorIfNeeded(Tag tag) {
            if (this._addin.MasterConfiguration.UserConfiguration.ShowTagPropertiesEditorForNewTag && tag != null)
                this.ShowTagEditor(tag);
        }

        /// <summary>
        /// Applying tags writes them to every selected item, so those tags leave the
        /// tags-not-on-all-items dictionary and the box is reparsed. Example: a dictionary of {a,
        /// b} with applied tags [b, c] leaves {a}. Nothing happens when the dictionary is null.
        /// </summary>
        void MarkTagsAreOnAllItems(List<Tag> tagsToMark) {
            if (this.ctlTextBoxSelector1.TagsNotOnAllItems == null)
                return;

            foreach (Tag tag in tagsToMark) {
                if (ctlTextBoxSelector1.TagsNotOnAllItems.ContainsKey(tag.Name)) {
                    ctlTextBoxSelector1.TagsNotOnAllItems.Remove(tag.Name);
                }
            }

            ctlTextBoxSelector1.ForceParse();

        }

        /// <summary>
        /// Always signals that the dependant form has closed, matching the opening in QueryPopUp.
        /// Without a tree model it just refocuses the box. Otherwise the popup's size is stored for
        /// the next opening. With too many items selected, the tree's changes go straight to the
        /// items; otherwise the tree state is copied into the box.
        /// </summary>
        void popupContainerEdit1_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e) {
            log.Debug("popupContainerEdit1_Closed");
            this.OnDependantFormClosed();
            if (this.searchByTagTree1 == null || this.searchByTagTree1.Model == null) {
                ctlTextBoxSelector1.Focus();
                return;
            }
            ApplicationConfiguration configuration = ApplicationConfiguration.GetInstance();
            configuration.TaggerTreeHeight = popupContainerControl1.Height;
            configuration.TaggerTreeWidth = popupContainerControl1.Width;

            if (this.model != null && this.model.TooManyItemsSelected) {
                this.ApplyTagTreeChanges();
                return;
            }

            this.LoadTaggerFromTagTreeState();
        }

        /// <summary>
        /// Writes tree edits straight to the selected items in overflow mode, where the box cannot
        /// show every item's tags. The snapshot is consumed by the diff and then cleared.
        /// </summary>
        private void ApplyTagTreeChanges() {
            log.Debug("ApplyTagTreeChanges");

            //Note this function is called after the combo is closes.

            List<String> tagTreeFilteredTags = (this.searchByTagTree1.Model.Filters.Count > 0) ?
                this.searchByTagTree1.Model.Filters[TagFilterCondition.all] : new List<string>();

            // Example: a snapshot of {a, b, c} and a tree of [b, c, d]. b and c are removed from
            // the snapshot, d is not found and goes to the add list, and a, left over in the
            // snapshot, goes to the remove list.
            List<Tag> addToAllItemTags = new List<Tag>();
            List<Tag> removeFromAllItemTags = new List<Tag>();

            // A null snapshot means the tree was never loaded from the selection, so there is
            // nothing to diff.
            if (tagTreeSelectedTags == null)
                return;

            //Determine which tags were just added
            foreach (String filteredTag in tagTreeFilteredTags) {
                //Remove from temporary list 
                //(if not already in tagTreeSelectedTags you know it has just been added to the new state)
                if (!tagTreeSelectedTags.Remove(filteredTag)) {
                    addToAllItemTags.Add(new Tag(filteredTag));
                }
            }

            //Determine which tags were just removed
            foreach (String filteredTag in tagTreeSelectedTags.Keys) {
                removeFromAllItemTags.Add(new Tag(filteredTag));
            }

            //Clear the temporary
            tagTreeSelectedTags.Clear();

            // UpdateItems takes removals before additions, the reverse order of
            // UpdatePendingTagActions.
            if (this.model != null) {
                this.model.UpdatePendingTagActions(addToAllItemTags, removeFromAllItemTags);
                this.model.UpdateItems(removeFromAllItemTags, addToAllItemTags, null, false);
            }

            // Outside the edit inspector, all pending actions run at once and the returned tags
            // string replaces the text in the box.
            if (!IsInEditInspector) {
                //Show the Actions/run when combobox is closed
                var tags = this.model.ExecutePendingTagActions(TagsString, Domain.TagActions.Actions.All);
                this.ctlTextBoxSelector1.LoadText(tags);
            }
        }

        //This happens when the combo is closed and model.TooManyItemsSelected == false
        void LoadTaggerFromTagTreeState() {

            // Makes the recognized tags in the box match the tree's 'all' filter. Tree names
            // missing from the box are appended, and recognized tags absent from the tree are
            // removed. Example: a box of [a, b] and a tree of [b, c] append c and remove a.
            if (this.searchByTagTree1.Model.Filters.ContainsKey(TagFilterCondition.all)) {
                List<String> tagNamesFromTagTree = this.searchByTagTree1.Model.Filters[TagFilterCondition.all];
                List<String> newTagNamesToAdd = new List<string>();

                foreach (String tagName in tagNamesFromTagTree) {
                    bool exists = false;
                    foreach (Tag recognizedTag in ctlTextBoxSelector1.RecognizedTags) {
                        if (recognizedTag.Name == tagName) {
                            exists = true;
                            break;
                        }
                    }
                    if (!exists) {
                        newTagNamesToAdd.Add(tagName);
                    }
                }

                List<Tag> existingTagsToConsider = new List<Tag>();
                existingTagsToConsider.AddRange(ctlTextBoxSelector1.RecognizedTags);
                foreach (String tagName in tagNamesFromTagTree) {
                    // FindString is static state read by the NameEqualsFindString predicate, so it
                    // must be set right before each RemoveAll.
                    TagComparer.FindString = tagName;
                    existingTagsToConsider.RemoveAll(TagComparer.NameEqualsFindString);
                }

                ctlTextBoxSelector1.BeginUpdate();

                ctlTextBoxSelector1.AppendTags(newTagNamesToAdd);
                ctlTextBoxSelector1.RemoveTags(existingTagsToConsider);

                ctlTextBoxSelector1.EndUpdate();
            }

            //Remove the auto added tags, if there is nothing is selected in the combo
            if (this.searchByTagTree1.Model.Filters.Count == 0) {
                this.ctlTextBoxSelector1.RemoveAllIdentifiedTags();
            }

            ctlTextBoxSelector1.Focus();
        }

        /// <summary>
        /// Needs _addin, so it only works after PopulateSuggestions has stored it. The previous
        /// tree model is replaced, and its filters go with it.
        /// </summary>
        private void populateTagsTree() {
            this.searchByTagTree1.Model = new SearchByTagTreeModel(_addin.AllBundles);
        }

        /// <summary>
        /// Runs before the tree popup opens. It signals a dependant form, which suspends the
        /// lost-focus save until Closed, then restores the expanded node states saved for the
        /// tagger location and clears the filters. It loads the filters from the whole selection in
        /// overflow mode, or from the box otherwise. The stored size is applied; a stored width of
        /// 0 is first replaced by the panel's width and kept in the configuration.
        /// </summary>
        void popupContainerEdit1_QueryPopUp(object sender, CancelEventArgs e) {

            log.Debug("popupContainerEdit1_QueryPopUp");
            this.OnDependantFormOpening();

            if (this.searchByTagTree1.Model == null)
                return;

            ExpandedTags treeExpandedStatus = GetExpandedTagsObj();
            searchByTagTree1.LoadCachedTreeNodeStates(treeExpandedStatus);
            searchByTagTree1.Model.Clear();

            if (this.model != null && this.model.TooManyItemsSelected) {
                this.LoadModelStateFromSelection();
            } else {
                this.LoadModelStateFromTagger();
            }
            ApplicationConfiguration configuration = ApplicationConfiguration.GetInstance();

            popupContainerControl1.Height = configuration.TaggerTreeHeight;

            if (configuration.TaggerTreeWidth == 0)
                configuration.TaggerTreeWidth = this.panelControlTaggerBorder.Width;

            popupContainerControl1.Width = configuration.TaggerTreeWidth;

            log.Debug("popupContainerEdit1_QueryPopUp - finished");
        }

        /// <summary>
        /// Wraps the runner in a progress dialog. Its own opening and closing pair nests inside the
        /// one from QueryPopUp and leaves the lost-focus counter where it was.
        /// </summary>
        void LoadModelStateFromSelection() {

            OnDependantFormOpening();

            MessageAndProgressForm.ShowProgressDialog(String.Empty,
                Dorsaren.Properties.Resources.EM_Tagger_LoadTagTreeState_Caption,
                false, LoadModelStateFromSelectionRunner, null);

            OnDependantFormClosed();

        }

        /// <summary>
        /// For every selected item, it uses the item's cached tags string or, when that is empty,
        /// loads the Outlook item to read its tags, and marks each tag with the 'all' filter. When
        /// the provider does not ask for the tags of all items, only the box text is used. A
        /// cancelled run returns before the snapshot at the end is refreshed.
        /// </summary>
        void LoadModelStateFromSelectionRunner(IProgressCallback progress) {
            UIThreadProgressWrapper uiThreadProgressWrapper = new UIThreadProgressWrapper(
                  progress);

            uiThreadProgressWrapper.Message = Dorsaren.Properties.Resources.EM_Tagger_LoadTagTreeState_Loading;

            AddinModule myAddin = ADXAddinModule.CurrentInstance as AddinModule;

            Outlook.NameSpace ns = null;
            try {
                uiThreadProgressWrapper.Maximum = this.model.ItemProvider.Count;

                object itemObj = null;
                ns = myAddin.OutlookApp.Session;

                if (this.model.ItemProvider.ShowTagsOnAllItemsInTagger) {
                    var items = this.model.ItemProvider.GetItems(progress);
                    foreach (TagItemInfo tagItemInfo in items) {

                        try {

                            if (uiThreadProgressWrapper.IsCancelled)
                                return;

                            String tags = tagItemInfo.Tags;

                            if (String.IsNullOrEmpty(tags)) {
                                itemObj = tagItemInfo.LoadItem(ns);
                                tags = Tags.GetTagsFromItem(itemObj);
                            }

                            this.UpdateTagTreeModelWithTags(tags);

                            uiThreadProgressWrapper.Increment();

                        } finally {
                            Utils.ReleaseCOMIfNotNull(itemObj);
                        }
                    }
                } else {
                    this.UpdateTagTreeModelWithTags(TagsString);
                }
            } finally {
                uiThreadProgressWrapper.Finished(false);
                Utils.ReleaseCOMIfNotNull(ns);
            }

            // Copies FilteredTags, so later clicks in the tree do not change the snapshot that
            // ApplyTagTreeChanges compares against.
            this.tagTreeSelectedTags = new Dictionary<String, TagFilterCondition>(this.searchByTagTree1.Model.FilteredTags);
        }

        /// <summary>
        /// Splits on every separator character and trims each piece, so "a; b" becomes a and b.
        /// Empty pieces, such as the one after a trailing separator, are passed on as empty names.
        /// </summary>
        void UpdateTagTreeModelWithTags(String tags) {
            String[] tagsFromItem = tags.Split(Tagger.TagSeparators.ToCharArray());
            foreach (String tag in tagsFromItem) {
                String itemTag = tag.Trim();
                this.searchByTagTree1.Model.ChangeFilter(itemTag, TagFilterCondition.all);
            }
        }

        /// <summary>
        /// Marks each recognized tag in the box with the 'all' filter; unrecognized text does not
        /// reach the tree.
        /// </summary>
        void LoadModelStateFromTagger() {

            if (ctlTextBoxSelector1.RecognizedTags != null) {
                foreach (Tag tag in ctlTextBoxSelector1.RecognizedTags) {
                    this.searchByTagTree1.Model.ChangeFilter(tag.Name, TagFilterCondition.all);
                }
            }
        }

        /// <summary>
        /// Expanded-node state is stored per location, and this reads the state kept for the
        /// tagger.
        /// </summary>
        private ExpandedTags GetExpandedTagsObj() {
            return _addin.Configuration.TagTreeExpandedTags[TagTreeLocation.Tagger];
        }

        /// <summary>
        /// Walks up the Parent chain and returns the first ancestor of one of the listed host
        /// types, or null at the top. The control passed in is never tested itself, only its
        /// ancestors.
        /// </summary>
        public static Object FindOutlookRelatedParent(Control InspectedControl) {

            if (InspectedControl == null || InspectedControl.Parent == null) {
                return null;
            }

            if ((InspectedControl.Parent is ExplorerToolBar) ||
                (InspectedControl.Parent is ADXExplorerTaggerForm) ||
                (InspectedControl.Parent is ADXInspectorFormRegion) ||
                (InspectedControl.Parent is Dorsaren.Forms.Search.Search) ||
                (InspectedControl.Parent is TagSuggestionsPopup)) {
                return InspectedControl.Parent;
            }

            return FindOutlookRelatedParent(InspectedControl.Parent);
        }

        /// <summary>
        /// TreeList controls are tracked but not hooked, so focus moving inside the tree does not
        /// by itself start a lost-focus check.
        /// </summary>
        void BuildAllowedFocusLostChangeList() {
            this._childControls.Clear();

            AddToAllowedFocusLostList(this, typeof(TreeList), true);
            AddToAllowedFocusLostList(this.tagActionsPopUpForm, typeof(TreeList), true);
        }

        /// <summary>
        /// Popups are added with signForLostFocusEvent false. Focus inside them counts as staying
        /// within the tagger, but their own focus changes do not start a check.
        /// </summary>
        void AddToAllowedFocusLostList(Control control, Type excludeControls, bool signForLostFocusEvent) {
            List<Control> controls = GetControlAndAllChildControls(control);
            if (signForLostFocusEvent) {
                SignForFocusLostEvent(controls, excludeControls);
            }

            _childControls.AddRange(controls);
        }

        /// <summary>
        /// Removes the control and all its children from the tracked list; no LostFocus handlers
        /// are detached here.
        /// </summary>
        void RemoveFromAllowedFocusLostList(Control control) {
            List<Control> controls = GetControlAndAllChildControls(control);

            foreach (Control ctrl in controls) {
                this._childControls.RemoveAll(x => ctrl.Equals(x));
            }

        }

        /// <summary>
        /// Compares exact types, so a subclass of the excluded type is still hooked. A null
        /// exclusion hooks every control.
        /// </summary>
        void SignForFocusLostEvent(List<Control> controls, Type excludeControls) {
            foreach (Control control in controls) {
                if (excludeControls == null || !control.GetType().Equals(excludeControls)) {
                    control.LostFocus += new EventHandler(control_LostFocus);
                }
            }
        }

        /// <summary>
        /// The children come first, in depth-first order, and the start control is appended last.
        /// </summary>
        private List<Control> GetControlAndAllChildControls(Control startControl) {
            List<Control> controls = GetAllChildControls(startControl);
            controls.Add(startControl);
            return controls;
        }

        private List<Control> GetAllChildControls(Control control) {
            List<Control> controls = new List<Control>();
            if (control.Controls.Count > 0) {
                foreach (Control c in control.Controls) {
                    controls.Add(c);
                    controls.AddRange(GetAllChildControls(c));
                }
            }
            return controls;
        }

        /// <summary>
        /// Runs whenever a hooked control loses focus. It does nothing while the suggestion popup
        /// has focus or while any tracked control is Focused. Otherwise it logs the window that
        /// took focus and raises LostFocusExInternal with the text box as sender. That saves only
        /// if the lost-focus save is currently attached.
        /// </summary>
        void control_LostFocus(object sender, EventArgs e) {
            log.Warn("control_LostFocus enter");

            if (this.ctlTextBoxSelector1.PopupFocused)
                return;

            bool focusStaysWithin = false;
            foreach (Control c in _childControls) {
                if (c.Focused) {
                    log.Warn("control_LostFocus focus stays: " + c.Name);

                    focusStaysWithin = true;
                    break;
                }
            }

            if (!focusStaysWithin) {
                IntPtr focusHandle = GetFocus();
                if (focusHandle != IntPtr.Zero) {
                    StringBuilder Name = new StringBuilder(1024);
                    // The window text and the class name go only to the log.
                    GetWindowText(focusHandle, Name, 256);
                    log.Warn("control_LostFocus to window: " + Name);
                    GetClassName(focusHandle, Name, 256);
                    log.Warn("control_LostFocus to window class: " + Name);
                    Control focusedC = Control.FromHandle(focusHandle);
                    if (focusedC != null) {
                        log.Warn("control_LostFocus to control: " + focusedC.Name);
                    }

                }

                log.WarnFormat("control_LostFocus checking for LostFocusExInternal: {0}", lostFocusEventSubscriberCount);

                if (LostFocusExInternal != null) {
                    log.Warn("control_LostFocus calling LostFocusExInternal");
                    LostFocusExInternal(this.ctlTextBoxSelector1, new EventArgs());
                }
            }

        }

        /// <summary>
        /// Re-entry guard: the save path may open dialogs that move focus, and a nested lost focus
        /// during that save must not start a second save.
        /// </summary>
        bool saving = false;
        /// <summary>
        /// Saves only when the save is enabled, is not already running and the box is edited. New
        /// tags are created first, and whether the user changed anything in that prompt decides
        /// which actions run. Refresh from the model is then switched back on in every case before
        /// LostFocusEx is raised to the host.
        /// </summary>
        void Tagger_LostFocusEx(object sender, EventArgs e) {
            log.WarnFormat("Tagger_LostFocusEx:{0}:{1}", this.EnableSaveOnLostFocus, this.saving);

            if (this.EnableSaveOnLostFocus && !this.saving && Edited) {
                log.Warn("Tagger_LostFocusEx saving");
                this.saving = true;
                try { 
                    bool runMoveToActions = AddUnrecognizedTagsToPersonalTags();
                    this.OnLostFocusSaveTagsAndExecutePendingActions(runMoveToActions);
                } finally {
                    this.saving = false;
                }
            }
            EnableRefreshFromModel();

            if (LostFocusEx != null) {
                this.LostFocusEx(this, null);
            }
        }

        /// <summary>
        /// Applies the box text to the model, runs the chosen pending actions on that same text,
        /// loads the returned tags string back into the box and hides the actions button.
        /// </summary>
        void OnLostFocusSaveTagsAndExecutePendingActions(bool runMoveToActions) {
            log.Debug("OnLostFocusSaveTagsAndExecutePendingActions");

            if (model == null)
                return;

            this.DisableRefreshFromModel();

            model.ApplyTags(this.TagsString, false, false);

            // If the user made changes in the unrecognized-tags prompt, all actions run;
            // otherwise only smart-folder actions run (as TaggerModel.ExecutePendingTagsActions).
            Domain.TagActions.Actions actions = (runMoveToActions) ?
                   TagActions.Actions.All : TagActions.Actions.SmartFolder;

            string tags = this.model.ExecutePendingTagActions(this.TagsString, actions);
            this.ctlTextBoxSelector1.LoadText(tags);
            ChangeActionsButtonVisibleState(false);
        }

        /// <summary>
        /// Only asks the creator whether the box holds unrecognized tags; it needs _addin to be
        /// set.
        /// </summary>
        public bool HasUnrecognizedTags() {
            PersonalTagsCreator personalTagsCreator =
                new PersonalTagsCreator(this.ctlTextBoxSelector1, this._addin.PersonalTags);
            return personalTagsCreator.HasUnrecognizedTags();
        }

        /// <summary>
        /// Runs the unrecognized-tags prompt as a dependant form, so the lost-focus save stays
        /// suspended while the prompt is open. When the user made no changes, focus is handed back
        /// to the box after a short delay.
        /// </summary>
        public bool AddUnrecognizedTagsToPersonalTags() {

            OnDependantFormOpening();
            PersonalTagsCreator personalTagsCreator =
                new PersonalTagsCreator(this.ctlTextBoxSelector1, this._addin.PersonalTags);

            bool userMadeChanges = personalTagsCreator.AddUnrecognizedTagsToPersonalTags();
            OnDependantFormClosed();

            if (!userMadeChanges) {
                this.ScheduleSetFocusToTagger();
            }
            return userMadeChanges;
        }

        /// <summary>
        /// One-shot Windows Forms timer. It ticks on the UI thread after 200 ms, focuses the box,
        /// and stops and disposes itself on that first tick.
        /// </summary>
        void ScheduleSetFocusToTagger() {
            System.Windows.Forms.Timer setFocusTimer = new System.Windows.Forms.Timer();
            setFocusTimer.Interval = 200;
            setFocusTimer.Tick += (sender, e) => {

                //below is a bit of protection
                //in a random edge case the user was closing outlook
                //and this control was disposed
                if (!ctlTextBoxSelector1.IsDisposed)
                    ctlTextBoxSelector1.Focus();
                setFocusTimer.Stop();
                setFocusTimer.Dispose();
            };
            setFocusTimer.Start();
        }

        /// <summary>
        /// Places the actions popup just below the text box at the tagger's width and marks a
        /// dependant popup as open. The popup's Deactivate handler ends that state.
        /// </summary>
        void ShowActions() {
            log.Info("Tagger ShowActions popup");

            AddinModule addin = (AddinModule)ADXAddinModule.CurrentInstance;
            tagActionsPopUpForm.Location = GetChildFormShowCoordinates(0);
            tagActionsPopUpForm.Width = this.Width;
            tagActionsPopUpForm.parentTagger = this;
            addin.InspectorTaggerShowingDependantPopup = true;
            OnDependantFormOpening();
            tagActionsPopUpForm.Show();
            log.Info("Tagger ShowActions popup finished");

        }

        /// <summary>
        /// Uses the tagger's own Focus, which reparses the box without raising TagsChanged, and
        /// then ends the dependant state opened by ShowActions.
        /// </summary>
        void tagActionsPopUpForm_Deactivate(object sender, EventArgs e) {
            Focus();
            OnDependantFormClosed();
        }

        /// <summary>
        /// Without a model, nothing is cleared and the button keeps its state.
        /// </summary>
        public void ClearPendingTagActions() {
            log.Debug("ClearPendingTagActions");

            if (this.model == null)
                return;

            this.model.ClearPendingTagActions();
            ChangeActionsButtonVisibleState(false);
        }

        public void ApplyTagActionsNow(Domain.TagActions.Actions actions) {
            log.Debug("ApplyTagActionsNow");

            // Nothing runs without a model, in mode NotSet, or in the edit inspector. The finally
            // clears pending actions and hides the actions button even if execution throws.
            if (this.model == null || this.model.Mode == TaggerModel.TaggerModelMode.NotSet)
                return;

            if (IsInEditInspector)
                return;

            AddinModule addin = (AddinModule)ADXAddinModule.CurrentInstance;
            try {
                var tags = this.model.ExecutePendingTagActions(this.TagsString, actions);
                this.ctlTextBoxSelector1.LoadText(tags);

            } finally {
                ClearPendingTagActions();
            }
        }

        /// <summary>
        /// Reacts only when the event comes from this control itself, then copies its Enabled state
        /// to the panel, the popup, the tree, the text box and the button strip.
        /// </summary>
        void Tagger_EnabledChanged(object sender, EventArgs e) {
            if (ReferenceEquals(sender, this)) {
                this.panelControlTaggerBorder.Enabled = (sender as Control).Enabled;
                this.popupContainerControl1.Enabled = (sender as Control).Enabled;
                this.searchByTagTree1.Enabled = (sender as Control).Enabled;
                this.ctlTextBoxSelector1.Enabled = (sender as Control).Enabled;
                this.popupContainerEdit1.Enabled = (sender as Control).Enabled;
            }
        }

        /// <summary>
        /// The border goes back to the unfocused colour set in the designer.
        /// </summary>
        private void ctlTextBoxSelector1_LostFocus(object sender, EventArgs e) {
            panelControlTaggerBorder.Appearance.BorderColor = Color.DarkGray;
        }

        /// <summary>
        /// Gaining focus turns refresh from the model off for the editing session. If the model
        /// already holds pending actions, the box is marked edited and TagsChanged is raised with
        /// the model's initial tags as its first argument, so the next lost focus saves and runs
        /// them. The border then takes the focused colour.
        /// </summary>
        private void ctlTextBoxSelector1_GotFocus(object sender, EventArgs e) {
            this.DisableRefreshFromModel();

            if (model != null) {
                ChangeActionsButtonVisibleState(model.HasPendingTagActions);
                if (model.HasPendingTagActions) {
                    this.ctlTextBoxSelector1.Edited = true;
                    if (this.TagsChanged != null)
                        this.TagsChanged(this, new TagsChangedEventArgs(Tags.Split(model.InitialTags, Tagger.TagSeparators), null, null));
                }
            }

            panelControlTaggerBorder.Appearance.BorderColor = Color.FromArgb(255, 189, 105);
        }

        /// <summary>
        /// Clicking the button strip gives the border the same focused colour as the box's
        /// GotFocus.
        /// </summary>
        private void popupContainerEdit1_Click(object sender, EventArgs e) {
            panelControlTaggerBorder.Appearance.BorderColor = Color.FromArgb(255, 189, 105);
        }

        void ctlTextBoxSelector1_MouseLeave(object sender, EventArgs e) {
            toolTipController.HideHint();
        }

        /// <summary>
        /// Swaps the name in the box and pushes the new text to the model at once, leaving refresh
        /// from the model off.
        /// </summary>
        public void RenameTag(string oldTagName, string newTagName) {
            ctlTextBoxSelector1.RemoveTag(oldTagName);
            ctlTextBoxSelector1.AppendTag(newTagName);
            this.DisableRefreshFromModel();
            if (model != null) {
                model.ApplyTags(this.TagsString, false, false);
            }
        }

        /// <summary>
        /// Tracks the suggestions form for focus without hooking it, shows it 2 pixels below the
        /// box with the current text, and turns refresh from the model back on. In an inspector
        /// host the form may edit unless the inspector is read-only; elsewhere it never edits. If
        /// the cached form was already disposed, that is only logged.
        /// </summary>
        void ShowSuggestedTags() {

            TagSuggestionsPopup tagSuggestionsForm = GetTagSuggestionsForm();
            AddToAllowedFocusLostList(tagSuggestionsForm, null, false);

            Point windowShowCoordinates = GetChildFormShowCoordinates(2);

            try {

                if (_outlookParent is ADXInspectorFormRegion) {
                    bool isEditableInspector = !(_outlookParent as ADXInspectorFormRegion).ReadOnlyInspector;
                    this.EnableRefreshFromModel();
                    tagSuggestionsForm.Show(windowShowCoordinates, this.Model, MessageBoxButtons.OK, false,
                        this.Height, this.TagsString, this, isEditableInspector);
                } else {
                    this.EnableRefreshFromModel();
                    tagSuggestionsForm.Show(windowShowCoordinates, this.Model, MessageBoxButtons.OK, false,
                                this.Height, this.TagsString, this, false);
                }
            } catch (ObjectDisposedException e) {
                log.Error("Suggested Tags Form was disposed.. " + e.ToString());
            }
        }

        /// <summary>
        /// Converts a point in the box's client space to screen coordinates. x is -6, and y is the
        /// box's Bottom (measured in its parent) plus the shift. Example: a Bottom of 19 and a
        /// shift of 2 give (-6, 21) before conversion.
        /// </summary>
        private Point GetChildFormShowCoordinates(int verticalShift) {
            return ctlTextBoxSelector1.PointToScreen(new Point(-6, ctlTextBoxSelector1.Bottom + verticalShift));
        }

        /// <summary>
        /// The model and the edit-inspector flag are copied only when the form is created, so later
        /// changes reach a form only after the old one is disposed.
        /// </summary>
        private TagSuggestionsPopup GetTagSuggestionsForm() {
            if (tagSuggestionsForm == null) {
                tagSuggestionsForm = new TagSuggestionsPopup();
                tagSuggestionsForm.TaggerModel = this.Model;
                tagSuggestionsForm.Disposed += new EventHandler(tagSuggestionsForm_Disposed);
                tagSuggestionsForm.Closing += new System.ComponentModel.CancelEventHandler(tagSuggestionsForm_Closing);
                tagSuggestionsForm.DontAllowTagActionsToRun = this.IsInEditInspector;
            }
            return tagSuggestionsForm;
        }

        /// <summary>
        /// Stops counting the closing form as inside the tagger and refocuses the box.
        /// </summary>
        void tagSuggestionsForm_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            RemoveFromAllowedFocusLostList(sender as Control);
            Focus();
        }

        void tagSuggestionsForm_Disposed(object sender, EventArgs e) {
            tagSuggestionsForm = null;
        }

        /// <summary>
        /// Hides Control.Focus for calls made through a Tagger reference. TagsChanged is unhooked
        /// around ForceParse, so the reparse neither switches refresh off nor reaches TagsChanged
        /// listeners or pending actions.
        /// </summary>
        public new void Focus() {

            ctlTextBoxSelector1.TagsChanged -= this.ctlTextBoxSelector1_TagsChanged;
            ctlTextBoxSelector1.ForceParse();
            ctlTextBoxSelector1.TagsChanged += this.ctlTextBoxSelector1_TagsChanged;
            ctlTextBoxSelector1.Focus();
        }

        /// <summary>
        /// Must be paired with OnDependantFormClosed. It tells the host, sets DependantFormOpened
        /// and the add-in's popup flag, and suspends the lost-focus save through one Disable.
        /// </summary>
        void OnDependantFormOpening() {
            log.Debug("OnDependantFormOpened");
            if (this.DependantFormOpening != null)
                this.DependantFormOpening(this, null);
            this.DependantFormOpened = true;

            AddinModule addin = (AddinModule)ADXAddinModule.CurrentInstance;
            addin.InspectorTaggerShowingDependantPopup = true;

            this.DisableLostFocusEvent();

        }

        /// <summary>
        /// Counterpart of OnDependantFormOpening. Its Enable reattaches the save only when the
        /// count returns to 1.
        /// </summary>
        void OnDependantFormClosed() {
            log.Debug("OnDependantFormClosed");

            if (this.DependantFormClosed != null)
                this.DependantFormClosed(this, null);
            this.DependantFormOpened = false;

            AddinModule addin = (AddinModule)ADXAddinModule.CurrentInstance;
            addin.InspectorTaggerShowingDependantPopup = false;

            this.EnableLostFocusEvent();

        }

        /// <summary>
        /// The pointer entering and leaving the suggestion list act as a dependant form opening and
        /// closing, so clicking a suggestion does not look like focus leaving. The enter and leave
        /// pair keeps the counter balanced.
        /// </summary>
        void ctlTextBoxSelector1_SuggestionsMouseLeave(object sender, EventArgs e) {
            OnDependantFormClosed();
        }

        void ctlTextBoxSelector1_SuggestionsMouseEnter(object sender, EventArgs e) {
            OnDependantFormOpening();
        }

        void OnCtrlEnterPressed() {
            if (this.CtrlEnterPressed != null) {
                this.CtrlEnterPressed(this, null);
            }
        }

        /// <summary>
        /// With a conversation ID, the watched-conversation overload decides. Without one, the
        /// button shows the disabled image and a tooltip chosen by mode, which is empty for modes
        /// other than Inspector and Explorer.
        /// </summary>
        void SetConversationTagsButtonState(TaggerModel taggerModel) {
            String conversationID = taggerModel.GetSelectedItemConversationID();
            String toolTipText = String.Empty;
            if (!String.IsNullOrEmpty(conversationID)) {
                SetConversationTagsButtonState(conversationID);
            } else {
                popupContainerEdit1.Properties.Buttons[(int)TaggerButtons.Conversation].Image = Dorsaren.Properties.Resources.ConversationTagDisabled16x16;

                if (taggerModel.Mode == TaggerModel.TaggerModelMode.Inspector)
                    toolTipText = Dorsaren.Properties.Resources.Tagger_ConversationTags_Disabled_Tooltip_Inspector;
                else if (taggerModel.Mode == TaggerModel.TaggerModelMode.Explorer)
                    toolTipText = Dorsaren.Properties.Resources.Tagger_ConversationTags_Disabled_Tooltip_Explorer;

                popupContainerEdit1.Properties.Buttons[(int)TaggerButtons.Conversation].SuperTip = Utils.GetSimpleSuperTip(
                    toolTipText,
                    Dorsaren.Properties.Resources.Tagger_ConversationTags_Tooltip_Header);
            }
        }

        /// <summary>
        /// A conversation set to tag future messages gets the tagged image and a tooltip listing
        /// its tags; any other conversation gets the plain image. Does nothing without an add-in
        /// instance.
        /// </summary>
        public void SetConversationTagsButtonState(String conversationID) {

            AddinModule addin = ADXAddinModule.CurrentInstance as AddinModule;
            if (addin == null)
                return;
            String toolTipText = String.Empty;

            WatchedConversations conversationsWatcher = addin.Configuration.WatchedConversations;
            if (conversationsWatcher.TagFutureMessagesInConversation(conversationID)) {
                popupContainerEdit1.Properties.Buttons[(int)TaggerButtons.Conversation].Image = Dorsaren.Properties.Resources.ConversationTagged16x16;
                toolTipText = String.Format(Dorsaren.Properties.Resources.Tagger_ConversationTags_FutureConversations_Tooltip, conversationsWatcher.GetTags(conversationID, false));

            } else {
                popupContainerEdit1.Properties.Buttons[(int)TaggerButtons.Conversation].Image = Dorsaren.Properties.Resources.ConversationTag16x16;
                toolTipText = Dorsaren.Properties.Resources.Tagger_ConversationTags_Tooltip;
            }

            popupContainerEdit1.Properties.Buttons[(int)TaggerButtons.Conversation].SuperTip = Utils.GetSimpleSuperTip(
                    toolTipText,
                    Dorsaren.Properties.Resources.Tagger_ConversationTags_Tooltip_Header);
        }

        /// <summary>
        /// Opens a reader form built from the selected item's conversation ID and entry ID. Nothing
        /// opens when the item has no conversation ID.
        /// </summary>
        private void ShowConversationTagsForm() {

            log.Debug("ShowConversationTagsForm");
            if (this.model == null)
                return;

            AddinModule addin = (AddinModule)ADXAddinModule.CurrentInstance;
            String conversationID = this.model.GetSelectedItemConversationID();
            String entryID = this.model.GetSelectedItemEntryID();

            if (!String.IsNullOrEmpty(conversationID)) {
                WatchedConversations conversationsWatcher = addin.Configuration.WatchedConversations;
                String tags = this.ctlTextBoxSelector1.TagsString.TrimEnd(TagSeparators.ToCharArray());

                ReaderForm readerForm = new ReaderForm();
                readerForm.BuildConversationById(conversationID, entryID);
                readerForm.Show();
            }
        }

        /// <summary>
        /// When the button is shown, its tooltip previews model.PendingTagActions, so a model must
        /// be set whenever true is passed. The constructor passes false.
        /// </summary>
        private void ChangeActionsButtonVisibleState(bool visible) {
            this._hasTagAction = visible;
            popupContainerEdit1.Properties.Buttons[(int)TaggerButtons.Actions].Visible = visible;
            this.SetButtonsWidth();

            if (_hasTagAction)
                popupContainerEdit1.Properties.Buttons[(int)TaggerButtons.Actions].SuperTip = Utils.GetSimpleSuperTip(
                    Dorsaren.Properties.Resources.Tagger_TagActionsPrefix + System.Environment.NewLine + Dorsaren.Domain.TagActions.ActionsPreview(model.PendingTagActions),
                    "Tag Actions");
        }

        private void ChangeConversationButtonVisibleState(bool visible) {
            popupContainerEdit1.Properties.Buttons[(int)TaggerButtons.Conversation].Visible = visible;
            this.SetButtonsWidth();
        }

        private void ChangeTagConversationButtonVisibleState(bool visible) {
            popupContainerEdit1.Properties.Buttons[(int)TaggerButtons.TagConversation].Visible = visible;
            this.SetButtonsWidth();
        }

        private void ChangeSuggestionsButtonVisibleState(bool visible) {
            popupContainerEdit1.Properties.Buttons[(int)TaggerButtons.Suggestions].Visible = visible;
            this.SetButtonsWidth();
        }

        /// <summary>
        /// Counts the visible buttons: one button gives 16 pixels, and n buttons give n*22-2. The
        /// strip is right-aligned one pixel inside the panel, and the text box fills the rest.
        /// Example: three visible buttons give 64, so with a 473-pixel panel the strip starts at
        /// 408 and a box starting at 5 is 403 wide.
        /// </summary>
        private void SetButtonsWidth() {
            Int32 nButtons = 0;
            foreach (DevExpress.XtraEditors.Controls.EditorButton b in popupContainerEdit1.Properties.Buttons) {
                nButtons += b.Visible ? 1 : 0;
            }
            nButtons = nButtons == 1 ? 16 : nButtons * 22 - 2;
            popupContainerEdit1.Width = nButtons;
            popupContainerEdit1.Left = this.panelControlTaggerBorder.Width - nButtons - 1;
            ctlTextBoxSelector1.Width = popupContainerEdit1.Left - ctlTextBoxSelector1.Left;
        }

        /// <summary>
        /// Builds "&lt;watermark&gt;  (&lt;shortcut&gt;)" from the resources and the user's
        /// configured tagger shortcut, unless CustomizeWatermarkText has taken over.
        /// </summary>
        private void UpdateWatermarkTextIfNotCustomized() {
            if (!watermarkTextCustomized) {
                AddinModule addin = (AddinModule)ADXAddinModule.CurrentInstance;
                regularWatermarkText = string.Format("{0}  ({1})", Dorsaren.Properties.Resources.Tagger_Watermark, addin.MasterConfiguration.UserConfiguration.TaggerKeyboardShortcut);
                ctlTextBoxSelector1.WatermarkText = regularWatermarkText;
                toolTipController.SetSuperTip(ctlTextBoxSelector1, Utils.GetSimpleSuperTip(
                   Dorsaren.Properties.Resources.EM_Tagger_WaterMarkRegularTip,
                   Dorsaren.Properties.Resources.DorsarenToolbar_Tagger));
            }
        }

        /// <summary>
        /// Dispatches by TaggerButtons index. The combo button is not handled here; it opens the
        /// tree popup through QueryPopUp and Closed.
        /// </summary>
        private void popupContainerEdit1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
            log.DebugFormat("Tagger.popupContainerEdit1_ButtonClick: {0}", e.Button.Index);

            switch (e.Button.Index) {
                case (int)TaggerButtons.Actions:
                    ShowActions();
                    break;
                case (int)TaggerButtons.Conversation:
                    ShowConversationTagsForm();
                    break;

                case (int)TaggerButtons.Suggestions:
                    ShowSuggestedTags();
                    break;

                case (int)TaggerButtons.TagConversation:
                    log.Debug("Tagger.popupContainerEdit1_ButtonClick TagConversation");
                    TagConversation();
                    break;
            }

        }
        /// <summary>
        /// Conversation tagging from the button is left to the host's OnTagConversation handler,
        /// and nothing happens without one.
        /// </summary>
        private void TagConversation() {
            if (this.OnTagConversation != null)
                this.OnTagConversation(this, EventArgs.Empty);

        }



        /// <summary>
        /// Detaches only the counter-guarded handlers; TagsSaved and PendingTagActionsChanged stay
        /// attached until Tagger_Disposed.
        /// </summary>
        public void DisconnectFromModel() {
            this.DisableRefreshFromModel();
            this.DisableSelectionChangeFromModel();
            this.UnsubscribeFromTagBarApplyTagEvents();
        }

        /// <summary>
        /// Once the box is disposed, the counter-guarded model handlers are detached so the model
        /// stops reloading it.
        /// </summary>
        void ctlTextBoxSelector1_Disposed(object sender, EventArgs e) {
            log.Info("ctlTextBoxSelector1_Disposed");
            this.DisconnectFromModel();
        }

        private void dorsarenSimpleButtonExpandAll_Click(object sender, EventArgs e) {
            searchByTagTree1.ExpandAll();
        }

        private void dorsarenSimpleButtonCollapseAll_Click(object sender, EventArgs e) {
            searchByTagTree1.CollapseAll();
        }

        /// <summary>
        /// When true, both context menus leave out the conversation items, assign-to-selection and
        /// auto-assign.
        /// </summary>
        public Boolean ShowShortContextMenu { get; set; }

        /// <summary>
        /// Rebuilds the tag menu on every right-click. Unassign is the default item, followed by
        /// the move from other people's tags when it applies, then conversation tag and untag.
        /// Assign-to-whole-selection appears when more than one item is selected, then an
        /// accept-for-groups submenu with one entry per group, then delete, edit and search. Group
        /// entries carry only the group name, which subMenuGroup_Click matches back to the group.
        /// </summary>
        void ctlTextBoxSelector1_TagMenuClicked(object sender, TagInteractedEventArgs e) {

            log.Info("Menu selected for: " + e.InteractedTag + " XY@:" + e.XPos + ";" + e.YPos);
            lastTagClicked = e.InteractedTag;
            lastTagClickedStartingLocation = e.TagScreenLocation;


            MenuItem unassignMenu = new MenuItem(Dorsaren.Properties.Resources.Tagger_menuUnassign);
            unassignMenu.Click += new System.EventHandler(unassignMenuChoice_Click);
            unassignMenu.DefaultItem = true;

            MenuItem separatorAssign = new MenuItem("-");
            MenuItem separatorAccept = new MenuItem("-");
            MenuItem separator = new MenuItem("-");

            MenuItem tagConverationMenu = new MenuItem(Dorsaren.Properties.Resources.Tagger_menuTagConversation);
            tagConverationMenu.Click += new System.EventHandler(tagEntireConversationChoice_Click);

            MenuItem unTagConverationMenu = new MenuItem(Dorsaren.Properties.Resources.Tagger_menuRemoveTagFromConversation);
            unTagConverationMenu.Click += new System.EventHandler(UnTagConversationChoice_Click);

            AddinModule addin = (AddinModule)ADXAddinModule.CurrentInstance;

            MenuItem optMenuChoiceMenu = GetOPTMenuChoice(addin);
            MenuItem tagSelectionMenu = GetMenuItem_AssignTagToSelection();

            MenuItem deleteTagMenu = new MenuItem(Dorsaren.Properties.Resources.Tagger_menuDeleteTag);
            deleteTagMenu.Click += new System.EventHandler(deleteTagMenuChoice_Click);

            MenuItem editTag = new MenuItem(Dorsaren.Properties.Resources.Tagger_menuEditTag);
            editTag.Click += new System.EventHandler(editTag_Click);

            MenuItem assignTagForAllGroups = GetMenuItem_AcceptTagForAllGroups();

            contextMenu.MenuItems.Clear();
            contextMenu.MenuItems.Add(unassignMenu);
            if (optMenuChoiceMenu != null) {
                contextMenu.MenuItems.Add(separatorAssign);
                contextMenu.MenuItems.Add(optMenuChoiceMenu);
            }
            if (!ShowShortContextMenu) {
                contextMenu.MenuItems.Add(tagConverationMenu);
                contextMenu.MenuItems.Add(unTagConverationMenu);
            }
            if (tagSelectionMenu != null && !ShowShortContextMenu)
                contextMenu.MenuItems.Add(tagSelectionMenu);
            if (assignTagForAllGroups != null) {
                contextMenu.MenuItems.Add(separatorAccept);
                contextMenu.MenuItems.Add(assignTagForAllGroups);
                foreach (UserGroup userGroup in addin.MasterConfiguration.UserGroups.Children) {
                    MenuItem menu = new MenuItem(userGroup.Group.Name);
                    assignTagForAllGroups.MenuItems.Add(menu);
                    menu.Click += new System.EventHandler(subMenuGroup_Click);
                }
            }
            contextMenu.MenuItems.Add(separator);
            contextMenu.MenuItems.Add(deleteTagMenu);
            contextMenu.MenuItems.Add(editTag);

            MenuItem searchByTagMenu = new MenuItem(Dorsaren.Properties.Resources.Tagger_menuSearchByTag);
            searchByTagMenu.Click += new System.EventHandler(searchByTagChoice_Click);
            contextMenu.MenuItems.Add(searchByTagMenu);

            contextMenu.Show((Control)sender, new Point(e.XPos, e.YPos));
        }

        /// <summary>
        /// Runs a tags query on the add-in's search form for the clicked tag alone.
        /// </summary>
        private void searchByTagChoice_Click(object sender, EventArgs e) {
            AddinModule addin = (AddinModule)ADXAddinModule.CurrentInstance;
            addin.SearchForm.ExecuteTagsQuery(new List<string>() { lastTagClicked.Name }, true, false);
        }

        /// <summary>
        /// Offered only when the tag is among other people's tags.
        /// </summary>
        MenuItem GetOPTMenuChoice(AddinModule addin) {
            if (addin.Configuration.OtherPeoplesTags[lastTagClicked.Name] == null)
                return null;

            MenuItem unassignMenu = new MenuItem(Dorsaren.Properties.Resources.Tagger_menuMoveOPT);
            unassignMenu.Click += new System.EventHandler(oPTMenuChoice_Click);

            return unassignMenu;
        }

        /// <summary>
        /// Empty-space menu: conversation assign and unassign for all recognized tags,
        /// run-all-actions when actions are pending, auto-assign, and entries that mirror the
        /// visible suggestions and conversation buttons.
        /// </summary>
        void ctlTextBoxSelector1_EmptySpaceMenuClicked(object sender, TagInteractedEventArgs e) {

            MenuItem assignAllMenu = new MenuItem(Dorsaren.Properties.Resources.Tagger_menuAssignAllToConversation);
            assignAllMenu.Click += new System.EventHandler(assignAllToConversation_Click);

            MenuItem unassignAllMenu = new MenuItem(Dorsaren.Properties.Resources.Tagger_menuUnassignAllFromConversation);
            unassignAllMenu.Click += new System.EventHandler(unassignAllFromConversation_Click);

            MenuItem runAllActionsMenu = GetMenuItem_RunAllActionsNow();

            MenuItem autoAssignMenu = new MenuItem(Dorsaren.Properties.Resources.DorsarenToolbar_AutoAssignTags);
            autoAssignMenu.Click += new System.EventHandler(autoAssignMenu_Click);

            MenuItem suggestedTagsMenu = new MenuItem(Dorsaren.Properties.Resources.Tagger_autoSuggestionsContextMenuCaption);
            suggestedTagsMenu.Click += new System.EventHandler(tagSuggestionsMenu_Click);

            MenuItem conversationTagsMenu = new MenuItem(Dorsaren.Properties.Resources.Tagger_conversationTagsContextMenuCaption);
            conversationTagsMenu.Click += new System.EventHandler(conversationTagsMenu_Click);


            contextMenu.MenuItems.Clear();
            if (!ShowShortContextMenu) {
                contextMenu.MenuItems.Add(assignAllMenu);
                contextMenu.MenuItems.Add(unassignAllMenu);
            }
            if (runAllActionsMenu != null)
                contextMenu.MenuItems.Add(runAllActionsMenu);
            if (!ShowShortContextMenu)
                contextMenu.MenuItems.Add(autoAssignMenu);
            if (this.ShowSuggestedTagsButton)
                contextMenu.MenuItems.Add(suggestedTagsMenu);
            if (this.ShowConversationReaderButton)
                contextMenu.MenuItems.Add(conversationTagsMenu);

            contextMenu.Show((Control)sender, new Point(e.XPos, e.YPos));
        }

        /// <summary>
        /// Parents the configuration form to Outlook's active window through its Win32 handle
        /// before showing it, then starts a new assignment from a copy of the recognized tags.
        /// </summary>
        void autoAssignMenu_Click(object sender, EventArgs e) {
            AddinModule addin = (AddinModule)ADXAddinModule.CurrentInstance;
            TagAutoAssignmentConfigForm autoAssigner = new TagAutoAssignmentConfigForm(addin.WebServices, addin.MasterConfiguration);

            var windowAssociator = new OutlookWin32Window();
            windowAssociator.SetParent(addin.OutlookApp.ActiveWindow(), autoAssigner.Handle);

            autoAssigner.Show();
            autoAssigner.AddNewTagAssignment(new List<Tag>(ctlTextBoxSelector1.RecognizedTags));
        }

        void tagSuggestionsMenu_Click(object sender, EventArgs e) {
            ShowSuggestedTags();
        }

        void conversationTagsMenu_Click(object sender, EventArgs e) {
            ShowConversationTagsForm();
        }

        MenuItem GetMenuItem_AcceptTagForAllGroups() {
            if (userHasGroups()) {
                return new MenuItem(Dorsaren.Properties.Resources.Tagger_menuAcceptForAllGroups);
            }
            return null;
        }

        /// <summary>
        /// A null child list counts as having no groups.
        /// </summary>
        bool userHasGroups() {
            AddinModule addin = (AddinModule)ADXAddinModule.CurrentInstance;
            return ((addin.MasterConfiguration.UserGroups.Children != null) && (addin.MasterConfiguration.UserGroups.Children.Count > 0));
        }

        /// <summary>
        /// Adds the tag to every group whose name equals the clicked entry's text.
        /// </summary>
        void subMenuGroup_Click(object sender, EventArgs e) {
            log.Info("subMenuGroup_Click");
            AddinModule addin = (AddinModule)ADXAddinModule.CurrentInstance;
            foreach (UserGroup userGroup in addin.MasterConfiguration.UserGroups.Children) {
                MenuItem menu = sender as MenuItem;
                if (menu.Text == userGroup.Group.Name) {
                    userGroup.Group.GroupTags.Tags.Add(lastTagClicked);
                }
            }
        }

        void editTag_Click(object sender, EventArgs e) {
            ShowTagEditor();
        }

        /// <summary>
        /// Opens the editor at the location where the tag was right-clicked. The dependant form
        /// opened here is closed by tagConfigForm_Closed.
        /// </summary>
        void ShowTagEditor() {
            if (lastTagClicked != null) {
                InPlaceTagEditorForm tagConfigForm = GetTagConfigEditor(lastTagClicked.Name);
                this.OnDependantFormOpening();
                tagConfigForm.Show(lastTagClickedStartingLocation);
            } else {
                log.Error("Calling ShowTagEditor for the tag that is null");
            }

        }

        /// <summary>
        /// Finds the tag's position in the box instead of using a right-click location; the Enter
        /// handler uses it for a tag just created from typed text.
        /// </summary>
        void ShowTagEditor(Tag tag) {
            Point location = ctlTextBoxSelector1.GetTagCoordinates(tag);

            InPlaceTagEditorForm tagConfigForm = this.GetTagConfigEditor(tag.Name);
            this.OnDependantFormOpening();
            tagConfigForm.Show(location);
        }

        void tagConfigForm_Closed(object sender, EventArgs e) {
            this.OnDependantFormClosed();
        }

        /// <summary>
        /// A new editor is built for each request and tracked for focus without hooking, so working
        /// in it does not trigger the lost-focus save. Its Closed event ends the dependant state
        /// that the caller opened.
        /// </summary>
        InPlaceTagEditorForm GetTagConfigEditor(string tagName) {
            AddinModule addin = (AddinModule)ADXAddinModule.CurrentInstance;
            InPlaceTagEditorForm tagConfig = new InPlaceTagEditorForm(addin.WebServices, addin.MasterConfiguration, tagName);
            tagConfig.HostTagger = this;

            this.AddToAllowedFocusLostList(tagConfig, null, false);
            tagConfig.Closed += new EventHandler(tagConfigForm_Closed);
            return tagConfig;
        }

        /// <summary>
        /// In overflow mode the box does not reflect every item, so the removal is written straight
        /// to the selected items. Pending actions are queued first, and the lost-focus save is
        /// suspended during the write. In every mode the tag is then removed from the box and focus
        /// returns to it.
        /// </summary>
        void unassignMenuChoice_Click(object sender, EventArgs e) {
            log.Info("unassignMenuChoice_Click: " + lastTagClicked.Name);
            if (this.model != null && this.model.TooManyItemsSelected) {
                List<Tag> tagsToRemove = new List<Tag>() { lastTagClicked };

                if (this.model != null) {
                    this.model.UpdatePendingTagActions(new List<Tag>(), tagsToRemove);
                    DisableLostFocusEvent();
                    DependantFormOpened = true;
                    this.model.UpdateItems(tagsToRemove, new List<Tag>(), null, false);
                    DependantFormOpened = false;
                    EnableLostFocusEvent();
                }
            }
            ctlTextBoxSelector1.RemoveTag(lastTagClicked.Name);
            ctlTextBoxSelector1.Focus();
        }

        void tagEntireConversationChoice_Click(object sender, EventArgs e) {

            this.ChangeConversationTags(lastTagClicked.Name, false);

        }

        void UnTagConversationChoice_Click(object sender, EventArgs e) {
            this.ChangeConversationTags(lastTagClicked.Name, true);
        }

        /// <summary>
        /// For each selected item, it reads the original tags, lets the provider prepare the item,
        /// and starts a conversation search by the item's topic that carries the add or remove
        /// command. When removing, it also removes the tags from the box, then reports the change
        /// through AfterTagItem. tags may be one name or a list built by GetTagsString. COM objects
        /// are released per item, and the session at the end.
        /// </summary>
        void ChangeConversationTags(string tags, bool removeTag) {
            log.Info("ChangeConversationTags entered");
            if (this.model == null)
                return;


            if (this.model.ItemProvider == null)
                return;


            Outlook.NameSpace ns = null;

            var items = this.model.ItemProvider.GetItems(new HeadlessProgressCallback());
            try {
                AddinModule addin = (AddinModule)ADXAddinModule.CurrentInstance;
                ns = addin.OutlookApp.Session;

                foreach (TagItemInfo tagItemInfo in items) {
                    object selectedItemObj = tagItemInfo.LoadItem(ns);

                    List<Tag> origTags = new List<Tag>();
                    try {
                        String originalItemTags = Tags.GetTagsFromItem(selectedItemObj);
                        origTags = Tags.Split(originalItemTags, TagSeparators);

                        this.model.ItemProvider.BeforeTagItem(selectedItemObj, tagItemInfo);

                        string conversationTopic;
                        conversationTopic = (string)Utils.OLLateBoundPropertyGetHelper(selectedItemObj, "ConversationTopic");

                        log.Info("conversationTopic to find: " + conversationTopic);

                        this.DoConversationSearch(conversationTopic, tags, removeTag);

                        if (removeTag) {
                            ctlTextBoxSelector1.RemoveTags(tags);
                        }

                        List<Tag> addToAllItemTags = !removeTag ? Tags.Split(tags, TagSeparators) : new List<Tag>();
                        List<Tag> removeFromAllItemTags = removeTag ? Tags.Split(tags, TagSeparators) : new List<Tag>();

                        if (this.model != null) {
                            this.model.ItemProvider.AfterTagItem(tagItemInfo, addToAllItemTags, removeFromAllItemTags, origTags, true, false);
                        }

                    } finally {
                        Utils.ReleaseCOMIfNotNull(selectedItemObj);
                    }
                }
            } finally {
                Utils.ReleaseCOMIfNotNull(ns);
            }
        }

        /// <summary>
        /// Starts Outlook's AdvancedSearch over the default scope with subfolders included,
        /// matching the thread-topic header against the escaped topic. The search's tag argument
        /// carries the command, for example "remove:" followed by the tags string.
        /// </summary>
        void DoConversationSearch(string conversationTopic, string tags, bool removeTag) {
            log.Info("DoConversationSearch entered");

            string taggerCommand = (removeTag) ? "remove:" + tags : "add:" + tags;

            Outlook._Application outlookApp = this._addin.OutlookApp;

            string folderToSearch = Utils.BuildDefaultSearchScope(outlookApp);
            string filter = "\"urn:schemas:mailheader:thread-topic\" = '" + Utils.ConvertToSafeDASLQuery(conversationTopic) + "'";
            object[] args = new object[] { folderToSearch, filter, true, taggerCommand };
            Utils.OLLateBoundMethodHelper(this._addin.OutlookApp, "AdvancedSearch", args);
        }

        /// <summary>
        /// Moves the tag from other people's tags into the user's own tags and reparses the box so
        /// its display follows.
        /// </summary>
        void oPTMenuChoice_Click(object sender, EventArgs e) {
            log.Info("oPTMenuChoice_Click: " + lastTagClicked.Name);

            AddinModule addin = (AddinModule)ADXAddinModule.CurrentInstance;
            addin.MasterConfiguration.UserConfiguration.OtherPeoplesTags.Remove(lastTagClicked);
            addin.MasterConfiguration.UserConfiguration.Tags.Add(lastTagClicked);

            ctlTextBoxSelector1.ForceParse();
        }

        /// <summary>
        /// Offered only when the item provider holds more than one item.
        /// </summary>
        MenuItem GetMenuItem_AssignTagToSelection() {
            if (this.model == null)
                return null;

            if (this.model.ItemProvider == null)
                return null;

            bool amountTaggedExceedsOne = this.model.ItemProvider.Count > 1;
            if (amountTaggedExceedsOne) {
                MenuItem tagSelectionMenu = new MenuItem(Dorsaren.Properties.Resources.Tagger_menuAssignTagToEntireSelection);
                tagSelectionMenu.Click += new System.EventHandler(AssignTagToEntireSelection_Click);

                return tagSelectionMenu;
            }
            return null;
        }

        /// <summary>
        /// Adds the tag to every selected item (UpdateItems takes removals first and additions
        /// second), then runs all pending actions and reloads the returned tags string.
        /// </summary>
        void AssignTagToEntireSelection_Click(object sender, EventArgs e) {
            if (this.model == null)
                return;

            model.UpdateItems(new List<Tag>(),
                new List<Tag> { new Tag(lastTagClicked.Name) }, null, false);

            var tags = this.model.ExecutePendingTagActions(this.TagsString, Domain.TagActions.Actions.All);
            this.ctlTextBoxSelector1.LoadText(tags);
        }

        /// <summary>
        /// Keeps one dependant-form pair open across both prompts. On Yes the tag is unassigned,
        /// the box is applied to the model, the tag leaves the personal tags and configuration
        /// listeners are notified. A second prompt then decides whether the tag is also deleted
        /// from content. Any answer but Yes to the first prompt ends the dependant state and
        /// returns.
        /// </summary>
        void deleteTagMenuChoice_Click(object sender, EventArgs e) {
            this.OnDependantFormOpening();
            log.Info("deleteTagMenuChoice_Click");

            var dialogResultOnContent = DialogResultEx.No;

            var dialogResult = Tags.ShowDeleteTagPrompt(lastTagClicked.Name, false);
            if (dialogResult != DialogResultEx.Yes) {
                this.OnDependantFormClosed();
                return;
            }


            this.unassignMenuChoice_Click(this, new EventArgs());

            this.DisableRefreshFromModel();
            if (model != null) {
                model.ApplyTags(this.TagsString, false, false);
            }

            AddinModule addin = (AddinModule)ADXAddinModule.CurrentInstance;
            addin.PersonalTags.Remove(lastTagClicked);
            addin.MasterConfiguration.OnConfigurationChanged();

            dialogResultOnContent = Tags.ShowDeleteTagOnContentPrompt(lastTagClicked.Name, false);
            if (dialogResultOnContent == DialogResultEx.Yes) {
                log.Info("deleteTagMenuChoice_Click - delete from content");
                Tags.DeleteTagOnContent(lastTagClicked);
            }

            this.OnDependantFormClosed();
        }

        /// <summary>
        /// Shown only while actions are pending, and disabled in the edit inspector, where
        /// ApplyTagActionsNow would not run them.
        /// </summary>
        MenuItem GetMenuItem_RunAllActionsNow() {
            if (model != null && model.HasPendingTagActions) {
                MenuItem runAllActionsMenu = new MenuItem(Dorsaren.Properties.Resources.Tagger_menuRunAllActions);
                runAllActionsMenu.Click += new System.EventHandler(runAllActions_Click);

                if (this.IsInEditInspector)
                    runAllActionsMenu.Enabled = false;

                return runAllActionsMenu;
            }
            return null;
        }

        /// <summary>
        /// Applies the box first, so the actions run against the saved tags.
        /// </summary>
        void runAllActions_Click(object sender, EventArgs e) {
            log.Debug("runAllActions_Click");

            if (model == null)
                return;

            this.DisableRefreshFromModel();

            model.ApplyTags(this.TagsString, false, false);
            ApplyTagActionsNow(Domain.TagActions.Actions.All);
        }

        /// <summary>
        /// Both conversation commands act on all recognized tags, joined by GetTagsString.
        /// </summary>
        void assignAllToConversation_Click(object sender, EventArgs e) {
            this.ChangeConversationTags(this.GetTagsString(ctlTextBoxSelector1.RecognizedTags), false);
        }

        void unassignAllFromConversation_Click(object sender, EventArgs e) {
            this.ChangeConversationTags(this.GetTagsString(ctlTextBoxSelector1.RecognizedTags), true);
        }

        /// <summary>
        /// Appends each name followed by TagSeparatorAPI and a space. Example: tags a and b give
        /// "a, b, " with a trailing separator, and an empty list gives an empty string.
        /// </summary>
        string GetTagsString(List<Tag> tags) {
            var tagString = new StringBuilder();

            foreach (Tag tag in tags) {
                tagString.AppendFormat("{0}{1} ", tag.Name, Tagger.TagSeparatorAPI);
            }
            return tagString.ToString();
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PopupContainerControl popupContainerControl1;
        private Dorsaren.Forms.Search.SearchByTagTree searchByTagTree1;
        private DevExpress.XtraEditors.PanelControl panelControlTaggerBorder;
        /// <summary>
        /// Button strip whose combo button opens popupContainerControl1 with the tag tree.
        /// SetButtonsWidth recomputes its width and position.
        /// </summary>
        private DevExpress.XtraEditors.PopupContainerEdit popupContainerEdit1;
        /// <summary>
        /// Holds most of the editing state: Edited, TagsString, RecognizedTags and
        /// TagsNotOnAllItems all come from it.
        /// </summary>
        private TagTextBoxSelector ctlTextBoxSelector1;
        private System.Windows.Forms.TableLayoutPanel tableLayout_OuterBorder;
        private Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonCollapseAll;
        private Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonExpandAll;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree. A one-cell table holds the bordered panel, which holds the text
        /// box, the button strip, and the popup container with the tag tree and its expand and
        /// collapse buttons. The order of the strip's AddRange defines the TaggerButtons indexes.
        /// PopulateSuggestions later replaces the text box's divider characters and its
        /// 128-suggestion limit.
        /// </summary>
        private void InitializeComponent() {
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            this.popupContainerControl1 = new DevExpress.XtraEditors.PopupContainerControl();
            this.panelControlTaggerBorder = new DevExpress.XtraEditors.PanelControl();
            this.popupContainerEdit1 = new DevExpress.XtraEditors.PopupContainerEdit();
            this.tableLayout_OuterBorder = new System.Windows.Forms.TableLayoutPanel();
            this.dorsarenSimpleButtonExpandAll = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
            this.dorsarenSimpleButtonCollapseAll = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
            this.searchByTagTree1 = new Dorsaren.Forms.Search.SearchByTagTree();
            this.ctlTextBoxSelector1 = new TagTextBoxSelector();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).BeginInit();
            this.popupContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlTaggerBorder)).BeginInit();
            this.panelControlTaggerBorder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEdit1.Properties)).BeginInit();
            this.tableLayout_OuterBorder.SuspendLayout();
            this.SuspendLayout();
            // 
            // popupContainerControl1
            // 
            this.popupContainerControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.popupContainerControl1.Appearance.Options.UseFont = true;
            this.popupContainerControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.popupContainerControl1.Controls.Add(this.dorsarenSimpleButtonExpandAll);
            this.popupContainerControl1.Controls.Add(this.dorsarenSimpleButtonCollapseAll);
            this.popupContainerControl1.Controls.Add(this.searchByTagTree1);
            this.popupContainerControl1.Location = new System.Drawing.Point(123, 2);
            this.popupContainerControl1.Margin = new System.Windows.Forms.Padding(4);
            this.popupContainerControl1.Name = "popupContainerControl1";
            this.popupContainerControl1.Size = new System.Drawing.Size(119, 17);
            this.popupContainerControl1.TabIndex = 3;
            // 
            // panelControlTaggerBorder
            // 
            this.panelControlTaggerBorder.Appearance.BackColor = System.Drawing.Color.White;
            this.panelControlTaggerBorder.Appearance.BorderColor = System.Drawing.Color.DarkGray;
            this.panelControlTaggerBorder.Appearance.Options.UseBackColor = true;
            this.panelControlTaggerBorder.Appearance.Options.UseBorderColor = true;
            this.panelControlTaggerBorder.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelControlTaggerBorder.Controls.Add(this.popupContainerControl1);
            this.panelControlTaggerBorder.Controls.Add(this.popupContainerEdit1);
            this.panelControlTaggerBorder.Controls.Add(this.ctlTextBoxSelector1);
            this.panelControlTaggerBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControlTaggerBorder.Location = new System.Drawing.Point(0, 0);
            this.panelControlTaggerBorder.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControlTaggerBorder.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControlTaggerBorder.Margin = new System.Windows.Forms.Padding(0);
            this.panelControlTaggerBorder.Name = "panelControlTaggerBorder";
            this.panelControlTaggerBorder.Size = new System.Drawing.Size(473, 21);
            this.panelControlTaggerBorder.TabIndex = 4;
            this.panelControlTaggerBorder.UseDisabledStatePainter = false;
            // 
            // popupContainerEdit1
            // 
            this.popupContainerEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.popupContainerEdit1.Location = new System.Drawing.Point(364, 1);
            this.popupContainerEdit1.Margin = new System.Windows.Forms.Padding(0);
            this.popupContainerEdit1.Name = "popupContainerEdit1";
            this.popupContainerEdit1.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.popupContainerEdit1.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.popupContainerEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.popupContainerEdit1.Properties.Appearance.Options.UseFont = true;
            this.popupContainerEdit1.Properties.AppearanceDisabled.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.popupContainerEdit1.Properties.AppearanceDisabled.Options.UseFont = true;
            this.popupContainerEdit1.Properties.AppearanceFocused.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.popupContainerEdit1.Properties.AppearanceFocused.Options.UseFont = true;
            this.popupContainerEdit1.Properties.AutoHeight = false;
            this.popupContainerEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.popupContainerEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", 14, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, Dorsaren.Properties.Resources.lightning, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", "actions", null, false),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", 15, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, Dorsaren.Properties.Resources.ConversationTag16x16, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "", "conversation", null, false),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", 14, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, Dorsaren.Properties.Resources.TagsPlusTransBg16x16, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, "", "suggestions", null, false),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", 14, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, Dorsaren.Properties.Resources.TagConversation16x16, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject4, "", null, null, false)});
            this.popupContainerEdit1.Properties.PopupControl = this.popupContainerControl1;
            this.popupContainerEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.popupContainerEdit1.Size = new System.Drawing.Size(108, 19);
            this.popupContainerEdit1.TabIndex = 8;
            this.popupContainerEdit1.TabStop = false;
            this.popupContainerEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.popupContainerEdit1_ButtonClick);
            this.popupContainerEdit1.Click += new System.EventHandler(this.popupContainerEdit1_Click);
            // 
            // tableLayout_OuterBorder
            // 
            this.tableLayout_OuterBorder.ColumnCount = 1;
            this.tableLayout_OuterBorder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayout_OuterBorder.Controls.Add(this.panelControlTaggerBorder, 0, 0);
            this.tableLayout_OuterBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayout_OuterBorder.Location = new System.Drawing.Point(0, 0);
            this.tableLayout_OuterBorder.Margin = new System.Windows.Forms.Padding(4);
            this.tableLayout_OuterBorder.Name = "tableLayout_OuterBorder";
            this.tableLayout_OuterBorder.RowCount = 1;
            this.tableLayout_OuterBorder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayout_OuterBorder.Size = new System.Drawing.Size(473, 21);
            this.tableLayout_OuterBorder.TabIndex = 13;
            // 
            // dorsarenSimpleButtonExpandAll
            // 
            this.dorsarenSimpleButtonExpandAll.AllowFocus = false;
            this.dorsarenSimpleButtonExpandAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.dorsarenSimpleButtonExpandAll.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.dorsarenSimpleButtonExpandAll.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.dorsarenSimpleButtonExpandAll.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.dorsarenSimpleButtonExpandAll.Appearance.Options.UseBackColor = true;
            this.dorsarenSimpleButtonExpandAll.Appearance.Options.UseFont = true;
            this.dorsarenSimpleButtonExpandAll.Appearance.Options.UseForeColor = true;
            this.dorsarenSimpleButtonExpandAll.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.dorsarenSimpleButtonExpandAll.Image = Dorsaren.Properties.Resources.PlusNoBrdr9x9;
            this.dorsarenSimpleButtonExpandAll.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.dorsarenSimpleButtonExpandAll.Location = new System.Drawing.Point(70, 1);
            this.dorsarenSimpleButtonExpandAll.Name = "dorsarenSimpleButtonExpandAll";
            this.dorsarenSimpleButtonExpandAll.Size = new System.Drawing.Size(15, 15);
            toolTipTitleItem1.Text = "Expand All";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Expand all nodes on the tree";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.dorsarenSimpleButtonExpandAll.SuperTip = superToolTip1;
            this.dorsarenSimpleButtonExpandAll.TabIndex = 114;
            this.dorsarenSimpleButtonExpandAll.Click += new System.EventHandler(this.dorsarenSimpleButtonExpandAll_Click);
            // 
            // dorsarenSimpleButtonCollapseAll
            // 
            this.dorsarenSimpleButtonCollapseAll.AllowFocus = false;
            this.dorsarenSimpleButtonCollapseAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.dorsarenSimpleButtonCollapseAll.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.dorsarenSimpleButtonCollapseAll.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dorsarenSimpleButtonCollapseAll.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.dorsarenSimpleButtonCollapseAll.Appearance.Options.UseBackColor = true;
            this.dorsarenSimpleButtonCollapseAll.Appearance.Options.UseFont = true;
            this.dorsarenSimpleButtonCollapseAll.Appearance.Options.UseForeColor = true;
            this.dorsarenSimpleButtonCollapseAll.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.dorsarenSimpleButtonCollapseAll.Image = Dorsaren.Properties.Resources.MinusNoBrdr9x9;
            this.dorsarenSimpleButtonCollapseAll.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.dorsarenSimpleButtonCollapseAll.Location = new System.Drawing.Point(85, 1);
            this.dorsarenSimpleButtonCollapseAll.Name = "dorsarenSimpleButtonCollapseAll";
            this.dorsarenSimpleButtonCollapseAll.Size = new System.Drawing.Size(15, 15);
            toolTipTitleItem2.Text = "Collapse All";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Collapse all nodes on the tree";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.dorsarenSimpleButtonCollapseAll.SuperTip = superToolTip2;
            this.dorsarenSimpleButtonCollapseAll.TabIndex = 115;
            this.dorsarenSimpleButtonCollapseAll.Click += new System.EventHandler(this.dorsarenSimpleButtonCollapseAll_Click);
            // 
            // searchByTagTree1
            // 
            this.searchByTagTree1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchByTagTree1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.searchByTagTree1.Location = new System.Drawing.Point(0, 0);
            this.searchByTagTree1.Margin = new System.Windows.Forms.Padding(5);
            this.searchByTagTree1.Name = "searchByTagTree1";
            this.searchByTagTree1.ShowTreeNodeState = true;
            this.searchByTagTree1.Size = new System.Drawing.Size(119, 17);
            this.searchByTagTree1.TabIndex = 0;
            this.searchByTagTree1.TabStop = false;
            // 
            // ctlTextBoxSelector1
            // 
            this.ctlTextBoxSelector1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ctlTextBoxSelector1.BackColor = System.Drawing.Color.White;
            this.ctlTextBoxSelector1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ctlTextBoxSelector1.DividerChars = new char[] {
        ','};
            this.ctlTextBoxSelector1.Edited = false;
            this.ctlTextBoxSelector1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ctlTextBoxSelector1.ForeColor = System.Drawing.Color.Gray;
            this.ctlTextBoxSelector1.HierarchyDividers = "/\\";
            this.ctlTextBoxSelector1.Location = new System.Drawing.Point(5, 3);
            this.ctlTextBoxSelector1.Margin = new System.Windows.Forms.Padding(0);
            this.ctlTextBoxSelector1.MaxShownSuggestions = 128;
            this.ctlTextBoxSelector1.Multiline = false;
            this.ctlTextBoxSelector1.Name = "ctlTextBoxSelector1";
            this.ctlTextBoxSelector1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.ctlTextBoxSelector1.Size = new System.Drawing.Size(358, 16);
            this.ctlTextBoxSelector1.TabIndex = 3;
            this.ctlTextBoxSelector1.TagsNotOnAllItems = null;
            this.ctlTextBoxSelector1.Text = "Type here to tag";
            this.ctlTextBoxSelector1.WatermarkText = Dorsaren.Properties.Resources.Tagger_Watermark;
            this.ctlTextBoxSelector1.WordWrap = false;
            this.ctlTextBoxSelector1.LostFocus += new System.EventHandler(this.ctlTextBoxSelector1_LostFocus);
            this.ctlTextBoxSelector1.GotFocus += new System.EventHandler(this.ctlTextBoxSelector1_GotFocus);
            // 
            // Tagger
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayout_OuterBorder);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "Tagger";
            this.Size = new System.Drawing.Size(473, 21);
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).EndInit();
            this.popupContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlTaggerBorder)).EndInit();
            this.panelControlTaggerBorder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEdit1.Properties)).EndInit();
            this.tableLayout_OuterBorder.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
