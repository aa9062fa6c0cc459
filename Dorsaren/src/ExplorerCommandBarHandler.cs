using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using AddinExpress.MSO;
using AddinExpress.OL;
using log4net;

using Dorsaren.Domain.Tagging;
using Dorsaren.Forms;
using Dorsaren.Model.Tagger;
using Dorsaren.Properties;

using Outlook = Microsoft.Office.Interop.Outlook;
using System.ComponentModel;

namespace Dorsaren
{
    /// <summary>
    /// Builds and maintains the explorer command bar: the top-level buttons driven by user
    /// settings, plus the product menu with its tagger, filter, info-pane, reader, team-feed and
    /// support submenus. Every public entry point returns early when the bar could not be created,
    /// because all the control fields are then null.
    /// </summary>
    class ExplorerCommandBarHandler : BaseExplorerBarHandler, IExplorerCommandBarHandler
    {
        /// <summary>
        /// The Add-in Express explorer command bar that owns the top-level controls below. It stays
        /// null when the constructor receives a null add-in, and a null result from CommandBarAdd
        /// is the one case that sets failedToCreateToolbar.
        /// </summary>
        private readonly AddinExpress.MSO.ADXOlExplorerCommandBar _expCmd;
        /// <summary>
        /// Add-in module that supplies image lists, configuration, the Outlook version and the
        /// shared quick search control, and is the argument of each UpdateCommandBarObj and
        /// UpdateControlObj call. Several click handlers look up ADXAddinModule.CurrentInstance
        /// instead, and the static ones can only do that.
        /// </summary>
        private readonly AddinModule _addin;

        /// <summary>
        /// Logo button at the start of the bar. It is the only control here marked Temporary, and
        /// its click hands a fixed web address to Process.Start.
        /// </summary>
        private AddinExpress.MSO.ADXCommandBarButton adxCommandBarButtonLogoIcon;
        /// <summary>
        /// Product menu popup holding the team feed, info, reader, tagger and filter submenus, the
        /// menu-only commands and the support submenu. AddControls creates it without conditions,
        /// so once that has run OpenTaggerWithSuggestions can use it as the fallback anchor.
        /// </summary>
        private AddinExpress.MSO.ADXCommandBarPopup popupMenuDorsaren;
        /// <summary>
        /// Optional toolbar search button, created only while ShowSearchInToolbar is on.
        /// buttonSearchOnMenu is its menu twin, created unconditionally, and both raise ShowSearch.
        /// </summary>
        private AddinExpress.MSO.ADXCommandBarButton buttonSearch;
        private AddinExpress.MSO.ADXCommandBarButton buttonSearchOnMenu;
        /// <summary>
        /// Optional toolbar filter button. It raises the same toggle as the buttonFilterHidden menu
        /// item, so SetFilterButtonDown and SetFilterButtonUp change the pressed state of both
        /// together.
        /// </summary>
        private AddinExpress.MSO.ADXCommandBarButton buttonFilter;
        private AddinExpress.MSO.ADXCommandBarButton buttonConfig;
        private AddinExpress.MSO.ADXCommandBarButton buttonHelp;
        private AddinExpress.MSO.ADXCommandBarButton buttonFeedback;
        /// <summary>
        /// Sync status button created in AddControls. RefreshExplorerCommandBar rewrites its image,
        /// caption, tooltip, visibility and width as one set through SetSyncStatusInfo.
        /// </summary>
        private AddinExpress.MSO.ADXCommandBarButton buttonSyncStatus;
        private AddinExpress.MSO.ADXCommandBarButton buttonLogin;
        /// <summary>
        /// Team feed activation entry. Like buttonUpgradeToPro, its visibility is recomputed on
        /// each RefreshExplorerCommandBar call.
        /// </summary>
        private AddinExpress.MSO.ADXCommandBarButton buttonActivate;
        private AddinExpress.MSO.ADXCommandBarButton buttonAbout;
        private AddinExpress.MSO.ADXCommandBarButton buttonCheckForUpdate;
        private AddinExpress.MSO.ADXCommandBarButton buttonConversationReader;
        /// <summary>
        /// Mute pair: the optional toolbar button and the menu item built with the product menu.
        /// They share buttonMuteConversation_Click, and the menu item's image index acts as the
        /// enabled flag for both.
        /// </summary>
        private AddinExpress.MSO.ADXCommandBarButton buttonMuteConversation;
        private AddinExpress.MSO.ADXCommandBarButton buttonMuteConversationOnMenu;
        private AddinExpress.MSO.ADXCommandBarButton buttonCreateAutoAssignedTag;
        private AddinExpress.MSO.ADXCommandBarButton buttonUpgradeToPro;

        /// <summary>
        /// Support submenu near the end of the product menu, holding the request support, support
        /// guide, feedback and update check entries.
        /// </summary>
        private AddinExpress.MSO.ADXCommandBarPopup popupMenuSupport;
        private AddinExpress.MSO.ADXCommandBarButton buttonSupport;
        private AddinExpress.MSO.ADXCommandBarButton buttonSupportGuide;
        
        /// <summary>
        /// Info pane location menu. Its buttons form a radio group kept by
        /// SetDorsarenInfoPaneViewState, and adxCommandBarButtonInfo_Click turns a click on any of
        /// them into a layout value.
        /// </summary>
        private AddinExpress.MSO.ADXCommandBarPopup infoPopupMenu;
        private AddinExpress.MSO.ADXCommandBarButton bttonInfoTopSubPane;
        private AddinExpress.MSO.ADXCommandBarButton buttonInfoBottomSubPane;
        private AddinExpress.MSO.ADXCommandBarButton buttonInfoLeftSubPane;
        private AddinExpress.MSO.ADXCommandBarButton buttonInfoRightSubPane;
        private AddinExpress.MSO.ADXCommandBarButton buttonInfoTopReadingPane;
        private AddinExpress.MSO.ADXCommandBarButton buttonInfoBottomReadingPane;
        private AddinExpress.MSO.ADXCommandBarButton buttonInfoLeftReadingPane;
        private AddinExpress.MSO.ADXCommandBarButton buttonInfoRightReadingPane;
        private AddinExpress.MSO.ADXCommandBarButton buttonInfoBottomNavigationPane;
        private AddinExpress.MSO.ADXCommandBarButton buttonInfoBottomTodoBar;
        private AddinExpress.MSO.ADXCommandBarButton buttonInfoOff;

        /// <summary>
        /// Filter menu: buttonFilterHidden toggles the filter, and the locations popup holds a
        /// radio group with no Off entry, kept by SetDorsarenFilterPanePositionState.
        /// </summary>
        private AddinExpress.MSO.ADXCommandBarPopup popupFilterMenu;
        private AddinExpress.MSO.ADXCommandBarPopup popupFilterLocationsPopupMenu;
        private AddinExpress.MSO.ADXCommandBarButton buttonFilterHidden;
        private AddinExpress.MSO.ADXCommandBarButton buttonFilterTopSubPane;
        private AddinExpress.MSO.ADXCommandBarButton buttonFilterBottomSubPane;
        private AddinExpress.MSO.ADXCommandBarButton buttonFilterLeftSubPane;
        private AddinExpress.MSO.ADXCommandBarButton buttonFilterRightSubPane;
        private AddinExpress.MSO.ADXCommandBarButton buttonFilterTopReadingPane;
        private AddinExpress.MSO.ADXCommandBarButton buttonFilterBottomReadingPane;
        private AddinExpress.MSO.ADXCommandBarButton buttonFilterLeftReadingPane;
        private AddinExpress.MSO.ADXCommandBarButton buttonFilterRightReadingPane;
        private AddinExpress.MSO.ADXCommandBarButton buttonFilterBottomNavigationPane;
        private AddinExpress.MSO.ADXCommandBarButton buttonFilterBottomTodoBar;

        /// <summary>
        /// Reader menu: a launch item plus a view popup whose radio group adds Off and Floating to
        /// the layout choices the other two location menus offer.
        /// </summary>
        private AddinExpress.MSO.ADXCommandBarPopup popupReaderMenu;
        private AddinExpress.MSO.ADXCommandBarButton buttonConversationReaderOnMenu;
        private AddinExpress.MSO.ADXCommandBarPopup popupReaderViewPopupMenu;
        private AddinExpress.MSO.ADXCommandBarButton buttonReaderOff;
        private AddinExpress.MSO.ADXCommandBarButton buttonReaderFloating;
        private AddinExpress.MSO.ADXCommandBarButton buttonReaderBottomSubPane;
        private AddinExpress.MSO.ADXCommandBarButton buttonReaderTopSubPane;
        private AddinExpress.MSO.ADXCommandBarButton buttonReaderLeftSubPane;
        private AddinExpress.MSO.ADXCommandBarButton buttonReaderRightSubPane;
        private AddinExpress.MSO.ADXCommandBarButton buttonReaderTopReadingPane;
        private AddinExpress.MSO.ADXCommandBarButton buttonReaderBottomReadingPane;
        private AddinExpress.MSO.ADXCommandBarButton buttonReaderLeftReadingPane;
        private AddinExpress.MSO.ADXCommandBarButton buttonReaderRightReadingPane;
        private AddinExpress.MSO.ADXCommandBarButton buttonReaderBottomNavigationPane;
        private AddinExpress.MSO.ADXCommandBarButton buttonReaderBottomTodoBar;

        /// <summary>
        /// Tagger menu: a show item plus four location buttons that mirror the stored
        /// TaggerPosition through SetTaggerPositionSelectedButton.
        /// </summary>
        private AddinExpress.MSO.ADXCommandBarPopup taggerPopupMenu;
        private AddinExpress.MSO.ADXCommandBarButton taggerShow;
        private AddinExpress.MSO.ADXCommandBarPopup taggerLocationsPopupMenu;
        private AddinExpress.MSO.ADXCommandBarButton taggerOff;
        private AddinExpress.MSO.ADXCommandBarButton taggerOnToolbar;
        private AddinExpress.MSO.ADXCommandBarButton taggerAboveEmailList;
        private AddinExpress.MSO.ADXCommandBarButton taggerBelowEmailList;

        /// <summary>
        /// Team feed submenu entries. teamFeedStatus opens the same status window as
        /// buttonStatusMessage, but without an anchor point.
        /// </summary>
        private AddinExpress.MSO.ADXCommandBarPopup teamFeedPopupMenu;
        private AddinExpress.MSO.ADXCommandBarButton teamFeedConfig;
        private AddinExpress.MSO.ADXCommandBarButton teamFeedOnline;
        private AddinExpress.MSO.ADXCommandBarButton teamFeedAbout;
        private AddinExpress.MSO.ADXCommandBarButton teamFeedStatus;
        /// <summary>
        /// Set only when CommandBarAdd returns null. Every public method checks it before touching
        /// any control field.
        /// </summary>
        private bool failedToCreateToolbar = false;

        /// <summary>
        /// Toolbar tagger button. It is created only while the tagger is not embedded and
        /// ShowTaggerButtonInToolbar is on; once created it is kept and only hidden or shown, and
        /// it is the preferred anchor for the pop-up tagger.
        /// </summary>
        private AddinExpress.MSO.ADXCommandBarButton buttonTagger;

        /// <summary>
        /// Embedded tagger control on the toolbar. Unlike the plain buttons, the reference is set
        /// to null when the tagger leaves the Toolbar position, so a later return to Toolbar builds
        /// a new control.
        /// </summary>
        private AddinExpress.MSO.ADXCommandBarAdvancedControl _adxCommandBarAdvancedControlExplorer;
        /// <summary>
        /// The public setter lets other code replace this reference;
        /// SyncToolbarButtonsToConfiguration uses the same property to clear it.
        /// </summary>
        public AddinExpress.MSO.ADXCommandBarAdvancedControl AdxCommandBarAdvancedControlExplorer
        {
            get { return _adxCommandBarAdvancedControlExplorer; }
            set { _adxCommandBarAdvancedControlExplorer = value; }
        }
        /// <summary>
        /// Optional status message button. Its Top, Left and Height anchor the status window opened
        /// by its click.
        /// </summary>
        private AddinExpress.MSO.ADXCommandBarButton buttonStatusMessage;

        /// <summary>
        /// Read-only access for other code. It returns null until ShowStatusInToolbar has been on
        /// during AddControls or a later settings change.
        /// </summary>
        public AddinExpress.MSO.ADXCommandBarButton StatusMessageButton
        {
            get { return buttonStatusMessage; }
        }

        /// <summary>
        /// Logger named after this class, found by reflection on the current method's declaring
        /// type.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Snapshot of the toolbar settings as last applied. SyncToolbarButtonsToConfiguration
        /// compares the current settings against these to decide what to hide and whether the
        /// command bar must be rebuilt. AddControls overwrites them, so these defaults matter only
        /// until then.
        /// </summary>
        private bool lastConfigured_showQuickSearch = true;
        private bool lastConfigured_showStatus = true;
        /// <summary>
        /// Compared with ShowIconsOnlyInToolbar to decide whether
        /// ResetButtonTextAndIconsToConfiguration must restyle the existing buttons.
        /// </summary>
        private bool lastConfigured_showIconsOnly;
        private bool lastConfigured_showMute = true;
        private bool lastConfigured_showReader = true;
        private bool lastConfigured_showFilter = true;
        private bool lastConfigured_showSearch = true;
        /// <summary>
        /// Kept as the raw byte from ApplicationConfiguration.TaggerPosition and compared against
        /// (byte)TaggerPosition.Toolbar, not stored as the enum.
        /// </summary>
        private byte lastConfigured_taggerPosition;
        private bool lastConfigured_showTaggerButton = true;

        /// <summary>
        /// True unless CommandBarAdd returned null in the constructor.
        /// </summary>
        public bool Created
        {
            get { return !this.failedToCreateToolbar; }
        }

        /// <summary>
        /// Builds the whole bar during construction. The base constructor runs first with the given
        /// add-in, before the null check below.
        /// </summary>
        public ExplorerCommandBarHandler(AddinModule addin) : base(addin)
        {
            log.Info("ExplorerCommandBarHandler constructor entered");

            // A null add-in ends construction here, before the bar, the settings subscription or
            // any control exists.
            if (addin == null)
            {
                log.Info("Addin is null... can't create commandbar");
                return;
            }

            _addin = addin;

            // The bar is requested at the top position under the localized toolbar name. The
            // direct cast means any non-null result must be an ADXOlExplorerCommandBar.
            _expCmd = (ADXOlExplorerCommandBar)addin.CommandBarAdd(typeof(ADXOlExplorerCommandBar), Resources.DorsarenToolbar_Name, ADXMsoBarPosition.msoBarTop, true); 
            // A null bar marks the handler as failed. The early return also skips the settings
            // subscription, so Settings_PropertyChanged never runs for a failed bar.
            if (_expCmd == null)
            {
                log.Error("Coudn't create explorer toolbar");
                failedToCreateToolbar = true;
                return;
            }

            // olAllItems shows the bar for every folder type, not only mail folders.
            _expCmd.ItemTypes = ADXOlExplorerItemTypes.olAllItems;

            // The bar's tag is a fixed literal, so it has the same value on every run, while each
            // control below gets a fresh Guid.NewGuid tag when it is created.
            _expCmd.CommandBarTag = "27094b09-c1da-4bb4-9fe4-be9694daf6c9";

            // Respond to app setting changes
            ApplicationConfiguration.GetInstance().PropertyChanged +=
                new PropertyChangedEventHandler(Settings_PropertyChanged);

            // AddControls runs after the subscription. It builds every fixed control, adds the
            // optional ones the settings ask for and takes the snapshot that later settings events
            // compare against.
            this.AddControls();
            // The bar is made visible only after all its controls have been added.
            _expCmd.Visible = true;
        }

        public void StartupFinished()
        {
        }

        /// <summary>
        /// Anchors the tagger just below the tagger button when it exists. Otherwise it anchors
        /// below the product menu, which AddControls always creates.
        /// </summary>
        public void OpenTaggerWithSuggestions()
        {
            // All three values come from the same control, so the pop-up opens flush under it.
            // Example: an anchor with Top 40, Height 22 and Left 300 gives top 62, left 300 and
            // height 22.
            int taggerTop, taggerLeft, taggerHeight;

            // buttonTagger stays null until AddTaggerButtonIfNeeded creates it, and that happens
            // only while the tagger is not embedded and the button setting is on.
            if (buttonTagger != null)
            {
                taggerTop = buttonTagger.Top + buttonTagger.Height;
                taggerLeft = buttonTagger.Left;
                taggerHeight = buttonTagger.Height;
            }
            else
            {
                taggerTop = popupMenuDorsaren.Top + popupMenuDorsaren.Height;
                taggerLeft = popupMenuDorsaren.Left;
                taggerHeight = popupMenuDorsaren.Height;
            }

            // Passes the arguments in (left, top, height) order.
            OpenTaggerWithSuggestions(taggerLeft, taggerTop, taggerHeight);
        }

        /// <summary>
        /// Hands a TaggerModel to the embedded tagger of the active explorer. Each hosted tagger
        /// takes a model only once.
        /// </summary>
        public void SetExplorerTaggerModel(TaggerModel model)
        {
            if (failedToCreateToolbar)
            {
                return;
            }

            // The model belongs to the embedded toolbar control, which exists only when the tagger
            // position is Toolbar.
            if (!this.TaggerEnabled())
            {
                return;
            }

            // The property is null after the tagger leaves the Toolbar position and before
            // AddTaggerControl runs again.
            var theControl = AdxCommandBarAdvancedControlExplorer;
            if (theControl != null)
            {
                ExplorerToolBar theToolBar;
                // ActiveInstance throws TargetInvocationException while the hosted control has not
                // been created for the active explorer yet. In that case nothing is assigned, and
                // a later call can try again.
                try
                {
                    // ActiveInstance yields the hosted control for the active explorer window,
                    // which is cast to ExplorerToolBar.
                    theToolBar = (ExplorerToolBar)theControl.ActiveInstance;
                }
                catch (System.Reflection.TargetInvocationException)
                {
                    log.Error("Couldn't set TaggerModel to the ExploreToolbar. Toolbar is not Initizlized yet?");
                    return;
                }

                // Assigns the model only once. Suggestions are populated before the model is set,
                // and a control that already has a model is left untouched.
                if (theToolBar != null && theToolBar.Tagger.Model == null)
                {
                    theToolBar.Tagger.PopulateSuggestions(_addin);
                    theToolBar.Tagger.Model = model;
                }
            }
        }

        /// <summary>
        /// Radio-style update: exactly the button matching position is pressed and all others are
        /// released. A position with no button, such as Off, leaves every button up.
        /// </summary>
        public void SetDorsarenFilterPanePositionState(ADXOlExplorerLayout position)
        {
            if (failedToCreateToolbar)
            {
                return;
            }

            // Each location button is set on its own. Example: olExplorerLayoutRightSubPane
            // presses only buttonFilterRightSubPane, and the other nine buttons are set to
            // msoButtonUp whether or not they were already up.
            buttonFilterTopSubPane.State = (position == ADXOlExplorerLayout.olExplorerLayoutTopSubPane)
                                   ? ADXMsoButtonState.msoButtonDown
                                   : ADXMsoButtonState.msoButtonUp;
            buttonFilterBottomSubPane.State = (position == ADXOlExplorerLayout.olExplorerLayoutBottomSubPane)
                                      ? ADXMsoButtonState.msoButtonDown
                                      : ADXMsoButtonState.msoButtonUp;
            buttonFilterLeftSubPane.State = (position == ADXOlExplorerLayout.olExplorerLayoutLeftSubPane)
                                        ? ADXMsoButtonState.msoButtonDown
                                        : ADXMsoButtonState.msoButtonUp;
            buttonFilterRightSubPane.State = (position == ADXOlExplorerLayout.olExplorerLayoutRightSubPane)
                                         ? ADXMsoButtonState.msoButtonDown
                                         : ADXMsoButtonState.msoButtonUp;

            buttonFilterTopReadingPane.State = (position == ADXOlExplorerLayout.olExplorerLayoutTopReadingPane)
                                       ? ADXMsoButtonState.msoButtonDown
                                       : ADXMsoButtonState.msoButtonUp;
            buttonFilterBottomReadingPane.State = (position == ADXOlExplorerLayout.olExplorerLayoutBottomReadingPane)
                                          ? ADXMsoButtonState.msoButtonDown
                                          : ADXMsoButtonState.msoButtonUp;
            buttonFilterLeftReadingPane.State = (position == ADXOlExplorerLayout.olExplorerLayoutLeftReadingPane)
                                            ? ADXMsoButtonState.msoButtonDown
                                            : ADXMsoButtonState.msoButtonUp;
            buttonFilterRightReadingPane.State = (position == ADXOlExplorerLayout.olExplorerLayoutRightReadingPane)
                                             ? ADXMsoButtonState.msoButtonDown
                                             : ADXMsoButtonState.msoButtonUp;

            buttonFilterBottomNavigationPane.State = (position == ADXOlExplorerLayout.olExplorerLayoutBottomNavigationBar)
                                         ? ADXMsoButtonState.msoButtonDown
                                         : ADXMsoButtonState.msoButtonUp;

            buttonFilterBottomTodoBar.State = (position == ADXOlExplorerLayout.olExplorerLayoutBottomToDoBar)
                                        ? ADXMsoButtonState.msoButtonDown
                                        : ADXMsoButtonState.msoButtonUp;

            // The to-do bar location is offered only when OutlookVersion is 12 or higher.
            // Visibility is re-evaluated on each call rather than once at creation.
            buttonFilterBottomTodoBar.Visible = _addin.OutlookVersion >= 12 ;
        }

        /// <summary>
        /// Rewrites the filter menu caption: hidden true picks the "hidden" caption resource, false
        /// the "hide" resource. The pressed state itself comes from SetFilterButtonDown and
        /// SetFilterButtonUp.
        /// </summary>
        public void SetDorsarenFilterPaneViewState(bool hidden)
        {
            if (failedToCreateToolbar)
            {
                return;
            }

            // The caption is rebuilt from scratch. The "applied" suffix is re-appended only while
            // the menu item is pressed, so the suffix always tracks the pressed state.
            buttonFilterHidden.Caption = hidden ? Resources.DorsarenToolbar_FilterHiddenCaption : Resources.DorsarenToolbar_FilterHideCaption;
            // The check reads the current State. Example: after SetFilterButtonDown the new
            // caption gets the applied suffix again; after SetFilterButtonUp it stays bare.
            if (buttonFilterHidden.State == ADXMsoButtonState.msoButtonDown)
            {
                buttonFilterHidden.Caption += Resources.DorsarenToolbar_FilterApplied;
            }
        }

        /// <summary>
        /// Mirrors the info pane layout onto its eleven buttons. Example: olExplorerLayoutOff
        /// presses buttonInfoOff and releases the other ten; olExplorerLayoutFloating matches no
        /// info button and releases all eleven.
        /// </summary>
        public void SetDorsarenInfoPaneViewState(ADXOlExplorerLayout position)
        {
            if (failedToCreateToolbar)
            {
                return;
            }

            // Same radio pattern as the filter menu, but Off has its own button here.
            buttonInfoOff.State = position == ADXOlExplorerLayout.olExplorerLayoutOff ? ADXMsoButtonState.msoButtonDown : ADXMsoButtonState.msoButtonUp;
            bttonInfoTopSubPane.State = position == ADXOlExplorerLayout.olExplorerLayoutTopSubPane ? ADXMsoButtonState.msoButtonDown : ADXMsoButtonState.msoButtonUp;
            buttonInfoBottomSubPane.State = position == ADXOlExplorerLayout.olExplorerLayoutBottomSubPane ? ADXMsoButtonState.msoButtonDown : ADXMsoButtonState.msoButtonUp;
            buttonInfoLeftSubPane.State = position == ADXOlExplorerLayout.olExplorerLayoutLeftSubPane ? ADXMsoButtonState.msoButtonDown : ADXMsoButtonState.msoButtonUp;
            buttonInfoRightSubPane.State = position == ADXOlExplorerLayout.olExplorerLayoutRightSubPane ? ADXMsoButtonState.msoButtonDown : ADXMsoButtonState.msoButtonUp;

            buttonInfoTopReadingPane.State = position == ADXOlExplorerLayout.olExplorerLayoutTopReadingPane ? ADXMsoButtonState.msoButtonDown : ADXMsoButtonState.msoButtonUp;
            buttonInfoBottomReadingPane.State = position == ADXOlExplorerLayout.olExplorerLayoutBottomReadingPane ? ADXMsoButtonState.msoButtonDown : ADXMsoButtonState.msoButtonUp;
            buttonInfoLeftReadingPane.State = position == ADXOlExplorerLayout.olExplorerLayoutLeftReadingPane ? ADXMsoButtonState.msoButtonDown : ADXMsoButtonState.msoButtonUp;
            buttonInfoRightReadingPane.State = position == ADXOlExplorerLayout.olExplorerLayoutRightReadingPane ? ADXMsoButtonState.msoButtonDown : ADXMsoButtonState.msoButtonUp;

            buttonInfoBottomNavigationPane.State = position == ADXOlExplorerLayout.olExplorerLayoutBottomNavigationBar ? ADXMsoButtonState.msoButtonDown : ADXMsoButtonState.msoButtonUp;
            buttonInfoBottomTodoBar.State = position == ADXOlExplorerLayout.olExplorerLayoutBottomToDoBar ? ADXMsoButtonState.msoButtonDown : ADXMsoButtonState.msoButtonUp;

            // The to-do bar entry is hidden whenever OutlookVersion is below 12, whatever state it
            // was just given.
            buttonInfoBottomTodoBar.Visible = _addin.OutlookVersion >= 12;
        }

        /// <summary>
        /// Mirrors the reader pane layout onto its twelve buttons. Example:
        /// olExplorerLayoutFloating presses buttonReaderFloating and releases the other eleven.
        /// </summary>
        public void SetDorsarenReaderPaneViewState(ADXOlExplorerLayout position)
        {
            if (failedToCreateToolbar)
            {
                return;
            }

            // The reader menu also has a Floating entry, so every ADXOlExplorerLayout value it
            // handles has exactly one pressed button.
            buttonReaderOff.State = position == ADXOlExplorerLayout.olExplorerLayoutOff ? ADXMsoButtonState.msoButtonDown : ADXMsoButtonState.msoButtonUp;
            buttonReaderFloating.State = position == ADXOlExplorerLayout.olExplorerLayoutFloating ? ADXMsoButtonState.msoButtonDown : ADXMsoButtonState.msoButtonUp;

            buttonReaderTopSubPane.State = position == ADXOlExplorerLayout.olExplorerLayoutTopSubPane ? ADXMsoButtonState.msoButtonDown : ADXMsoButtonState.msoButtonUp;
            buttonReaderBottomSubPane.State = position == ADXOlExplorerLayout.olExplorerLayoutBottomSubPane ? ADXMsoButtonState.msoButtonDown : ADXMsoButtonState.msoButtonUp;
            buttonReaderLeftSubPane.State = position == ADXOlExplorerLayout.olExplorerLayoutLeftSubPane ? ADXMsoButtonState.msoButtonDown : ADXMsoButtonState.msoButtonUp;
            buttonReaderRightSubPane.State = position == ADXOlExplorerLayout.olExplorerLayoutRightSubPane ? ADXMsoButtonState.msoButtonDown : ADXMsoButtonState.msoButtonUp;

            buttonReaderTopReadingPane.State = position == ADXOlExplorerLayout.olExplorerLayoutTopReadingPane ? ADXMsoButtonState.msoButtonDown : ADXMsoButtonState.msoButtonUp;
            buttonReaderBottomReadingPane.State = position == ADXOlExplorerLayout.olExplorerLayoutBottomReadingPane ? ADXMsoButtonState.msoButtonDown : ADXMsoButtonState.msoButtonUp;
            buttonReaderLeftReadingPane.State = position == ADXOlExplorerLayout.olExplorerLayoutLeftReadingPane ? ADXMsoButtonState.msoButtonDown : ADXMsoButtonState.msoButtonUp;
            buttonReaderRightReadingPane.State = position == ADXOlExplorerLayout.olExplorerLayoutRightReadingPane ? ADXMsoButtonState.msoButtonDown : ADXMsoButtonState.msoButtonUp;

            buttonReaderBottomNavigationPane.State = position == ADXOlExplorerLayout.olExplorerLayoutBottomNavigationBar ? ADXMsoButtonState.msoButtonDown : ADXMsoButtonState.msoButtonUp;
            buttonReaderBottomTodoBar.State = position == ADXOlExplorerLayout.olExplorerLayoutBottomToDoBar ? ADXMsoButtonState.msoButtonDown : ADXMsoButtonState.msoButtonUp;

            // Same OutlookVersion rule for the to-do bar entry as in the filter and info menus.
            buttonReaderBottomTodoBar.Visible = _addin.OutlookVersion >= 12;
        }

        /// <summary>
        /// Marks the filter as applied on both controls, the optional toolbar button and the
        /// buttonFilterHidden menu item. Example: a caption of FilterHideCaption becomes
        /// FilterHideCaption plus FilterApplied, and a repeat call leaves it so.
        /// </summary>
        public void SetFilterButtonDown()
        {
            if (failedToCreateToolbar)
            {
                return;
            }

            // The toolbar filter button exists only when ShowFilterInToolbar is on. The menu item
            // below always exists.
            if (buttonFilter != null)
            {
                buttonFilter.State = ADXMsoButtonState.msoButtonDown;
            }
            // Menu item
            buttonFilterHidden.State = ADXMsoButtonState.msoButtonDown;
            // Guards against appending the suffix twice when the filter is set down repeatedly.
            if (buttonFilterHidden.Caption.IndexOf(Resources.DorsarenToolbar_FilterApplied) < 0)
            {
                buttonFilterHidden.Caption += Resources.DorsarenToolbar_FilterApplied;
            }
        }

        /// <summary>
        /// Reverses SetFilterButtonDown on both controls. Example: FilterHideCaption plus
        /// FilterApplied becomes FilterHideCaption again, and the menu item is released.
        /// </summary>
        public void SetFilterButtonUp()
        {
            if (failedToCreateToolbar)
            {
                return;
            }

            if (buttonFilter != null)
            {
                buttonFilter.State = ADXMsoButtonState.msoButtonUp;
            }
            // Menu item
            buttonFilterHidden.State = ADXMsoButtonState.msoButtonUp;
            // Replace strips every occurrence of the suffix. Calling this while the filter is
            // already up leaves the caption unchanged.
            buttonFilterHidden.Caption = buttonFilterHidden.Caption.Replace(Resources.DorsarenToolbar_FilterApplied, string.Empty);
        }

        /// <summary>
        /// Applies changed toolbar settings in three phases. First, controls whose setting changed
        /// are hidden. Next, every Add*IfNeeded method creates or re-shows what the current
        /// settings ask for. Last, UpdateCommandBarObj runs once, and only if something changed.
        /// Hiding before adding lets a control that moves between states be re-shown by the Add
        /// pass.
        /// </summary>
        private void SyncToolbarButtonsToConfiguration()
        {
            log.Info("SyncToolbarButtonsToConfiguration");

            if (failedToCreateToolbar)
            {
                return;
            }

            // Settings are read from the shared singleton; each block below compares one current
            // value with the lastConfigured field of the same name.
            ApplicationConfiguration appConfig = ApplicationConfiguration.GetInstance();
            // Collects whether any change needs a bar update, so several settings changed together
            // lead to one final UpdateCommandBarObj from this method.
            bool needUpdateToolbar = false;

            // Only transitions into or out of the Toolbar position matter here, because only that
            // position swaps the embedded control for the tagger button. Changes between the other
            // positions (Off, above or below the list) do not update
            // lastConfigured_taggerPosition, so the comparison keeps firing until a Toolbar
            // transition occurs. It stays harmless because nothing is hidden in that case.
            if (appConfig.TaggerPosition != lastConfigured_taggerPosition)
            {
                // Example: moving from Toolbar to TopEmailsList runs only the first inner branch
                // and drops the embedded control; moving from BottomEmailsList to Toolbar runs
                // only the second and hides the tagger button. The snapshot is updated in both
                // cases.
                if (lastConfigured_taggerPosition == (byte)TaggerPosition.Toolbar
                    || appConfig.TaggerPosition == (byte)TaggerPosition.Toolbar)
                {
                    if (lastConfigured_taggerPosition == (byte)TaggerPosition.Toolbar)
                    {
                        RemoveControl(AdxCommandBarAdvancedControlExplorer);
                        // The field is cleared so that AddTaggerControl creates a fresh advanced
                        // control the next time the tagger returns to the toolbar, instead of
                        // re-showing the hidden one.
                        AdxCommandBarAdvancedControlExplorer = null;        
                        needUpdateToolbar = true;
                    }

                    if (appConfig.TaggerPosition == (byte)TaggerPosition.Toolbar)
                    {
                        // The tagger button and the embedded tagger are mutually exclusive. Moving
                        // to Toolbar hides the button.
                        RemoveControl(buttonTagger);
                        needUpdateToolbar = true;
                    }

                    lastConfigured_taggerPosition = appConfig.TaggerPosition;
                }
            }

            // Turning the tagger button off hides it here. Turning it on only requests an update;
            // AddTaggerControlOrButton below creates or shows the button, and only while the
            // tagger is not embedded.
            if (appConfig.ShowTaggerButtonInToolbar != lastConfigured_showTaggerButton)
            {
                needUpdateToolbar = true;
                if (!appConfig.ShowTaggerButtonInToolbar)
                {
                    RemoveControl(buttonTagger);
                }

                lastConfigured_showTaggerButton = appConfig.ShowTaggerButtonInToolbar;
            }

            // The next five blocks share one pattern: hide the control when its setting was
            // switched off, record the new value and request a bar update. Switching a setting on
            // only requests the update, and the Add pass creates or re-shows the button. Example:
            // ShowSearchInToolbar going from true to false hides buttonSearch and stores false.
            if (appConfig.ShowSearchInToolbar != lastConfigured_showSearch)
            {
                needUpdateToolbar = true;
                if (!appConfig.ShowSearchInToolbar)
                {
                    RemoveControl(buttonSearch);
                }

                lastConfigured_showSearch = appConfig.ShowSearchInToolbar;
            }

            if (appConfig.ShowFilterInToolbar != lastConfigured_showFilter)
            {
                needUpdateToolbar = true;
                if (!appConfig.ShowFilterInToolbar)
                {
                    RemoveControl(buttonFilter);
                }

                lastConfigured_showFilter = appConfig.ShowFilterInToolbar;
            }

            if (appConfig.ShowReaderInToolbar != lastConfigured_showReader)
            {
                needUpdateToolbar = true;
                if (!appConfig.ShowReaderInToolbar)
                {
                    RemoveControl(buttonConversationReader);
                }

                lastConfigured_showReader = appConfig.ShowReaderInToolbar;
            }

            if (appConfig.ShowMuteInToolbar != lastConfigured_showMute)
            {
                needUpdateToolbar = true;
                if (!appConfig.ShowMuteInToolbar)
                {
                    RemoveControl(buttonMuteConversation);
                }

                lastConfigured_showMute = appConfig.ShowMuteInToolbar;
            }

            if (appConfig.ShowStatusInToolbar != lastConfigured_showStatus)
            {
                needUpdateToolbar = true;
                if (!appConfig.ShowStatusInToolbar)
                {
                    RemoveControl(buttonStatusMessage);
                }

                lastConfigured_showStatus = appConfig.ShowStatusInToolbar;
            }

            if (appConfig.ShowQuickSearchInToolbar != lastConfigured_showQuickSearch)
            {
                needUpdateToolbar = true;
                if (!appConfig.ShowQuickSearchInToolbar)
                {
                    // Quick search is the same: the control is hidden and its reference on the
                    // add-in is cleared, so AddQuickSearchIfNeeded builds a new one.
                    RemoveControl(_addin.AdxCommandBarAdvancedControlQuickSearch);
                    _addin.AdxCommandBarAdvancedControlQuickSearch = null;
                }

                lastConfigured_showQuickSearch = appConfig.ShowQuickSearchInToolbar;
            }

            // These calls run on every settings change, not only on changed flags, so a control
            // hidden above is re-shown here whenever its setting is still on.
            AddTaggerControlOrButton();
            AddSearchButtonIfNeeded();
            AddFilterButtonIfNeeded();
            AddReaderButtonIfNeeded();
            AddMuteButtonIfNeeded();
            AddStatusMessageButtonIfNeeded();
            AddQuickSearchIfNeeded();

            // Style changes apply only to buttons that already exist. Buttons created in the Add
            // pass above already read the current style from GetButtonStyleUserSetting.
            if (appConfig.ShowIconsOnlyInToolbar != lastConfigured_showIconsOnly)
            {
                needUpdateToolbar = true;

                // Restyles each created optional button, hidden ones included, plus
                // buttonSyncStatus, to the current icons-only setting.
                ResetButtonTextAndIconsToConfiguration();

                lastConfigured_showIconsOnly = appConfig.ShowIconsOnlyInToolbar;
            }

            if (needUpdateToolbar)
            {
                log.Info("Updating toolbar");
                // A single bar-level update pushes the hidden, shown and restyled controls to the
                // host.
                _expCmd.UpdateCommandBarObj(_addin);
            }
        }

        /// <summary>
        /// Controls are never removed from the bar, only hidden. The fields keep their references
        /// so the Add methods can show them again. Returns false for a null control so the caller
        /// can skip a needless bar update.
        /// </summary>
        private bool RemoveControl(ADXCommandBarControl control)
        {
            if (control != null)
            {
                // Only Visible changes here; the caller decides whether to push it with
                // UpdateCommandBarObj, and the control stays in the bar's collection.
                control.Visible = false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reuses the existing advanced control when possible, and only calls UpdateControlObj when
        /// its visibility actually changes.
        /// </summary>
        private void AddTaggerControl()
        {
            if (AdxCommandBarAdvancedControlExplorer != null)
            {
                if (!AdxCommandBarAdvancedControlExplorer.Visible)
                {
                    AdxCommandBarAdvancedControlExplorer.Visible = true;
                    AdxCommandBarAdvancedControlExplorer.UpdateControlObj(_addin);
                }
            }
            else
            {
                log.Info("Adding Tagger");
                // Uses a new GUID tag for each created control, so a recreated control never
                // collides with a hidden one still on the bar.
                AdxCommandBarAdvancedControlExplorer = _expCmd.Controls.Add(typeof(ADXCommandBarAdvancedControl), Guid.NewGuid().ToString(), 1, 0, true).AsAdvancedControl;
                AdxCommandBarAdvancedControlExplorer.BeginGroup = true;
                // The hosted control is the add-in's ExplorerToolBar, the type ShowTagger and
                // SetExplorerTaggerModel read back through ActiveInstance.
                AdxCommandBarAdvancedControlExplorer.Control = _addin.ExplorerToolBar;
                // olAllItems matches the bar's own ItemTypes, so the embedded tagger shows for
                // every folder type the bar shows for.
                AdxCommandBarAdvancedControlExplorer.OlExplorerItemTypes = ADXOlExplorerItemTypes.olAllItems;
                AdxCommandBarAdvancedControlExplorer.Height = 21;
                AdxCommandBarAdvancedControlExplorer.Visible = true;
                // Fixed size of 21 x 334 at creation. ResizeTaggerWidth may widen it later based
                // on the explorer width.
                AdxCommandBarAdvancedControlExplorer.Width = 334;

                // UpdateControlObj pushes the new control to the host at once, without a bar-level
                // update.
                AdxCommandBarAdvancedControlExplorer.UpdateControlObj(_addin);
                log.Info("Adding Tagger Finished");
            }
        }

        private void AddTaggerButtonIfNeeded()
        {
            ApplicationConfiguration config = ApplicationConfiguration.GetInstance();

            // The button is shown only when the user wants it and the tagger is not embedded in
            // the toolbar. When the tagger is embedded, the control itself replaces the button.
            if (config.ShowTaggerButtonInToolbar && !TaggerEnabled())
            {
                if (buttonTagger == null)
                {
                    log.Info("Adding Tagger button");

                    // Created with the current button style, and with a tooltip made of the
                    // tooltip resource followed by the configured tagger shortcut in parentheses.
                    buttonTagger = _expCmd.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
                    buttonTagger.BeginGroup = true;
                    buttonTagger.Caption = Resources.DorsarenToolbar_TaggerButtonCaption;
                    buttonTagger.Style = GetButtonStyleUserSetting();
                    buttonTagger.ImageList = _addin.imageListForADXCommandBarIcons;
                    buttonTagger.ImageTransparentColor = Color.White;
                    // Image 14 indexes the add-in's command bar image list, the same icon
                    // taggerShow uses in the menu.
                    buttonTagger.Image = 14;
                    buttonTagger.TooltipText = string.Format("{0} ({1})", Resources.DorsarenToolbar_TaggerButtonTooltip, _addin.Configuration.TaggerKeyboardShortcut);
                    // Shares taggerButton_Click with the menu's taggerShow item.
                    buttonTagger.Click += new ADXClick_EventHandler(taggerButton_Click);
                }
                else
                {
                    // Re-showing sets only Visible, with no UpdateControlObj call; the push to the
                    // host comes from the UpdateCommandBarObj that
                    // SyncToolbarButtonsToConfiguration issues when it records the position or
                    // button-setting change.
                    buttonTagger.Visible = true;
                }
            }
            else
            {
                // The bar is refreshed immediately only when a button object actually existed to
                // hide.
                if (RemoveControl(buttonTagger))
                {
                    _expCmd.UpdateCommandBarObj(_addin);
                }
            }
        }

        /// <summary>
        /// Picks the embedded control or the button from the current TaggerPosition alone;
        /// ShowTaggerButtonInToolbar is consulted only on the button path.
        /// </summary>
        private void AddTaggerControlOrButton()
        {
            if (TaggerEnabled())
            {
                AddTaggerControl();
            }
            else
            {
                AddTaggerButtonIfNeeded();
            }
        }

        /// <summary>
        /// Applies the icons-only or icon-and-caption setting to every optional toolbar button that
        /// has been created. Menu items keep their fixed style.
        /// </summary>
        private void ResetButtonTextAndIconsToConfiguration()
        {
            // The style is read once and applied to each button that is not null, whether shown or
            // hidden.
            ADXMsoButtonStyle buttonStyle = GetButtonStyleUserSetting();

            if (buttonSearch != null)
            {
                buttonSearch.Style = buttonStyle;
            }
            if (buttonConversationReader != null)
            {
                buttonConversationReader.Style = buttonStyle;
            }
            // buttonSyncStatus is restyled as well, although it is created in AddControls rather
            // than by an optional Add method.
            if (buttonSyncStatus != null)
            {
                buttonSyncStatus.Style = buttonStyle;
            }
            if (buttonFilter != null)
            {
                buttonFilter.Style = buttonStyle;
            }
            if (buttonMuteConversation != null)
            {
                buttonMuteConversation.Style = buttonStyle;
            }
            if (buttonStatusMessage != null)
            {
                buttonStatusMessage.Style = buttonStyle;
            }
            if (buttonTagger != null)
            {
                buttonTagger.Style = buttonStyle;
            }
        }

        /// <summary>
        /// Builds the bar in display order: logo, product menu, sync status, then the optional
        /// buttons. Because every control is added at index 1, their relative order comes from call
        /// order and from how the library treats that argument.
        /// </summary>
        private void AddControls()
        {
            log.Info("AddControls entered");

            // Logo and product menu are added first and without conditions.
            AddLogoIcon();
            AddDorsarenMenu();

            // The sync status button is created next with image index 3 and the user's button
            // style, before any optional control.
            buttonSyncStatus = _expCmd.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonSyncStatus.BeginGroup = true;
            buttonSyncStatus.ImageList = _addin.imageListForADXCommandBarIcons;
            buttonSyncStatus.ImageTransparentColor = Color.White;
            buttonSyncStatus.Style = GetButtonStyleUserSetting();
            buttonSyncStatus.Image = 3;
            // Starts hidden. RefreshExplorerCommandBar sets its real visibility from the sync
            // status.
            buttonSyncStatus.Visible = false;
            buttonSyncStatus.Click += new ADXClick_EventHandler(adxCommandBarButtonStatus_Click);

            // Optional controls follow. Each Add method reads the current settings, so only the
            // enabled ones are created at startup.
            AddTaggerControlOrButton();
            AddSearchButtonIfNeeded();
            AddFilterButtonIfNeeded();
            AddReaderButtonIfNeeded();
            AddMuteButtonIfNeeded();
            AddStatusMessageButtonIfNeeded();
            AddQuickSearchIfNeeded();

            log.Info("Setting up sync config model");
            // From here on, each property change of the sync configuration model refreshes the
            // sync status, upgrade and activate controls through SyncConfigModel_PropertyChanged.
            // AddControls itself does not call RefreshExplorerCommandBar, so buttonSyncStatus
            // stays hidden until that refresh runs.
            _addin.SyncConfigModel.PropertyChanged += new PropertyChangedEventHandler(this.SyncConfigModel_PropertyChanged);

            // The settings snapshot is taken after the controls are built, so the first settings
            // event compares against what was actually created at startup.
            ApplicationConfiguration config = ApplicationConfiguration.GetInstance();
            lastConfigured_taggerPosition = config.TaggerPosition;
            lastConfigured_showQuickSearch = config.ShowQuickSearchInToolbar;
            lastConfigured_showStatus = config.ShowStatusInToolbar;
            lastConfigured_showIconsOnly = config.ShowIconsOnlyInToolbar;
            lastConfigured_showMute = config.ShowMuteInToolbar;
            lastConfigured_showReader = config.ShowReaderInToolbar;
            lastConfigured_showFilter = config.ShowFilterInToolbar;
            lastConfigured_showSearch = config.ShowSearchInToolbar;
            lastConfigured_showTaggerButton = config.ShowTaggerButtonInToolbar;
            // The cast assumes the stored byte is a valid TaggerPosition. An unknown value leaves
            // all four location buttons up.
            this.SetTaggerPositionSelectedButton((TaggerPosition)config.TaggerPosition);
        }

        private void AddLogoIcon()
        {
            adxCommandBarButtonLogoIcon = _expCmd.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            // Icon-only style with an empty caption, whatever the icons-only setting;
            // ResetButtonTextAndIconsToConfiguration never touches this button. Image 0 of the
            // add-in's image list is its icon.
            adxCommandBarButtonLogoIcon.Style = ADXMsoButtonStyle.msoButtonIcon;
            adxCommandBarButtonLogoIcon.ImageList = _addin.imageListForADXCommandBarIcons;
            adxCommandBarButtonLogoIcon.ImageTransparentColor = Color.White;
            adxCommandBarButtonLogoIcon.Image = 0;
            adxCommandBarButtonLogoIcon.Caption = "";
            adxCommandBarButtonLogoIcon.TooltipText = "Visit Dorsaren online";
            // Temporary, so the host does not persist this button between sessions.
            adxCommandBarButtonLogoIcon.Temporary = true;
            adxCommandBarButtonLogoIcon.Click += new ADXClick_EventHandler(adxCommandBarButtonLogoIcon_Click);
        }

        private void AddDorsarenMenu()
        {
            // Added to the bar right after the logo; every later menu control hangs off this
            // popup's Controls collection or a submenu of it.
            popupMenuDorsaren = _expCmd.Controls.Add(typeof(ADXCommandBarPopup), Guid.NewGuid().ToString(), 1, 0, true).AsPopup;
            popupMenuDorsaren.Caption = Resources.DorsarenToolbar_MenuName;

            // The submenus appear in the order these calls are made.
            AddTeamFeedMenu();
            AddInfoMenu();
            AddReaderMenu();
            AddTaggerPopupMenu();
            AddFilterMenu();
            // The search entry starts a new group after the submenus and uses a built-in FaceID
            // icon instead of an image-list index.
            buttonSearchOnMenu = popupMenuDorsaren.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonSearchOnMenu.BeginGroup = true;
            buttonSearchOnMenu.Style = ADXMsoButtonStyle.msoButtonIconAndCaption;
            buttonSearchOnMenu.FaceID = 3981;
            buttonSearchOnMenu.Caption = Resources.DorsarenToolBar_SearchOnMenu;
            buttonSearchOnMenu.TooltipText = Resources.DorsarenToolBar_SearchToolTip;
            // The menu search entry always exists and shares the ShowSearch handler with the
            // optional toolbar button.
            buttonSearchOnMenu.Click += ShowSearch;

            AddMuteConversationMenu();

            // The auto-assign entry uses image 12 with a transparent mask colour, and its tooltip
            // reuses the settings tooltip resource.
            buttonCreateAutoAssignedTag = popupMenuDorsaren.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonCreateAutoAssignedTag.BeginGroup = false;
            buttonCreateAutoAssignedTag.ImageList = _addin.imageListForADXCommandBarIcons;
            buttonCreateAutoAssignedTag.ImageTransparentColor = Color.Transparent;
            buttonCreateAutoAssignedTag.Image = 12;
            buttonCreateAutoAssignedTag.Style = ADXMsoButtonStyle.msoButtonIconAndCaption;
            buttonCreateAutoAssignedTag.Caption = Resources.DorsarenToolbar_AutoAssignTags;
            buttonCreateAutoAssignedTag.TooltipText = Resources.DorsarenToolbar_ConfigToolTip;
            buttonCreateAutoAssignedTag.Click += new ADXClick_EventHandler(adxCommandBarButtonCreateAutoAssignedTag_Click);

            // The settings entry opens a new group and uses image 5, the same icon as the team
            // feed settings entry.
            buttonConfig = popupMenuDorsaren.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonConfig.BeginGroup = true;
            buttonConfig.ImageList = _addin.imageListForADXCommandBarIcons;
            buttonConfig.ImageTransparentColor = Color.Transparent;
            buttonConfig.Image = 5;
            buttonConfig.Style = ADXMsoButtonStyle.msoButtonIconAndCaption;
            buttonConfig.Caption = Resources.DorsarenToolbar_Config;
            buttonConfig.TooltipText = Resources.DorsarenToolbar_ConfigToolTip;
            buttonConfig.Click += new ADXClick_EventHandler(adxCommandBarButtonConfig_Click);

            // The support submenu sits between the settings entry and help.
            AddSupportMenu();
            
            // Help shares FaceID 984 with the support guide entry.
            buttonHelp = popupMenuDorsaren.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonHelp.BeginGroup = false;
            buttonHelp.Style = ADXMsoButtonStyle.msoButtonIconAndCaption;
            buttonHelp.FaceID = 984;
            buttonHelp.Caption = Resources.DorsarenToolbar_Help;
            buttonHelp.Click += new ADXClick_EventHandler(adxCommandBarButtonHelp_Click);
            
            // About starts its own group and shares FaceID 1954 with teamFeedAbout.
            buttonAbout = popupMenuDorsaren.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonAbout.BeginGroup = true;
            buttonAbout.Style = ADXMsoButtonStyle.msoButtonIconAndCaption;
            buttonAbout.FaceID = 1954;
            buttonAbout.Caption = Resources.DorsarenToolbar_About;
            buttonAbout.Click += new ADXClick_EventHandler(adxCommandBarButtonAbout_Click);
            
            // The upgrade entry's visibility is later set by RefreshExplorerCommandBar from
            // ShowUpgradeButton.
            buttonUpgradeToPro = popupMenuDorsaren.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonUpgradeToPro.BeginGroup = true;
            buttonUpgradeToPro.ImageList = _addin.imageListForADXCommandBarIcons;
            buttonUpgradeToPro.ImageTransparentColor = Color.White;
            buttonUpgradeToPro.Style = ADXMsoButtonStyle.msoButtonIconAndCaption;
            buttonUpgradeToPro.FaceID = 1709;
            buttonUpgradeToPro.Caption = Resources.DorsarenToolbar_UpgradeToPro;
            buttonUpgradeToPro.TooltipText = Resources.DorsarenToolbar_UpgradeToProTooltip;
            buttonUpgradeToPro.Click += new ADXClick_EventHandler(adxCommandBarButtonUpgradeToPro_Click);
        }

        private void AddMuteConversationMenu()
        {
            // The menu item is created without conditions, with image 15 as its enabled icon, and
            // shares buttonMuteConversation_Click with the toolbar button.
            buttonMuteConversationOnMenu = popupMenuDorsaren.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonMuteConversationOnMenu.BeginGroup = false;
            buttonMuteConversationOnMenu.ImageList = _addin.imageListForADXCommandBarIcons;
            buttonMuteConversationOnMenu.ImageTransparentColor = Color.Transparent;
            buttonMuteConversationOnMenu.Image = 15;
            buttonMuteConversationOnMenu.Style = ADXMsoButtonStyle.msoButtonIconAndCaption;
            buttonMuteConversationOnMenu.Caption = Resources.DorsarenToolbar_MuteButtonOnMenuCaption;
            buttonMuteConversationOnMenu.Click += new ADXClick_EventHandler(buttonMuteConversation_Click);

            // The tooltip falls back to the default folder name when no muted-messages folder name
            // is configured. In that case the bare default name is used, not the formatted tooltip
            // resource.
            string folderName = String.Empty;
            if (_addin != null)
            {
                folderName = _addin.MasterConfiguration.UserConfiguration.MutedMessagesFolder.Name;
            }

            if (String.IsNullOrEmpty(folderName))
            {
                buttonMuteConversationOnMenu.TooltipText = Dorsaren.Domain.ConversationTagging.MuteConversationRunner.DefaultMuteMessageFolderName;
            }
            else
            {
                buttonMuteConversationOnMenu.TooltipText = string.Format(Resources.MuteConversationButton_Tooltip, folderName);
            }
        }

        private void AddReaderMenu()
        {
            // The reader submenu follows the info submenu in the product menu.
            popupReaderMenu = popupMenuDorsaren.Controls.Add(typeof(ADXCommandBarPopup), Guid.NewGuid().ToString(), 1, 0, true).AsPopup;
            popupReaderMenu.Caption = Resources.DorsarenToolbar_ReaderCaption;
            popupReaderMenu.TooltipText = Resources.DorsarenToolbar_ReaderToolTip;

            // The launch item shares image 13 and adxCommandBarButtonConversation_Click with the
            // optional toolbar reader button; its tooltip is set in
            // RefreshTooltipsFromConfiguration.
            buttonConversationReaderOnMenu = popupReaderMenu.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonConversationReaderOnMenu.ImageList = _addin.imageListForADXCommandBarIcons;
            buttonConversationReaderOnMenu.ImageTransparentColor = Color.White;
            buttonConversationReaderOnMenu.Style = ADXMsoButtonStyle.msoButtonIconAndCaption;
            buttonConversationReaderOnMenu.Image = 13;
            buttonConversationReaderOnMenu.Caption = Resources.DorsarenToolbar_ReaderMenuCaption;
            buttonConversationReaderOnMenu.Click += new ADXClick_EventHandler(adxCommandBarButtonConversation_Click);

            // The view popup holds the twelve layout buttons, all wired to
            // adxCommandBarButtonReader_Click, which tells them apart by sender.
            popupReaderViewPopupMenu = popupReaderMenu.Controls.Add(typeof(ADXCommandBarPopup), Guid.NewGuid().ToString(), 1, 0, true).AsPopup;
            popupReaderViewPopupMenu.BeginGroup = true;
            popupReaderViewPopupMenu.Caption = Resources.DorsarenToolbar_ViewPopupCaption;

            buttonReaderOff = popupReaderViewPopupMenu.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonReaderOff.BeginGroup = true;
            // The caption reuses the info menu's Off caption resource.
            buttonReaderOff.Caption = Resources.DorsarenToolbar_InfoOffCaption;
            buttonReaderOff.TooltipText = Resources.DorsarenToolbar_ReaderOffToolTip;
            // Off and bottom navigation pane both start pressed. SetDorsarenReaderPaneViewState
            // replaces both states with the real layout once it is called.
            buttonReaderOff.State = ADXMsoButtonState.msoButtonDown;
            buttonReaderOff.Click += adxCommandBarButtonReader_Click;
            
            // Floating has no counterpart in the filter or info location menus.
            buttonReaderFloating = popupReaderViewPopupMenu.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonReaderFloating.Caption = Resources.DorsarenToolbar_ReaderFloatingCaption;
            buttonReaderFloating.TooltipText = Resources.DorsarenToolbar_ReaderFloatingToolTip;
            buttonReaderFloating.Click += adxCommandBarButtonReader_Click;

            // Location captions reuse the info menu resources, so the three location menus show
            // the same wording.
            buttonReaderTopSubPane = popupReaderViewPopupMenu.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonReaderTopSubPane.Caption = Resources.DorsarenToolbar_InfoTopSubPaneCaption;
            buttonReaderTopSubPane.Click += adxCommandBarButtonReader_Click;

            buttonReaderBottomSubPane = popupReaderViewPopupMenu.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonReaderBottomSubPane.Caption = Resources.DorsarenToolbar_InfoBottomSubPaneCaption;
            buttonReaderBottomSubPane.Click += adxCommandBarButtonReader_Click;

            buttonReaderLeftSubPane = popupReaderViewPopupMenu.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonReaderLeftSubPane.Caption = Resources.DorsarenToolbar_InfoLeftSubPaneCaption;
            buttonReaderLeftSubPane.Click += adxCommandBarButtonReader_Click;

            buttonReaderRightSubPane = popupReaderViewPopupMenu.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonReaderRightSubPane.Caption = Resources.DorsarenToolbar_InfoRightSubPaneCaption;
            buttonReaderRightSubPane.Click += adxCommandBarButtonReader_Click;

            buttonReaderTopReadingPane = popupReaderViewPopupMenu.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonReaderTopReadingPane.Caption = Resources.DorsarenToolbar_InfoTopReadingPaneCaption;
            buttonReaderTopReadingPane.Click += adxCommandBarButtonReader_Click;

            buttonReaderBottomReadingPane = popupReaderViewPopupMenu.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonReaderBottomReadingPane.Caption = Resources.DorsarenToolbar_InfoBottomReadingPaneCaption;
            buttonReaderBottomReadingPane.Click += adxCommandBarButtonReader_Click;

            buttonReaderLeftReadingPane = popupReaderViewPopupMenu.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonReaderLeftReadingPane.Caption = Resources.DorsarenToolbar_InfoLeftReadingPaneCaption;
            buttonReaderLeftReadingPane.Click += adxCommandBarButtonReader_Click;

            buttonReaderRightReadingPane = popupReaderViewPopupMenu.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonReaderRightReadingPane.Caption = Resources.DorsarenToolbar_InfoRightReadingPaneCaption;
            buttonReaderRightReadingPane.Click += adxCommandBarButtonReader_Click;

            buttonReaderBottomNavigationPane = popupReaderViewPopupMenu.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonReaderBottomNavigationPane.Caption = Resources.DorsarenToolbar_InfoBottomNavigationPaneCaption;
            buttonReaderBottomNavigationPane.State = ADXMsoButtonState.msoButtonDown;
            buttonReaderBottomNavigationPane.Click += adxCommandBarButtonReader_Click;

            // This entry's visibility depends on OutlookVersion and is set in
            // SetDorsarenReaderPaneViewState rather than here.
            buttonReaderBottomTodoBar = popupReaderViewPopupMenu.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonReaderBottomTodoBar.Caption = Resources.DorsarenToolbar_InfoBottomTodoBarCaption;
            buttonReaderBottomTodoBar.Click += adxCommandBarButtonReader_Click;
        }

        private void AddFilterMenu()
        {
            // The filter submenu follows the tagger submenu without a separator.
            popupFilterMenu = popupMenuDorsaren.Controls.Add(typeof (ADXCommandBarPopup), Guid.NewGuid().ToString(), 1, 0, true).AsPopup;
            popupFilterMenu.BeginGroup = false;
            popupFilterMenu.Caption = Resources.DorsarenToolBar_TagFilter;

            // Toggle item. Its caption and pressed state are handled by
            // SetDorsarenFilterPaneViewState, SetFilterButtonDown and SetFilterButtonUp, and its
            // click runs the same handler as the toolbar filter button.
            buttonFilterHidden = popupFilterMenu.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonFilterHidden.Caption = Resources.DorsarenToolbar_FilterHideCaption;
            buttonFilterHidden.Style = ADXMsoButtonStyle.msoButtonIconAndCaption;
            buttonFilterHidden.FaceID = 2127;
            buttonFilterHidden.Click += new ADXClick_EventHandler(adxCommandBarButtonFilter_Click);

            // The location popup starts a new group and has no Off entry, unlike the info and
            // reader menus.
            popupFilterLocationsPopupMenu = popupFilterMenu.Controls.Add(typeof(ADXCommandBarPopup), Guid.NewGuid().ToString(), 1, 0, true).AsPopup;
            popupFilterLocationsPopupMenu.BeginGroup = true;
            popupFilterLocationsPopupMenu.Caption = Resources.DorsarenToolbar_LocationPopupCaption;

            buttonFilterLeftSubPane = popupFilterLocationsPopupMenu.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonFilterLeftSubPane.BeginGroup = true;
            buttonFilterLeftSubPane.Caption = Resources.DorsarenToolbar_InfoLeftSubPaneCaption;
            buttonFilterLeftSubPane.Click += adxCommandBarButtonFilterPosition_Click;

            buttonFilterTopSubPane = popupFilterLocationsPopupMenu.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonFilterTopSubPane.Caption = Resources.DorsarenToolbar_InfoTopSubPaneCaption;
            buttonFilterTopSubPane.Click += adxCommandBarButtonFilterPosition_Click;

            buttonFilterBottomSubPane = popupFilterLocationsPopupMenu.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonFilterBottomSubPane.Caption = Resources.DorsarenToolbar_InfoBottomSubPaneCaption;
            buttonFilterBottomSubPane.Click += adxCommandBarButtonFilterPosition_Click;

            buttonFilterRightSubPane = popupFilterLocationsPopupMenu.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonFilterRightSubPane.Caption = Resources.DorsarenToolbar_InfoRightSubPaneCaption;
            buttonFilterRightSubPane.Click += adxCommandBarButtonFilterPosition_Click;

            buttonFilterTopReadingPane = popupFilterLocationsPopupMenu.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonFilterTopReadingPane.Caption = Resources.DorsarenToolbar_InfoTopReadingPaneCaption;
            buttonFilterTopReadingPane.Click += adxCommandBarButtonFilterPosition_Click;

            buttonFilterBottomReadingPane = popupFilterLocationsPopupMenu.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonFilterBottomReadingPane.Caption = Resources.DorsarenToolbar_InfoBottomReadingPaneCaption;
            buttonFilterBottomReadingPane.Click += adxCommandBarButtonFilterPosition_Click;

            buttonFilterLeftReadingPane = popupFilterLocationsPopupMenu.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonFilterLeftReadingPane.Caption = Resources.DorsarenToolbar_InfoLeftReadingPaneCaption;
            buttonFilterLeftReadingPane.Click += adxCommandBarButtonFilterPosition_Click;

            buttonFilterRightReadingPane = popupFilterLocationsPopupMenu.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonFilterRightReadingPane.Caption = Resources.DorsarenToolbar_InfoRightReadingPaneCaption;
            buttonFilterRightReadingPane.Click += adxCommandBarButtonFilterPosition_Click;

            buttonFilterBottomNavigationPane = popupFilterLocationsPopupMenu.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonFilterBottomNavigationPane.Caption = Resources.DorsarenToolbar_InfoBottomNavigationPaneCaption;
            // Initially shown as pressed until SetDorsarenFilterPanePositionState reports the
            // actual layout.
            buttonFilterBottomNavigationPane.State = ADXMsoButtonState.msoButtonDown;
            buttonFilterBottomNavigationPane.Click += adxCommandBarButtonFilterPosition_Click;

            // To-do bar entry, hidden later by SetDorsarenFilterPanePositionState when
            // OutlookVersion is below 12.
            buttonFilterBottomTodoBar = popupFilterLocationsPopupMenu.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonFilterBottomTodoBar.Caption = Resources.DorsarenToolbar_InfoBottomTodoBarCaption;
            buttonFilterBottomTodoBar.Click += adxCommandBarButtonFilterPosition_Click;
        }

        private void AddInfoMenu()
        {
            // The info submenu follows the team feed submenu and starts a new group.
            infoPopupMenu = popupMenuDorsaren.Controls.Add(typeof (ADXCommandBarPopup), Guid.NewGuid().ToString(), 1, 0, true).AsPopup;
            infoPopupMenu.BeginGroup = true;
            infoPopupMenu.Caption = Resources.DorsarenToolbar_InfoCaption;
            infoPopupMenu.TooltipText = Resources.DorsarenToolbar_InfoToolTip;  

            // Off starts pressed until SetDorsarenInfoPaneViewState reports the real layout; no
            // info location button starts pressed here.
            buttonInfoOff = infoPopupMenu.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonInfoOff.BeginGroup = true;
            buttonInfoOff.Caption = Resources.DorsarenToolbar_InfoOffCaption;
            buttonInfoOff.TooltipText = Resources.DorsarenToolbar_InfoOffToolTip;
            buttonInfoOff.State = ADXMsoButtonState.msoButtonDown;
            buttonInfoOff.Click += new ADXClick_EventHandler(adxCommandBarButtonInfo_Click);

            // Each info location entry has its own tooltip resource, which the filter and reader
            // location entries do not set.
            buttonInfoLeftSubPane = infoPopupMenu.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonInfoLeftSubPane.Caption = Resources.DorsarenToolbar_InfoLeftSubPaneCaption;
            buttonInfoLeftSubPane.TooltipText = Resources.DorsarenToolbar_InfoLeftSubPaneToolTip;
            buttonInfoLeftSubPane.Click += new ADXClick_EventHandler(adxCommandBarButtonInfo_Click);

            bttonInfoTopSubPane = infoPopupMenu.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            bttonInfoTopSubPane.Caption = Resources.DorsarenToolbar_InfoTopSubPaneCaption;
            bttonInfoTopSubPane.TooltipText = Resources.DorsarenToolbar_InfoTopSubPaneToolTip;
            bttonInfoTopSubPane.Click += new ADXClick_EventHandler(adxCommandBarButtonInfo_Click);

            buttonInfoBottomSubPane = infoPopupMenu.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonInfoBottomSubPane.Caption = Resources.DorsarenToolbar_InfoBottomSubPaneCaption;
            buttonInfoBottomSubPane.TooltipText = Resources.DorsarenToolbar_InfoBottomSubPaneToolTip;
            buttonInfoBottomSubPane.Click += new ADXClick_EventHandler(adxCommandBarButtonInfo_Click);

            buttonInfoRightSubPane = infoPopupMenu.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonInfoRightSubPane.Caption = Resources.DorsarenToolbar_InfoRightSubPaneCaption;
            buttonInfoRightSubPane.TooltipText = Resources.DorsarenToolbar_InfoRightSubPaneToolTip;
            buttonInfoRightSubPane.Click += new ADXClick_EventHandler(adxCommandBarButtonInfo_Click);

            buttonInfoTopReadingPane = infoPopupMenu.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonInfoTopReadingPane.Caption = Resources.DorsarenToolbar_InfoTopReadingPaneCaption;
            buttonInfoTopReadingPane.TooltipText = Resources.DorsarenToolbar_InfoTopReadingPaneToolTip;
            buttonInfoTopReadingPane.Click += new ADXClick_EventHandler(adxCommandBarButtonInfo_Click);

            buttonInfoBottomReadingPane = infoPopupMenu.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonInfoBottomReadingPane.Caption = Resources.DorsarenToolbar_InfoBottomReadingPaneCaption;
            buttonInfoBottomReadingPane.TooltipText = Resources.DorsarenToolbar_InfoBottomReadingPaneToolTip;
            buttonInfoBottomReadingPane.Click += new ADXClick_EventHandler(adxCommandBarButtonInfo_Click);

            buttonInfoLeftReadingPane = infoPopupMenu.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonInfoLeftReadingPane.Caption = Resources.DorsarenToolbar_InfoLeftReadingPaneCaption;
            buttonInfoLeftReadingPane.TooltipText = Resources.DorsarenToolbar_InfoLeftReadingPaneToolTip;
            buttonInfoLeftReadingPane.Click += new ADXClick_EventHandler(adxCommandBarButtonInfo_Click);

            buttonInfoRightReadingPane = infoPopupMenu.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonInfoRightReadingPane.Caption = Resources.DorsarenToolbar_InfoRightReadingPaneCaption;
            buttonInfoRightReadingPane.TooltipText = Resources.DorsarenToolbar_InfoRightReadingPaneToolTip;
            buttonInfoRightReadingPane.Click += new ADXClick_EventHandler(adxCommandBarButtonInfo_Click);


            buttonInfoBottomNavigationPane = infoPopupMenu.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonInfoBottomNavigationPane.Caption = Resources.DorsarenToolbar_InfoBottomNavigationPaneCaption;
            buttonInfoBottomNavigationPane.TooltipText = Resources.DorsarenToolbar_InfoBottomNavigationPaneToolTip;
            buttonInfoBottomNavigationPane.Click += new ADXClick_EventHandler(adxCommandBarButtonInfo_Click);

            // Visibility by OutlookVersion is set in SetDorsarenInfoPaneViewState.
            buttonInfoBottomTodoBar = infoPopupMenu.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonInfoBottomTodoBar.Caption = Resources.DorsarenToolbar_InfoBottomTodoBarCaption;
            buttonInfoBottomTodoBar.TooltipText = Resources.DorsarenToolbar_InfoBottomTodoBarToolTip;
            buttonInfoBottomTodoBar.Click += new ADXClick_EventHandler(adxCommandBarButtonInfo_Click);
        }

        private void AddTaggerPopupMenu()
        {
            // The tagger submenu sits between the reader and filter submenus.
            taggerPopupMenu = popupMenuDorsaren.Controls.Add(typeof (ADXCommandBarPopup), Guid.NewGuid().ToString(), 1, 0, true).AsPopup;
            taggerPopupMenu.Caption = Resources.DorsarenToolbar_Tagger;
            taggerPopupMenu.TooltipText = Resources.DorsarenToolbar_TaggerToolTip;

            // Show item. Its tooltip is filled in later by RefreshTooltipsFromConfiguration, with
            // the tagger shortcut appended.
            taggerShow = taggerPopupMenu.Controls.Add(typeof (ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            taggerShow.Caption = Resources.DorsarenToolbar_TaggerMenuCaption;
            taggerShow.Style = ADXMsoButtonStyle.msoButtonIconAndCaption;
            taggerShow.ImageList = _addin.imageListForADXCommandBarIcons;
            taggerShow.ImageTransparentColor = Color.White;
            taggerShow.Image = 14;
            taggerShow.Click += new ADXClick_EventHandler(taggerButton_Click);

            // The location popup holds four entries, one for each TaggerPosition value that
            // SetTaggerPositionSelectedButton handles.
            taggerLocationsPopupMenu = taggerPopupMenu.Controls.Add(typeof (ADXCommandBarPopup), Guid.NewGuid().ToString(), 1, 0, true).AsPopup;
            taggerLocationsPopupMenu.BeginGroup = true;
            taggerLocationsPopupMenu.Caption = Resources.DorsarenToolbar_ViewPopupCaption;

            taggerOff = taggerLocationsPopupMenu.Controls.Add(typeof (ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            taggerOff.BeginGroup = true;
            taggerOff.Caption = Resources.SettingsPage_EmbeddedTaggerOption_Disabled;
            taggerOff.TooltipText = Resources.DorsarenToolbar_TaggerOffToolTip;
            // Off starts pressed. AddControls then calls SetTaggerPositionSelectedButton with the
            // stored setting, which overrides this.
            taggerOff.State = ADXMsoButtonState.msoButtonDown;
            taggerOff.Click += new ADXClick_EventHandler(taggerOff_Click);

            taggerOnToolbar = taggerLocationsPopupMenu.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            taggerOnToolbar.Caption = Resources.DorsarenToolbar_TaggerOnToolbar;
            // Shares the Off tooltip resource.
            taggerOnToolbar.TooltipText = Resources.DorsarenToolbar_TaggerOffToolTip;
            taggerOnToolbar.Click += new ADXClick_EventHandler(taggerOnToolbar_Click);

            // Above and below the email list reuse the info menu's top and bottom sub-pane
            // tooltips.
            taggerAboveEmailList = taggerLocationsPopupMenu.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            taggerAboveEmailList.Caption = Resources.SettingsPage_EmbeddedTaggerOption_TopEmailList;
            taggerAboveEmailList.TooltipText = Resources.DorsarenToolbar_InfoTopSubPaneToolTip;
            taggerAboveEmailList.Click += new ADXClick_EventHandler(taggerAboveEmailList_Click);

            taggerBelowEmailList = taggerLocationsPopupMenu.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            taggerBelowEmailList.Caption = Resources.SettingsPage_EmbeddedTaggerOption_BottomEmailList;
            taggerBelowEmailList.TooltipText = Resources.DorsarenToolbar_InfoBottomSubPaneToolTip;
            taggerBelowEmailList.Click += new ADXClick_EventHandler(taggerBelowEmailList_Click);
        }

        private void AddTeamFeedMenu()
        {
            // The team feed submenu is the first submenu added to the product menu.
            teamFeedPopupMenu = popupMenuDorsaren.Controls.Add(typeof(ADXCommandBarPopup), Guid.NewGuid().ToString(), 1, 0, true).AsPopup;
            teamFeedPopupMenu.Caption = Resources.DorsarenToolbar_TeamFeed;
            teamFeedPopupMenu.TooltipText = Resources.DorsarenToolbar_TeamFeedToolTip;

            // Activate and sign-in both use image 3, the same icon as the sync status button; only
            // buttonActivate has its visibility managed by RefreshExplorerCommandBar.
            buttonActivate = teamFeedPopupMenu.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonActivate.Style = ADXMsoButtonStyle.msoButtonIconAndCaption;
            buttonActivate.ImageList = _addin.imageListForADXCommandBarIcons;
            buttonActivate.ImageTransparentColor = Color.White;
            buttonActivate.Image = 3;
            buttonActivate.Caption = Resources.DorsarenToolbar_Activate;
            buttonActivate.TooltipText = Resources.DorsarenToolbar_ActivateToolTip;
            buttonActivate.Click += new ADXClick_EventHandler(adxCommandBarButtonActivate_Click);
            
            buttonLogin = teamFeedPopupMenu.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonLogin.Style = ADXMsoButtonStyle.msoButtonIconAndCaption;
            buttonLogin.ImageList = _addin.imageListForADXCommandBarIcons;
            buttonLogin.ImageTransparentColor = Color.White;
            buttonLogin.Image = 3;
            buttonLogin.Caption = Resources.DorsarenToolbar_SignIn;
            buttonLogin.TooltipText = Resources.DorsarenToolbar_SignInTooltip;            
            buttonLogin.Click += new ADXClick_EventHandler(adxCommandBarButtonLogin_Click);
            
            // Team feed settings entry, image 5 with a transparent mask colour.
            teamFeedConfig = teamFeedPopupMenu.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            teamFeedConfig.Caption = Resources.DorsarenToolbar_TeamFeedConfig;
            teamFeedConfig.TooltipText = Resources.DorsarenToolbar_TeamFeedConfigToolTip;
            teamFeedConfig.Style = ADXMsoButtonStyle.msoButtonIconAndCaption;
            teamFeedConfig.ImageList = _addin.imageListForADXCommandBarIcons;
            teamFeedConfig.ImageTransparentColor = Color.Transparent;
            teamFeedConfig.Image = 5;
            
            teamFeedConfig.Click += new ADXClick_EventHandler(teamFeedConfig_Click);
            
            teamFeedOnline = teamFeedPopupMenu.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            teamFeedOnline.Caption = Resources.DorsarenToolbar_TeamFeedOnline;
            teamFeedOnline.TooltipText = Resources.DorsarenToolbar_TeamFeedOnlineToolTip;
            teamFeedOnline.Style = ADXMsoButtonStyle.msoButtonIconAndCaption;
            teamFeedOnline.ImageList = _addin.imageListForADXCommandBarIcons;
            teamFeedOnline.ImageTransparentColor = Color.Transparent;
            teamFeedOnline.Image = 17;
            teamFeedOnline.Click += new ADXClick_EventHandler(teamFeedOnline_Click);

            // The status entry shares FaceID 3735 with the optional toolbar status button and
            // opens the same window, without an anchor.
            teamFeedStatus = teamFeedPopupMenu.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            teamFeedStatus.Caption = Resources.DorsarenToolbar_TeamFeedStatus;
            teamFeedStatus.TooltipText = Resources.DorsarenToolbar_TeamFeedStatusToolTip;
            teamFeedStatus.Style = ADXMsoButtonStyle.msoButtonIconAndCaption;
            teamFeedStatus.ImageList = _addin.imageListForADXCommandBarIcons;
            teamFeedStatus.ImageTransparentColor = Color.Transparent;
            teamFeedStatus.FaceID = 3735;
            teamFeedStatus.Click += new ADXClick_EventHandler(teamFeedStatus_Click);

            teamFeedAbout = teamFeedPopupMenu.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            teamFeedAbout.Caption = Resources.DorsarenToolbar_TeamFeedAbout;
            teamFeedAbout.TooltipText = Resources.DorsarenToolbar_TeamFeedAboutToolTip;
            teamFeedAbout.Style = ADXMsoButtonStyle.msoButtonIconAndCaption;
            teamFeedAbout.FaceID = 1954;
            teamFeedAbout.Click += new ADXClick_EventHandler(teamFeedAbout_Click);
        }

        private void AddSupportMenu()
        {
            // The support submenu opens a new group in the product menu.
            popupMenuSupport = popupMenuDorsaren.Controls.Add(typeof(ADXCommandBarPopup), Guid.NewGuid().ToString(), 1, 0, true).AsPopup;
            popupMenuSupport.Caption = Resources.DorsarenToolbar_Support;
            popupMenuSupport.BeginGroup = true;

            buttonSupport = popupMenuSupport.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonSupport.Style = ADXMsoButtonStyle.msoButtonIconAndCaption;
            buttonSupport.FaceID = 1983;
            buttonSupport.Caption = Resources.DorsarenToolbar_RequestSupport;
            buttonSupport.Click += new ADXClick_EventHandler(adxCommandBarButtonSupport_Click);
            
            buttonSupportGuide = popupMenuSupport.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonSupportGuide.Style = ADXMsoButtonStyle.msoButtonIconAndCaption;
            buttonSupportGuide.FaceID = 984;
            buttonSupportGuide.Caption = Resources.DorsarenToolbar_RequestSupportGuide;
            buttonSupportGuide.Click += new ADXClick_EventHandler(adxCommandBarButtonSupportGuide_Click);

            buttonFeedback = popupMenuSupport.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonFeedback.BeginGroup = false;
            buttonFeedback.Style = ADXMsoButtonStyle.msoButtonIconAndCaption;
            buttonFeedback.FaceID = 4387;
            buttonFeedback.Caption = Resources.Ribbon_Button_FeedbackCaption;
            buttonFeedback.TooltipText = Resources.Ribbon_Button_FeedbackTip;
            buttonFeedback.Click += new ADXClick_EventHandler(adxCommandBarButtonFeedback_Click);
            
            // The update entry starts its own group; UpdateVersionStatus later swaps its FaceID,
            // caption and tooltip.
            buttonCheckForUpdate = popupMenuSupport.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
            buttonCheckForUpdate.BeginGroup = true;
            buttonCheckForUpdate.FaceID = 5596;
            buttonCheckForUpdate.Style = ADXMsoButtonStyle.msoButtonIconAndCaption;
            buttonCheckForUpdate.Caption = Resources.DorsarenToolbar_CheckForUpdates;
            buttonCheckForUpdate.TooltipText = Resources.DorsarenToolbar_CheckForUpdatesToolTip;
            buttonCheckForUpdate.Click += new ADXClick_EventHandler(adxCommandBarButtonCheckForUpdate_Click);
        }
        
        // Handle button clicks
        void taggerOff_Click(object sender)
        {
            // No button state is set here; the location buttons are pressed by
            // SetTaggerPositionSelectedButton, which this class calls from AddControls and
            // Settings_PropertyChanged.
            this.SetTaggerPosition(TaggerPosition.Off);
            // Each of the four location handlers runs RefreshToolbarWorkaround after
            // SetTaggerPosition.
            this.RefreshToolbarWorkaround();
        }

        /// <summary>
        /// Creates a tiny 10 x 10 form far off screen at (-10000, -10000), kept out of the taskbar,
        /// and shows and closes it at once. The user never sees it. The show/close cycle makes the
        /// host windows repaint after the tagger position changes.
        /// </summary>
        private void RefreshToolbarWorkaround() 
        {
            var form = new Form();
            form.Size = new Size(10, 10);
            form.Location = new Point(-10000, -10000);
            // A manual start position is needed for WinForms to honour the Location set above
            // instead of placing the form itself.
            form.StartPosition = FormStartPosition.Manual;
            form.ShowInTaskbar = false;
            form.Show();
            // Close on a form shown with Show also disposes it, so no window object remains.
            form.Close();
        }

        /// <summary>
        /// Radio update for the tagger location menu. Example: TopEmailsList presses
        /// taggerAboveEmailList and releases the Off, toolbar and below entries; a value outside
        /// the four releases all of them.
        /// </summary>
        private void SetTaggerPositionSelectedButton(TaggerPosition selectedPosition)
        {
            taggerOff.State = (selectedPosition == TaggerPosition.Off) ? ADXMsoButtonState.msoButtonDown : ADXMsoButtonState.msoButtonUp;
            taggerOnToolbar.State = (selectedPosition == TaggerPosition.Toolbar) ? ADXMsoButtonState.msoButtonDown : ADXMsoButtonState.msoButtonUp;
            taggerAboveEmailList.State = (selectedPosition == TaggerPosition.TopEmailsList) ? ADXMsoButtonState.msoButtonDown : ADXMsoButtonState.msoButtonUp;
            taggerBelowEmailList.State = (selectedPosition == TaggerPosition.BottomEmailsList) ? ADXMsoButtonState.msoButtonDown : ADXMsoButtonState.msoButtonUp;
        }

        void taggerOnToolbar_Click(object sender)
        {
            this.SetTaggerPosition(TaggerPosition.Toolbar);
            this.RefreshToolbarWorkaround();
        }

        void taggerAboveEmailList_Click(object sender)
        {
            this.SetTaggerPosition(TaggerPosition.TopEmailsList);
            this.RefreshToolbarWorkaround();
        }

        void taggerBelowEmailList_Click(object sender)
        {
            this.SetTaggerPosition(TaggerPosition.BottomEmailsList);
            this.RefreshToolbarWorkaround();
        }

        /// <summary>
        /// "Enabled" here means only that the tagger is embedded in the toolbar. The other
        /// positions count as not enabled.
        /// </summary>
        private bool TaggerEnabled()
        {
            // Reads the singleton on each call, so the answer follows the current setting rather
            // than the lastConfigured snapshot.
            ApplicationConfiguration settings = ApplicationConfiguration.GetInstance();
            return settings.TaggerPosition == (byte)TaggerPosition.Toolbar;
        }

        /// <summary>
        /// Anchors below the toolbar tagger button. This handler is also wired to the menu's
        /// taggerShow item, and it anchors below the product menu when the tagger button does not exist.
        /// </summary>
        void taggerButton_Click(object sender)
        {
            // buttonTagger is null when the tagger has been embedded since startup or the button
            // setting was never on, so a menu click falls back to the parameterless overload.
            if (this.buttonTagger == null)
            {
                this.OpenTaggerWithSuggestions();
                return;
            }

            // Same anchor rule as OpenTaggerWithSuggestions. Example: Top 30, Height 24 and Left
            // 120 open the tagger at left 120, top 54, height 24.
            var taggerTop = this.buttonTagger.Top + this.buttonTagger.Height;
            var taggerLeft = this.buttonTagger.Left;
            var taggerHeight = this.buttonTagger.Height;

            this.OpenTaggerWithSuggestions(taggerLeft, taggerTop, taggerHeight);
        }

        /// <summary>
        /// Focuses the tagger wherever the settings place it and returns the position used. Off
        /// falls to the default branch, which opens the pop-up tagger instead.
        /// </summary>
        public TaggerPosition ShowTagger()
        {
            if (failedToCreateToolbar)
            {
                return TaggerPosition.Off;
            }

            ApplicationConfiguration settings = ApplicationConfiguration.GetInstance();

            // The stored byte is cast straight to TaggerPosition; a value matching no case goes to
            // default.
            TaggerPosition currentTaggerPosition = (TaggerPosition)settings.TaggerPosition;
            switch (currentTaggerPosition)
            {
                case TaggerPosition.Toolbar:
                    // This assumes the embedded control exists and has an active instance, which
                    // holds whenever the position is Toolbar after
                    // SyncToolbarButtonsToConfiguration has run.
                    ExplorerToolBar toolBar = (ExplorerToolBar)this.AdxCommandBarAdvancedControlExplorer.ActiveInstance;
                    toolBar.Tagger.Focus();
                    break;
                case TaggerPosition.TopEmailsList:
                case TaggerPosition.BottomEmailsList:
                    // For both list positions, focus goes through the add-in's forms manager
                    // rather than through a control on this bar.
                    _addin.formsManagerHandler.FocusEmbeddedTagger();
                    break;
                default:
                    this.OpenTaggerWithSuggestions();
                    break;
            } 

            // Callers get the position as read, even when default opened the pop-up tagger for
            // Off.
            return currentTaggerPosition;
        }

        /// <summary>
        /// Only adds or re-shows the control. Hiding it is left to
        /// SyncToolbarButtonsToConfiguration, which also clears the shared reference on the add-in.
        /// </summary>
        private void AddQuickSearchIfNeeded()
        {
            if (QuickSearchControlEnabled())
            {
                // The reference lives on the add-in rather than in a field of this class, and
                // SyncToolbarButtonsToConfiguration clears it there.
                if (_addin.AdxCommandBarAdvancedControlQuickSearch == null)
                {
                    _addin.AdxCommandBarAdvancedControlQuickSearch = _expCmd.Controls.Add(typeof(ADXCommandBarAdvancedControl), Guid.NewGuid().ToString(), 1, 0, true).AsAdvancedControl;
                    _addin.AdxCommandBarAdvancedControlQuickSearch.BeginGroup = true;
                    _addin.AdxCommandBarAdvancedControlQuickSearch.Control = _addin.QuickSearchToolBar;
                    _addin.AdxCommandBarAdvancedControlQuickSearch.OlExplorerItemTypes = ADXOlExplorerItemTypes.olAllItems;
                    _addin.AdxCommandBarAdvancedControlQuickSearch.Height = 21;
                    _addin.AdxCommandBarAdvancedControlQuickSearch.Visible = true;
                    // Fixed size of 21 x 200.
                    _addin.AdxCommandBarAdvancedControlQuickSearch.Width = 200;

                    _addin.AdxCommandBarAdvancedControlQuickSearch.UpdateControlObj(_addin);
                }
                else if (!_addin.AdxCommandBarAdvancedControlQuickSearch.Visible)
                {
                    _addin.AdxCommandBarAdvancedControlQuickSearch.Visible = true;
                    _addin.AdxCommandBarAdvancedControlQuickSearch.UpdateControlObj(_addin);
                }
            }
        }

        private bool QuickSearchControlEnabled()
        {
            ApplicationConfiguration settings = ApplicationConfiguration.GetInstance();
            return settings.ShowQuickSearchInToolbar;
        }
        
        /// <summary>
        /// Creates, re-shows or hides the toolbar mute button to match ShowMuteInToolbar. The
        /// filter, reader, search and status Add methods follow the same three-way pattern.
        /// </summary>
        private void AddMuteButtonIfNeeded()
        {
            ApplicationConfiguration config = ApplicationConfiguration.GetInstance();

            if (config.ShowMuteInToolbar)
            {
                if (buttonMuteConversation == null)
                {
                    buttonMuteConversation = _expCmd.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
                    buttonMuteConversation.BeginGroup = true;
                    buttonMuteConversation.ImageList = _addin.imageListForADXCommandBarIcons;
                    buttonMuteConversation.ImageTransparentColor = Color.Transparent;
                    buttonMuteConversation.Style = GetButtonStyleUserSetting();
                    // Image 15 is the enabled icon; ToggleMuteConversationEnabled swaps it with
                    // 16.
                    buttonMuteConversation.Image = 15;
                    buttonMuteConversation.Caption = Resources.DorsarenToolbar_MuteButtonUpCaption;
                    buttonMuteConversation.Click += new ADXClick_EventHandler(buttonMuteConversation_Click);
                    // The tooltip is set once at creation. RefreshTooltipsFromConfiguration later
                    // rebuilds it with the muted-folder name.
                    buttonMuteConversation.TooltipText = this.GetMuteConversationToolTip();
                }
                else
                {
                    buttonMuteConversation.Visible = true;
                    // Re-showing a hidden button requires UpdateControlObj, otherwise the host
                    // keeps it hidden.
                    buttonMuteConversation.UpdateControlObj(_addin);
                }
            }
            else
            {
                // Hiding pushes a bar-level update only when a button object existed; a button
                // never created needs nothing.
                if (RemoveControl(buttonMuteConversation))
                {
                    _expCmd.UpdateCommandBarObj(_addin);
                }
            }
        }

        private void AddFilterButtonIfNeeded()
        {
            ApplicationConfiguration config = ApplicationConfiguration.GetInstance();

            if (config.ShowFilterInToolbar)
            {
                if (buttonFilter == null)
                {
                    // FaceID 2127 matches the menu's buttonFilterHidden, and both raise
                    // adxCommandBarButtonFilter_Click. The tooltip is set only by
                    // RefreshTooltipsFromConfiguration.
                    buttonFilter = _expCmd.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
                    buttonFilter.BeginGroup = true;
                    buttonFilter.Style = GetButtonStyleUserSetting();
                    buttonFilter.FaceID = 2127;
                    buttonFilter.Caption = Resources.DorsarenToolBar_Filter;
                    buttonFilter.Click += new ADXClick_EventHandler(adxCommandBarButtonFilter_Click);
                }
                else
                {
                    buttonFilter.Visible = true;
                    buttonFilter.UpdateControlObj(_addin);
                }
            }
            else
            {
                if (RemoveControl(buttonFilter))
                {
                    _expCmd.UpdateCommandBarObj(_addin);
                }
            }
        }

        private void AddReaderButtonIfNeeded()
        {
            ApplicationConfiguration config = ApplicationConfiguration.GetInstance();

            if (config.ShowReaderInToolbar)
            {
                if (buttonConversationReader == null)
                {
                    // Image 13 and the click handler are shared with the menu's launch item; the
                    // tooltip comes from RefreshTooltipsFromConfiguration.
                    buttonConversationReader = _expCmd.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
                    buttonConversationReader.BeginGroup = true;
                    buttonConversationReader.ImageList = _addin.imageListForADXCommandBarIcons;
                    buttonConversationReader.ImageTransparentColor = Color.White;
                    buttonConversationReader.Style = GetButtonStyleUserSetting();
                    buttonConversationReader.Image = 13;
                    buttonConversationReader.Caption = Resources.DorsarenToolbar_ReaderButtonCaption;
                    buttonConversationReader.Click += new ADXClick_EventHandler(adxCommandBarButtonConversation_Click);
                }
                else
                {
                    buttonConversationReader.Visible = true;
                    buttonConversationReader.UpdateControlObj(_addin);
                }
            }
            else
            {
                if (RemoveControl(buttonConversationReader))
                {
                    _expCmd.UpdateCommandBarObj(_addin);
                }
            }
        }

        private void AddSearchButtonIfNeeded()
        {
            ApplicationConfiguration config = ApplicationConfiguration.GetInstance();
            if (config.ShowSearchInToolbar)
            {
                if (buttonSearch == null)
                {
                    // Shares ShowSearch and FaceID 3981 with buttonSearchOnMenu.
                    buttonSearch = _expCmd.Controls.Add(typeof (ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
                    buttonSearch.BeginGroup = true;
                    buttonSearch.Style = GetButtonStyleUserSetting();
                    buttonSearch.FaceID = 3981;
                    buttonSearch.Caption = Resources.DorsarenToolBar_Search;
                    buttonSearch.TooltipText = Resources.DorsarenToolBar_SearchToolTip;
                    buttonSearch.Click += new ADXClick_EventHandler(ShowSearch);
                }
                else
                {
                    buttonSearch.Visible = true;
                    buttonSearch.UpdateControlObj(_addin);
                }
            }
            else
            {
                if (RemoveControl(buttonSearch))
                {
                    _expCmd.UpdateCommandBarObj(_addin);
                }
            }
        }

        private void AddStatusMessageButtonIfNeeded()
        {
            ApplicationConfiguration config = ApplicationConfiguration.GetInstance();
            if (config.ShowStatusInToolbar)
            {
                if (buttonStatusMessage == null)
                {
                    // The caption reuses the team feed status resource, and the click opens the
                    // status window anchored under this button.
                    buttonStatusMessage = _expCmd.Controls.Add(typeof(ADXCommandBarButton), Guid.NewGuid().ToString(), 1, 0, true).AsButton;
                    buttonStatusMessage.BeginGroup = true;
                    buttonStatusMessage.ImageList = _addin.imageListForADXCommandBarIcons;
                    buttonStatusMessage.ImageTransparentColor = Color.White;
                    buttonStatusMessage.Style = GetButtonStyleUserSetting();
                    buttonStatusMessage.FaceID = 3735;
                    buttonStatusMessage.Caption = Resources.DorsarenToolbar_TeamFeedStatus;
                    buttonStatusMessage.TooltipText = Resources.DorsarenToolbar_StatusToolTip;
                    buttonStatusMessage.Click += new ADXClick_EventHandler(adxCommandBarButtonStatusMessage_Click);
                }
                else
                {
                    buttonStatusMessage.Visible = true;
                    buttonStatusMessage.UpdateControlObj(_addin);
                }
            }
            else
            {
                if (RemoveControl(buttonStatusMessage))
                {
                    _expCmd.UpdateCommandBarObj(_addin);
                }
            }
        }

        private ADXMsoButtonStyle GetButtonStyleUserSetting()
        {
            ApplicationConfiguration config = ApplicationConfiguration.GetInstance();
            // Icons-only mode drops captions. Otherwise buttons show both icon and caption.
            return (config.ShowIconsOnlyInToolbar) ? ADXMsoButtonStyle.msoButtonIcon : ADXMsoButtonStyle.msoButtonIconAndCaption;
        }

        private void adxCommandBarButtonStatusMessage_Click(object sender)
        {
            // Opens the status window just under the toolbar button: top plus height gives its
            // bottom edge.
            var height = buttonStatusMessage.Top + buttonStatusMessage.Height;
            int left = buttonStatusMessage.Left;
            // Example: Top 50, Height 24 and Left 600 give the point (600, 74).
            Point formLocation = new Point(left, height);
            ShowStatusMessageWindow(formLocation, true);
        }

        /// <summary>
        /// The menu entry has no anchor, so a null location is passed with the flag off.
        /// </summary>
        private void teamFeedStatus_Click(object sender)
        {
            ShowStatusMessageWindow(null, false);
        }

        void buttonMuteConversation_Click(object sender)
        {
            // Image index 16 is what ToggleMuteConversationEnabled sets when muting is disabled,
            // so the image doubles as the enabled flag for both the menu item and the toolbar
            // button.
            if (buttonMuteConversationOnMenu.Image == 16)
            {
                return;
            }
            // When enabled, the same MuteConversation call runs whether the toolbar button or the
            // menu item was clicked.
            this.MuteConversation();
        }

        /// <summary>
        /// The team feed handlers below ignore sender and only call the matching helper.
        /// </summary>
        private void teamFeedOnline_Click(object sender)
        {
            TeamFeedOnline();
        }

        private void teamFeedAbout_Click(object sender)
        {
            TeamFeedAbout();
        }

        private void adxCommandBarButtonActivate_Click(object sender)
        {
            TeamFeedActivate();
        }

        private void adxCommandBarButtonCreateAutoAssignedTag_Click(object sender)
        {
            ShowAutoAssignTagsForm();
        }

        /// <summary>
        /// Public and guarded by failedToCreateToolbar; the toolbar reader button and the menu
        /// launch item both end here and pass false to OpenFloatingConversationReader.
        /// </summary>
        public void adxCommandBarButtonConversation_Click(object sender)
        {
            if (failedToCreateToolbar)
            {
                return;
            }

            OpenFloatingConversationReader(false);
        }

        /// <summary>
        /// Maps the clicked menu button to a layout. A sender matching no button falls back to
        /// olExplorerLayoutOff.
        /// </summary>
        private void adxCommandBarButtonFilterPosition_Click(object sender)
        {
            // Example: a click on buttonFilterTopReadingPane yields
            // olExplorerLayoutTopReadingPane, which SetExplorerFilterPosition receives together
            // with true.
            var position = ADXOlExplorerLayout.olExplorerLayoutOff;

            if (sender == buttonFilterLeftSubPane)
            {
                position = ADXOlExplorerLayout.olExplorerLayoutLeftSubPane;
            }
            else if (sender == buttonFilterRightSubPane)
            {
                position = ADXOlExplorerLayout.olExplorerLayoutRightSubPane;
            }
            else if (sender == buttonFilterLeftReadingPane)
            {
                position = ADXOlExplorerLayout.olExplorerLayoutLeftReadingPane;
            }
            else if (sender == buttonFilterRightReadingPane)
            {
                position = ADXOlExplorerLayout.olExplorerLayoutRightReadingPane;
            }
            else if (sender == buttonFilterTopReadingPane)
            {
                position = ADXOlExplorerLayout.olExplorerLayoutTopReadingPane;
            }
            else if (sender == buttonFilterBottomReadingPane)
            {
                position = ADXOlExplorerLayout.olExplorerLayoutBottomReadingPane;
            }
            else if (sender == buttonFilterTopSubPane)
            {
                position = ADXOlExplorerLayout.olExplorerLayoutTopSubPane;
            }
            else if (sender == buttonFilterBottomSubPane)
            {
                position = ADXOlExplorerLayout.olExplorerLayoutBottomSubPane;
            }
            else if (sender == buttonFilterBottomNavigationPane)
            {
                position = ADXOlExplorerLayout.olExplorerLayoutBottomNavigationBar;
            }
            else if (sender == buttonFilterBottomTodoBar)
            {
                position = ADXOlExplorerLayout.olExplorerLayoutBottomToDoBar;
            }

            // Resolved through the static add-in instance, so the handler also works if it is
            // detached from this object. If the cast fails, nothing happens.
            var addin = ADXAddinModule.CurrentInstance as AddinModule;
            if (addin != null)
            {
                addin.formsManagerHandler.SetExplorerFilterPosition(position, true);
            }
        }

        private void adxCommandBarButtonInfo_Click(object sender)
        {
            // An unmatched sender, including buttonInfoOff, yields Off. That is how the Off entry
            // hides the pane.
            var position = ADXOlExplorerLayout.olExplorerLayoutOff;

            if (sender == buttonInfoLeftSubPane)
            {
                position = ADXOlExplorerLayout.olExplorerLayoutLeftSubPane;
            }
            else if (sender == buttonInfoRightSubPane)
            {
                position = ADXOlExplorerLayout.olExplorerLayoutRightSubPane;
            }
            else if (sender == buttonInfoLeftReadingPane)
            {
                position = ADXOlExplorerLayout.olExplorerLayoutLeftReadingPane;
            }
            else if (sender == buttonInfoRightReadingPane)
            {
                position = ADXOlExplorerLayout.olExplorerLayoutRightReadingPane;
            }
            else if (sender == buttonInfoTopReadingPane)
            {
                position = ADXOlExplorerLayout.olExplorerLayoutTopReadingPane;
            }
            else if (sender == buttonInfoBottomReadingPane)
            {
                position = ADXOlExplorerLayout.olExplorerLayoutBottomReadingPane;
            }
            else if (sender == bttonInfoTopSubPane)
            {
                position = ADXOlExplorerLayout.olExplorerLayoutTopSubPane;
            }
            else if (sender == buttonInfoBottomSubPane)
            {
                position = ADXOlExplorerLayout.olExplorerLayoutBottomSubPane;
            }
            else if (sender == buttonInfoBottomNavigationPane)
            {
                position = ADXOlExplorerLayout.olExplorerLayoutBottomNavigationBar;
            }
            else if (sender == buttonInfoBottomTodoBar)
            {
                position = ADXOlExplorerLayout.olExplorerLayoutBottomToDoBar;
            }

            // Same add-in lookup as the filter handler; a failed cast skips the call.
            var addin = ADXAddinModule.CurrentInstance as AddinModule;
            if (addin != null)
            {
                addin.formsManagerHandler.ShowExplorerContactInfo(position, true);
            }
        }

        private void adxCommandBarButtonReader_Click(object sender)
        {
            // Off is also the fallback for buttonReaderOff.
            var position = ADXOlExplorerLayout.olExplorerLayoutOff;

            // Example: a click on buttonReaderFloating yields olExplorerLayoutFloating, a layout
            // the info and filter handlers never produce.
            if (sender == buttonReaderLeftSubPane)
            {
                position = ADXOlExplorerLayout.olExplorerLayoutLeftSubPane;
            }
            else if (sender == buttonReaderRightSubPane)
            {
                position = ADXOlExplorerLayout.olExplorerLayoutRightSubPane;
            }
            else if (sender == buttonReaderLeftReadingPane)
            {
                position = ADXOlExplorerLayout.olExplorerLayoutLeftReadingPane;
            }
            else if (sender == buttonReaderRightReadingPane)
            {
                position = ADXOlExplorerLayout.olExplorerLayoutRightReadingPane;
            }
            else if (sender == buttonReaderTopReadingPane)
            {
                position = ADXOlExplorerLayout.olExplorerLayoutTopReadingPane;
            }
            else if (sender == buttonReaderBottomReadingPane)
            {
                position = ADXOlExplorerLayout.olExplorerLayoutBottomReadingPane;
            }
            else if (sender == buttonReaderTopSubPane)
            {
                position = ADXOlExplorerLayout.olExplorerLayoutTopSubPane;
            }
            else if (sender == buttonReaderBottomSubPane)
            {
                position = ADXOlExplorerLayout.olExplorerLayoutBottomSubPane;
            }
            else if (sender == buttonReaderBottomTodoBar)
            {
                position = ADXOlExplorerLayout.olExplorerLayoutBottomToDoBar;
            }
            else if (sender == buttonReaderBottomNavigationPane)
            {
                position = ADXOlExplorerLayout.olExplorerLayoutBottomNavigationBar;
            }
            else if (sender == buttonReaderFloating)
            {
                position = ADXOlExplorerLayout.olExplorerLayoutFloating;
            }

            var addin = ADXAddinModule.CurrentInstance as AddinModule;
            if (addin != null)
            {
                addin.formsManagerHandler.ShowExplorerReader(position, true);
            }
        }
        
        /// <summary>
        /// Raised by the add-in's sync configuration model, which AddControls subscribes to.
        /// </summary>
        public void SyncConfigModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The property name in e is not examined, so any change triggers a full sync status
            // refresh.
            this.RefreshExplorerCommandBar();
        }

        /// <summary>
        /// Static, so it reaches the add-in through ADXAddinModule.CurrentInstance; it serves both
        /// the toolbar filter button and the menu item.
        /// </summary>
        private static void adxCommandBarButtonFilter_Click(object sender)
        {
            var addin = ADXAddinModule.CurrentInstance as AddinModule;
            if (addin != null)
            {
                addin.formsManagerHandler.ToggleExplorerFilter();
            }
        }

        private static void adxCommandBarButtonCheckForUpdate_Click(object sender)
        {
            CheckForUpdates();
        }

        public void adxCommandBarButtonConfig_Click(object sender)
        {
            // The entry is logged before the failure check, so the line appears even when the call
            // then returns.
            log.Info("adxCommandBarButtonConfig_Click entered");
            if (failedToCreateToolbar)
            {
                return;
            }

            ShowConfigForm();
        }
        
        private void teamFeedConfig_Click(object sender)
        {
            log.Info("teamFeedConfig_Click entered");
            ShowTeamFeedConfigForm();
        }

        private static void adxCommandBarButtonLogin_Click(object sender)
        {
            log.Info("adxCommandBarButtonLogin_Click entered");
            ShowLoginForm();
        }

        /// <summary>
        /// Static handler for the logo button; Process.Start hands the web address to the system's
        /// default handler.
        /// </summary>
        private static void adxCommandBarButtonLogoIcon_Click(object sender)
        {
            string url = "http://www.vendor.example?Dorsaren3.0";
            Process.Start(url);
        }

        private static void adxCommandBarButtonAbout_Click(object sender)
        {
            log.Info("adxCommandBarButtonAbout_Click entered");
            ShowAboutForm();
        }

        private void adxCommandBarButtonStatus_Click(object sender)
        {
            log.Info("adxCommandBarButtonStatus_Click entered");
            OnSyncStatusClick();
        }

        private void adxCommandBarButtonUpgradeToPro_Click(object sender)
        {
            ShowActivationForm();
        }

        private static void adxCommandBarButtonHelp_Click(object sender)
        {
            log.Info("adxCommandBarButtonHelp_Click entered");
            ShowTopLevelHelp();
        }

        private static void adxCommandBarButtonSupportGuide_Click(object sender)
        {
            ReportABug();
        }

        private static void adxCommandBarButtonSupport_Click(object sender)
        {
            log.Info("adxCommandBarButtonSupport_Click entered");
            PrepareSupportEmail();
        }

        private static void adxCommandBarButtonFeedback_Click(object sender)
        {
            log.Info("adxCommandBarButtonFeedback_Click entered");
            GiveFeedback();
        }

        /// <summary>
        /// First rebuild the toolbar from the new settings, then sync the tagger location radio
        /// buttons and the embedded tagger. This runs for every property change, whichever setting
        /// changed.
        /// </summary>
        private void Settings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The constructor subscribes only after _expCmd exists, so this handler never runs for
            // a failed bar and uses taggerOff and the other fields without a failure check.
            this.SyncToolbarButtonsToConfiguration();

            // The position is read after the sync, so the location buttons and the embedded tagger
            // follow the value the sync just applied.
            var position = (TaggerPosition)ApplicationConfiguration.GetInstance().TaggerPosition;
            this.SetTaggerPositionSelectedButton(position);
            // The forms manager receives the position on every settings change, including changes
            // unrelated to the tagger.
            _addin.formsManagerHandler.ChangeEmbeddedTaggerVisibility(position);
        }

        public void RefreshExplorerCommandBar()
        {
            if (failedToCreateToolbar)
            {
                return;
            }

            // The check is on debug level but the message is logged at info level.
            if (log.IsDebugEnabled)
            {
                log.Info("RefreshExplorerCommandBar");
            }

            // The current image and caption are fed into ProcessSyncStatus, which decides the next
            // status, then all five fields are written back, including visibility and width.
            var info = this.GetSyncStatusInfo();
            info = this.ProcessSyncStatus(info);
            this.SetSyncStatusInfo(info);

            // Upgrade and activate visibility are recomputed on each refresh from
            // ShowUpgradeButton and ShowActivateButton.
            buttonUpgradeToPro.Visible = this.ShowUpgradeButton();
            buttonActivate.Visible = this.ShowActivateButton();
        }

        /// <summary>
        /// Writes all five fields back, so a SyncStatusInfo with Visible false hides the button and
        /// its Width is assigned as given.
        /// </summary>
        private void SetSyncStatusInfo(SyncStatusInfo info)
        {
            this.buttonSyncStatus.Image = info.Image;
            this.buttonSyncStatus.Caption = info.Caption;
            this.buttonSyncStatus.TooltipText = info.TooltipText;
            this.buttonSyncStatus.Visible = info.Visible;
            this.buttonSyncStatus.Width = info.Width;
        }

        private SyncStatusInfo GetSyncStatusInfo()
        {
            // Only Image and Caption are seeded. The other fields come from ProcessSyncStatus.
            return new SyncStatusInfo
            {
                Image = this.buttonSyncStatus.Image,
                Caption = this.buttonSyncStatus.Caption
            };
        }

        /// <summary>
        /// Rebuilds tooltips that include keyboard shortcuts or the muted-folder name, so they
        /// follow configuration changes. Optional toolbar buttons that have not been created are
        /// skipped.
        /// </summary>
        public void RefreshTooltipsFromConfiguration()
        {
            if (failedToCreateToolbar)
            {
                return;
            }

            // Null states are logged at info level before the values are used, one line per
            // object.
            this.LogIsNullState("buttonConversationReaderOnMenu", buttonConversationReaderOnMenu);
            if (buttonConversationReaderOnMenu != null)
            {
                // Shared tooltip format: the tooltip resource, a space, then the shortcut in
                // parentheses.
                buttonConversationReaderOnMenu.TooltipText = string.Format("{0} ({1})", Resources.DorsarenToolbar_ConversationAltToolTip, _addin.Configuration.ConversationKeyboardShortcut);
            }

            this.LogIsNullState("_addin", _addin);
            this.LogIsNullState("_addin.Configuration", _addin.Configuration);
            if (buttonFilter != null)
            {
                buttonFilter.TooltipText = string.Format("{0} ({1})", Resources.DorsarenToolBar_FilterToolTip, _addin.Configuration.FilterKeyboardShortcut);
            }

            if (buttonConversationReader != null)
            {
                buttonConversationReader.TooltipText = string.Format("{0} ({1})", Resources.DorsarenToolbar_ConversationAltToolTip, _addin.Configuration.ConversationKeyboardShortcut);
            }

            if (_addin != null)
            {
                string foldername = _addin.MasterConfiguration.UserConfiguration.MutedMessagesFolder.Name;
                // An empty or null folder name falls back to the default muted-messages folder
                // name before formatting.
                if (String.IsNullOrEmpty(foldername))
                {
                    foldername = Dorsaren.Domain.ConversationTagging.MuteConversationRunner.DefaultMuteMessageFolderName;
                }
                // Inside this branch the menu item is updated; the toolbar mute button only when
                // it exists.
                buttonMuteConversationOnMenu.TooltipText = string.Format(Resources.MuteConversationButton_Tooltip, foldername);

                if (buttonMuteConversation != null)
                {
                    buttonMuteConversation.TooltipText = string.Format(Resources.MuteConversationButton_Tooltip, foldername);
                }
            }

            // taggerShow is created unconditionally by AddControls, and this is the one place its
            // tooltip is set.
            if (taggerShow != null)
            {
                taggerShow.TooltipText = string.Format("{0} ({1})", Resources.DorsarenToolbar_TaggerButtonTooltip, _addin.Configuration.TaggerKeyboardShortcut);
            }

            // The tagger button exists only when the tagger is not embedded, so its tooltip is
            // refreshed only in that case.
            if (!this.TaggerEnabled())
            {
                if (buttonTagger != null)
                {
                    buttonTagger.TooltipText = string.Format("{0} ({1})", Resources.DorsarenToolbar_TaggerButtonTooltip, _addin.Configuration.TaggerKeyboardShortcut);
                }
            }
        }

        private void LogIsNullState(string objName, object testObj)
        {
            // Example: objName "_addin" with a non-null object logs "_addin is null: False", since
            // a bool concatenates as True or False.
            log.Info(objName + " is null: " + (testObj == null));
        }

        public void UpdateVersionStatus(Dorsaren.Domain.Config.UpdateCheck check)
        {
            if (failedToCreateToolbar)
            {
                return;
            }

            // Swaps icon, caption and tooltip between the "update available" and the normal "check
            // for updates" appearance. Calling it again with no update restores the original look.
            if (check.UpdateAvailable)
            {
                // FaceID 2497 marks an available update; 5596 is the icon set in AddSupportMenu
                // and restored in the else branch.
                buttonCheckForUpdate.FaceID = 2497;
                buttonCheckForUpdate.Caption = Resources.DorsarenToolbar_UpdateAvailable;
                buttonCheckForUpdate.TooltipText = Resources.DorsarenToolbar_UpdateAvailableToolTip;
            }
            else
            {
                buttonCheckForUpdate.FaceID = 5596;
                buttonCheckForUpdate.Caption = Resources.DorsarenToolbar_CheckForUpdates;
                buttonCheckForUpdate.TooltipText = Resources.DorsarenToolbar_CheckForUpdatesToolTip;
            }
        }

        /// <summary>
        /// The menu item only changes its caption (mute or unmute). The optional toolbar button
        /// also toggles its pressed state.
        /// </summary>
        public override void SetMutedConversationState(bool isDown)
        {
            if (failedToCreateToolbar)
            {
                return;
            }

            // Example: isDown true sets the menu caption to the unmute text and, when the toolbar
            // button exists, presses it and gives it MuteButtonDownCaption.
            if (isDown)
            {
                buttonMuteConversationOnMenu.Caption = Resources.DorsarenToolbar_UnMuteButtonOnMenuCaption;
                if (buttonMuteConversation != null)
                {
                    buttonMuteConversation.State = ADXMsoButtonState.msoButtonDown;
                    buttonMuteConversation.Caption = Resources.DorsarenToolbar_MuteButtonDownCaption;
                }
            }
            else
            {
                buttonMuteConversationOnMenu.Caption = Resources.DorsarenToolbar_MuteButtonOnMenuCaption;
                if (buttonMuteConversation != null)
                {
                    buttonMuteConversation.State = ADXMsoButtonState.msoButtonUp;
                    buttonMuteConversation.Caption = Resources.DorsarenToolbar_MuteButtonUpCaption;
                }
            }
        }

        public void ToggleMuteConversationEnabled(bool enabled)
        {
            if (failedToCreateToolbar)
            {
                return;
            }

            // Index 15 is the normal icon and 16 is the one buttonMuteConversation_Click treats as
            // disabled. Images are assigned only when they differ, which avoids redundant updates
            // to the host.
            if (enabled)
            {
                if (buttonMuteConversationOnMenu.Image != 15)
                {
                    buttonMuteConversationOnMenu.Image = 15;
                }
                if (buttonMuteConversation != null && buttonMuteConversation.Image != 15)
                {
                    buttonMuteConversation.Image = 15;
                }
            }
            else
            {
                if (buttonMuteConversationOnMenu.Image != 16)
                {
                    buttonMuteConversationOnMenu.Image = 16;
                }
                if (buttonMuteConversation != null && buttonMuteConversation.Image != 16)
                {
                    buttonMuteConversation.Image = 16;
                }
            }
        }

        /// <summary>
        /// Only applies while the tagger is embedded in the toolbar.
        /// </summary>
        public void ResizeTaggerWidth()
        {
            // Returns early for any position other than Toolbar, since only then is there an
            // embedded control to size.
            ApplicationConfiguration config = ApplicationConfiguration.GetInstance();
            if (config.TaggerPosition != (byte)TaggerPosition.Toolbar)
            {
                return;
            }

            // The add-in is fetched from ADXAddinModule.CurrentInstance rather than from _addin.
            var addin = ADXAddinModule.CurrentInstance as AddinModule;
            // Width stays 0 when no explorer is active, and the width > 1 check below then skips
            // the resize.
            var width = 0;
            // The Explorer COM object is released in finally, so it is released even if reading
            // Width throws.
            Outlook.Explorer explorer = null;
            try
            {
                explorer = addin.OutlookApp.ActiveExplorer();
                if (explorer != null)
                {
                    width = explorer.Width;
                }
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(explorer);
            }

            // The embedded tagger takes a third of the explorer width, but only when that third
            // exceeds the 200 minimum. For example, a width of 900 gives 300, which is applied. A
            // width of 600 gives 200, which is not, so the current width stays. The control is
            // never shrunk to 200 or below here.
            if (width > 1)
            {
                // Integer division truncates: a width of 1000 gives 333, one below the 334 set at
                // creation, and it is applied because it exceeds 200.
                var newwidth = width / 3;
                if (newwidth > 200)
                {
                    AdxCommandBarAdvancedControlExplorer.Width = newwidth;
                }
            }
        }

    }
}
