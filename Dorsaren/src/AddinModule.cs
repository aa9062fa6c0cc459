/*
 * Hosts the Outlook add-in module: it sets up logging, configuration, web service access, mail
 * handling, folder watchers, context menu buttons and toolbar theming, and exposes the shared
 * state that other code reaches through AddinModule.CurrentInstance. The static constructor
 * configures log4net. The instance constructor builds the designer components, loads the cached
 * server connection and the cached tag and group configuration, and subscribes to the lifecycle
 * events. AddinInitialize creates command bar parts, the theme, the forms manager handler and the
 * Outlook session; AddinStartupComplete then runs first-run tasks, mail manager setup, folder
 * watching and purges. AddinBeginShutdown disconnects watchers and frees the native resource
 * library, and AddinFinalize removes the global exception handlers added at startup. Several
 * properties compute their value on first read and cache it, so what they return depends on when
 * they are first touched.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Dorsaren.Domain;
using Dorsaren.Domain.Config;
using Dorsaren.Domain.Group;
using Dorsaren.Domain.License;
using Dorsaren.Domain.Mailer;
using Dorsaren.Domain.OutlookFolderWatcher;
using Dorsaren.Domain.Search;
using Dorsaren.Domain.User;
using Dorsaren.Forms;
using Dorsaren.Forms.Config.Tools;
using Dorsaren.Forms.Controls;
using Dorsaren.Forms.Info;
using Dorsaren.Forms.Search;
using Dorsaren.Forms.TeamFeedConfig;
using Dorsaren.Inf;
using Dorsaren.Model.Config.Sync;
using Dorsaren.Model.Filter;
using Outlook = Microsoft.Office.Interop.Outlook;
using System.Linq;
using Redemption;
using Dorsaren.Properties;
using AddinExpress.MSO;
using AddinExpress.OL;
using AddinExpress.Outlook;
using AddinExpress.ToolbarControls;
using C5;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.UserSkins;
using HtmlAgilityPack;
using log4net;
using log4net.Config;

namespace Dorsaren
{
    [ProgId("Dorsaren")]
    [ComVisible(true)]
    [Guid("30C4BAA0-7730-4B68-8B9A-A36EDBFD67EB")]
    public partial class AddinModule : ADXAddinModule
    {
        /// <summary>
        /// Assigned in the static constructor before any other member runs, so both static and
        /// instance members can log from the start.
        /// </summary>
        private static readonly ILog log;

        /// <summary>
        /// Loads the native resource DLL during startup complete; the returned handle is kept in
        /// win32Resources and passed to FreeLibrary at shutdown.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern IntPtr LoadLibrary(string filename);

        [DllImport("kernel32.dll")]
        private static extern bool FreeLibrary(IntPtr lib);

        #region Members

        /// <summary>
        /// Empty until StoreOurDefaultTopLevelStoreName sets it to "/&lt;parent of Inbox&gt;/";
        /// DefaultSearchHandler copies whatever value it holds at the moment the handler is first
        /// built.
        /// </summary>
        private string defaultLocationStorename = "";
        /// <summary>
        /// IntPtr.Zero means no library is loaded (LoadLibrary also returns zero on failure), and
        /// shutdown calls FreeLibrary only for a non-zero handle.
        /// </summary>
        private IntPtr win32Resources = IntPtr.Zero;
        private AddinExpress.Outlook.SecurityManager securityManager;
        private ADXContextMenu adxContextMenu1;
        private WatchedFolderEvents watchedFolderEventsInbox;
        private WatchedSentFolderEvents watchedFolderEventsSent;
        private ADXCommandBarButton adxContextMenuButtonCreateAutoAssignedTag;
        private ADXCommandBarButton adxContextMenuButtonTag;
        /// <summary>
        /// Set to true only when the marker file "SecurityManagerOff" is absent and the security
        /// check returns osmDenied; an exception during the check sets it back to false.
        /// </summary>
        public bool SecurityManagerOn = false;
        public ImageList imageListForADXCommandBarIcons;
        public DefaultLookAndFeel defaultLookAndFeelMain;
        private InviteOrTagCloudInfo inviteOrTagCloudInfo;
        private OutlookFolderWatcher outlookFolderWatcher;
        private bool inspectorTaggerShowingDependantPopup;
        private ExplorerToolBar _explorerToolBar;
        private QuickSearchToolBar _quickSearchToolBar;
        /// <summary>
        /// Created once with the module and never replaced; the cache load calls Reset on it, and
        /// Configuration, UserGroups, AllBundles and AllTags all read through it.
        /// </summary>
        readonly MasterConfiguration masterConfiguration = new MasterConfiguration();
        private WebServiceProxy _webServices = null;
        private SmtpAddressLookup smtpAddressLookup;
        private bool _startupComplete;
        private ADXCommandBarAdvancedControl _adxCommandBarAdvancedControlQuickSearch;

        private KeyboardShortcuts keyboardShortcuts;
        private SearchForm searchForm;
        private ADXFormsLogger adxFormsLogger;

        /// <summary>
        /// Zero means the version has not yet been parsed; the OutlookVersion getter fills it on
        /// demand.
        /// </summary>
        private int outlookVersion;
        public ImageList imageListTagColors;
        /// <summary>
        /// Filled either by StorePublicEntryIds at startup or lazily by the ExchangePublicFoldersId
        /// getter from the registry or from Outlook.
        /// </summary>
        private string exchangePublicFoldersId;
        private ADXContextMenu adxFolderContextMenu;
        private ADXCommandBarButton adxContextMenuButtonTagFolderContents;
        /// <summary>
        /// Null until OutboxEntryIds is first read; after that the same set is returned and not
        /// rebuilt.
        /// </summary>
        private C5.HashSet<string> outboxEntryIds;
        private ADXOlFormsManager adxOlFormsManager;
        private FormsManagerHandler _formsManagerHandler;
        private ADXOutlookAppEvents adxOutlookEvents;
        private OutlookItemEvents itemEvents;
        private OutlookEventsHandler outlookEventsHandler;
        private ADXOutlookControlAdapter adxOutlookControlAdapter;
        private System.ComponentModel.IContainer components;
        private SearchHandler defaultSearchHandler;
        #endregion

        /// <summary>
        /// Any failure in the log4net setup is swallowed, because an exception escaping a static
        /// constructor would turn every later use of the type into a TypeInitializationException
        /// and stop the add-in from loading.
        /// </summary>
        static AddinModule()
        {
            log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
            try
            {
                // The log4net config is read from a file next to the add-in assembly;
                // ConfigureAndWatch also reloads it when that file changes while Outlook runs.
                string configPath = Path.Combine(Utils.GetAssemblyPath(), "Dorsaren.dll.log4net");
                XmlConfigurator.ConfigureAndWatch(new FileInfo(configPath));
            }
            catch
            {
            }
        }

        #region AddinModule constructor
        /// <summary>
        /// The order here matters: ErrorHandler must exist before any Execute call,
        /// InitializeComponent must create adxOutlookEvents and components before the event handler
        /// block uses them, and ServerConnection must be set before SignedIn is read. Any exception
        /// that escapes is only logged by the outer catch, so the constructor itself never throws
        /// to the host.
        /// </summary>
        public AddinModule()
        {
            try
            {
                ErrorHandler = new StartupErrorHandler();
                log.Info("****** Dorsaren started: AddinModule constructor entered ******");

                Application.EnableVisualStyles();
                // Creates the container, the Outlook event component, the image lists and the
                // context menus that later blocks use.
                InitializeComponent();

                ErrorHandler.Execute(() =>
                                         {
                                             ApplicationConfiguration config = ApplicationConfiguration.GetInstance();
                                             config.Verify();
                });

                ErrorHandler.Execute(()=>
                    {
                        // The cached connection is loaded into a fresh ServerConnection before the
                        // proxy is built, so WebServices starts with the same connection state the
                        // add-in had on its last run.
                        ServerConnection = new ServerConnection();
                        ApplicationConfiguration config = ApplicationConfiguration.GetInstance();
                        config.LoadCachedServerConnection(ServerConnection);
                WebServices = new WebServiceProxy(ServerConnection);
                });

                MailManager = new MailManager();

                // SignedIn reads ServerConnection, so it depends on the block above having
                // assigned it; when the cached connection is signed in, the sync state starts as
                // synchronizing.
                if (SignedIn == true)
                {
                    SyncConfigModel.CurrentSyncState = SyncConfigModel.SyncState.synchronizing;
                }
                ErrorHandler.Execute(()=>
                {
                  itemEvents = new OutlookItemEvents(this);
                // The handler receives the designer-created adxOutlookEvents, which is why this
                // block must run after InitializeComponent.
                outlookEventsHandler = new OutlookEventsHandler(adxOutlookEvents, itemEvents);
                watchedFolderEventsInbox = new WatchedFolderEvents(this);
                watchedFolderEventsSent = new WatchedSentFolderEvents(this);

                keyboardShortcuts = new KeyboardShortcuts(this.components);

                // These handlers are raised later by the Add-in Express host; nothing in them runs
                // during construction.
                this.AddinInitialize += AddinModule_AddinInitialize;
                this.AddinStartupComplete += AddinModule_AddinStartupComplete;
                this.AddinBeginShutdown += AddinModule_AddinBeginShutdown;
                this.AddinFinalize += AddinModule_AddinFinalize;
                this.OnRibbonBeforeCreate += AddinModule_OnRibbonBeforeCreate;

               
                // Changes the shared DevExpress tooltip controller, so every DevExpress tooltip in
                // the add-in uses the default style and a 300 ms delay.
                ToolTipController tc = ToolTipController.DefaultController;
                tc.ToolTipType = ToolTipType.Default;
                tc.InitialDelay = 300;
                });

                ErrorHandler.Execute(()=>
                {
                // If loading the cache fails, the field stays null and the SmtpAddressLookup
                // getter later creates an empty lookup instead.
                SmtpAddressLookup = SmtpAddressCache.Load();
                });

                ErrorHandler.Execute(()=>
                {
                FilterByTagCloudModel = new FilterByTagCloudModel();
                });

                ErrorHandler.Execute(()=>
                {
                _explorerBarHandlerFactory = new ExplorerBarHandlerFactory();
                });


                // Bootstrap: load configuration from the cache to make sure the
                // addin starts up with at least something to work with
                
                ErrorHandler.Execute(LoadConfigurationOnStartup);

                log.Info("AddinModule constructor finished");
            }
            catch (Exception ex)
            {
                // Only exceptions that escape the individual Execute calls reach this catch, and
                // they are logged rather than rethrown.
                log.Error("Error Caught", ex);
            }
        }

        /// <summary>
        /// Reaches the module through CurrentInstance rather than this, and seeds its
        /// MasterConfiguration from the local cache so the add-in has tags and groups before
        /// contacting the server.
        /// </summary>
        private void LoadConfigurationOnStartup()
        {
            AddinModule mod = AddinModule.CurrentInstance as AddinModule;
            MasterConfiguration masterConfiguration = mod.MasterConfiguration;
            InitializeMasterConfigurationFromCache(mod, masterConfiguration);
        }

        /// <summary>
        /// Builds the group and user configuration repositories, gives both the add-in's web
        /// service proxy, and reads the cached groups and cached configuration. Each read falls
        /// back to an empty object on any exception, so Reset always receives two non-null values
        /// even on a first run with no cache.
        /// </summary>
        private static void InitializeMasterConfigurationFromCache(AddinModule addin, MasterConfiguration masterConfiguration)
        {
            GroupRepository groupRepository = new GroupRepository();
            IGroupTagsLocalCache groupTagsLocalCache = new GroupTagsLocalCache();
            UserConfigurationRepository userConfigurationRepository = new UserConfigurationRepository();

            groupRepository.LocalCache = groupTagsLocalCache;
            groupRepository.WebServiceProxy = addin.WebServices;
            userConfigurationRepository.WebServiceProxy = addin.WebServices;

            UserGroups userGroups;

            try
            {
                userGroups = groupRepository.GetCachedUserGroups(true, true);
            }
            catch (Exception ex)
            {
                log.Error("Error loading cached user groups - defaulting to empty", ex);
                userGroups = new UserGroups();
            }

            Configuration userConfig;
            try
            {
                userConfig = userConfigurationRepository.GetCachedUserConfiguration();
                // TagsLoaded is set only when the cached configuration was read without an
                // exception; the fallback path leaves it unchanged.
                addin.ErrorHandler.TagsLoaded = true;
            }
            catch (Exception ex)
            {
                log.Error("Error loading cached user config - defaulting to empty", ex);
                userConfig = new Configuration();
            }

            // Both parts are replaced in one call, so the groups and the user configuration are
            // swapped together.
            masterConfiguration.Reset(userConfig, userGroups);
        }

        #endregion

        /// <summary>
        /// Ribbon components are created only for the explorer ribbon id
        /// "Microsoft.Outlook.Explorer"; every other ribbon id is logged and otherwise ignored.
        /// </summary>
        private void AddinModule_OnRibbonBeforeCreate(object sender, string ribbonId)
        {
            log.InfoFormat("OnRibbonBeforeCreate entered: {0}", ribbonId);

            if (ribbonId.Equals("Microsoft.Outlook.Explorer"))
            {
                ErrorHandler.Execute(() =>
                {
                    _explorerBarHandlerFactory.CreateRibbonComponents(this);
                });
            }
        }

        /// <summary>
        /// Asks the factory for a handler on every read instead of caching one, so callers get
        /// whatever handler the factory returns at that moment.
        /// </summary>
        internal IExplorerCommandBarHandler ExplorerCommandBarHandler
        {
            get
            {
                return _explorerBarHandlerFactory.GetExplorerBarHandler(this);
            }
        }

        public ADXOlFormsManager AdxOlFormsManager
        {
            get { return adxOlFormsManager; }
        }

        private ExplorerBarHandlerFactory _explorerBarHandlerFactory;

        public StartupErrorHandler ErrorHandler { get; set; }

        public InviteOrTagCloudInfo InviteOrTagCloudInfo
        {
            get { return inviteOrTagCloudInfo; }
            set { inviteOrTagCloudInfo = value; }
        }

        public bool InspectorTaggerShowingDependantPopup
        {
            get { return inspectorTaggerShowingDependantPopup; }
            set { inspectorTaggerShowingDependantPopup = value; }
        }

        /// <summary>
        /// Goes through Configuration to masterConfiguration.UserConfiguration, so it reflects
        /// whatever the last Reset installed.
        /// </summary>
        public Tags PersonalTags
        {
            get { return Configuration.Tags; }
        }

        public Configuration Configuration
        {
            get { return masterConfiguration.UserConfiguration; }
        }

        public ExplorerToolBar ExplorerToolBar
        {
            get { return _explorerToolBar; }
            set { _explorerToolBar = value; }
        }

        public QuickSearchToolBar QuickSearchToolBar
        {
            get { return _quickSearchToolBar; }
            set { _quickSearchToolBar = value; }
        }

        public UserGroups UserGroups
        {
            get { return masterConfiguration.UserGroups; }
        }

        public ConsolidatedTagBundles AllBundles
        {
            get { return masterConfiguration.AllBundles; }
        }

        public ConsolidatedTags AllTags
        {
            get { return masterConfiguration.AllTags; }
        }

        public WebServiceProxy WebServices
        {
            get { return _webServices; }
            set { _webServices = value; }
        }

        public MailManager MailManager { get; set; }

        /// <summary>
        /// Creates every designer component inside the components container, loads both image lists
        /// from resources, and wires the two context menus and their click handlers. A button's
        /// Image number is an index into imageListForADXCommandBarIcons, so Image = 14 shows
        /// "TagsPlusWhtBg16x16.png" and Image = 12 shows "Tags16x16WhiteBg.png".
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.adxOlFormsManager = new AddinExpress.OL.ADXOlFormsManager(this.components);
            this.adxOutlookEvents = new AddinExpress.MSO.ADXOutlookAppEvents(this.components);
            this.adxOutlookControlAdapter = new AddinExpress.ToolbarControls.ADXOutlookControlAdapter(this.components);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddinModule));
            this.imageListForADXCommandBarIcons = new System.Windows.Forms.ImageList(this.components);
            this._explorerToolBar = new Dorsaren.Forms.ExplorerToolBar();
            this._quickSearchToolBar = new Dorsaren.Forms.Controls.QuickSearchToolBar();
            this.defaultLookAndFeelMain = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.adxContextMenu1 = new AddinExpress.MSO.ADXContextMenu(this.components);
            this.adxContextMenuButtonTag = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.adxContextMenuButtonCreateAutoAssignedTag = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.imageListTagColors = new System.Windows.Forms.ImageList(this.components);
            this.adxFolderContextMenu = new AddinExpress.MSO.ADXContextMenu(this.components);
            this.adxContextMenuButtonTagFolderContents = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            // 
            // adxOlFormsManager
            // 
            this.adxOlFormsManager.OnError += new AddinExpress.OL.ADXOlFormsManager.Error_EventHandler(this.adxOlFormsManager_OnError);
            // 
            // imageListForADXCommandBarIcons
            // 
            this.imageListForADXCommandBarIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListForADXCommandBarIcons.ImageStream")));
            this.imageListForADXCommandBarIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListForADXCommandBarIcons.Images.SetKeyName(0, "DorsarenLogoToolbar16x16.png");
            this.imageListForADXCommandBarIcons.Images.SetKeyName(1, "HelpButton16x16WhiteBg.png");
            this.imageListForADXCommandBarIcons.Images.SetKeyName(2, "Search16x16WhiteBg.png");
            this.imageListForADXCommandBarIcons.Images.SetKeyName(3, "SignIn16x16WhiteBg.png");
            this.imageListForADXCommandBarIcons.Images.SetKeyName(4, "SearchAlt16x16WhiteBg.png");
            this.imageListForADXCommandBarIcons.Images.SetKeyName(5, "Options16x16WhiteBg.png");
            this.imageListForADXCommandBarIcons.Images.SetKeyName(6, "OnlineTag16x16WhiteBg.png");
            this.imageListForADXCommandBarIcons.Images.SetKeyName(7, "SyncingErrorTag16x16WhiteBg.png");
            this.imageListForADXCommandBarIcons.Images.SetKeyName(8, "OfflineTag16x16WhiteBg.png");
            this.imageListForADXCommandBarIcons.Images.SetKeyName(9, "SyncingTagOne16x16WhiteBg.png");
            this.imageListForADXCommandBarIcons.Images.SetKeyName(10, "SyncingTagTwo16x16WhiteBg.png");
            this.imageListForADXCommandBarIcons.Images.SetKeyName(11, "OnlineUpdatingOrngWhtBg16x16.png");
            this.imageListForADXCommandBarIcons.Images.SetKeyName(12, "Tags16x16WhiteBg.png");
            this.imageListForADXCommandBarIcons.Images.SetKeyName(13, "ConversationViewerWhtBk16x16.png");
            this.imageListForADXCommandBarIcons.Images.SetKeyName(14, "TagsPlusWhtBg16x16.png");
            this.imageListForADXCommandBarIcons.Images.SetKeyName(15, "ConversationMuteWhtBk16x16.png");
            this.imageListForADXCommandBarIcons.Images.SetKeyName(16, "ConversationMuteDisabledWhtBk16x16.png");
            this.imageListForADXCommandBarIcons.Images.SetKeyName(17, "teamFeedWhtBg16x16.png");
            this.imageListForADXCommandBarIcons.Images.SetKeyName(18, "Info16x16.png");
            // 
            // _explorerToolBar
            // 
            this._explorerToolBar.BackColor = System.Drawing.Color.Transparent;
            this._explorerToolBar.Location = new System.Drawing.Point(0, 0);
            this._explorerToolBar.Name = "_explorerToolBar";
            this._explorerToolBar.Size = new System.Drawing.Size(560, 21);
            this._explorerToolBar.TabIndex = 0;
            // 
            // _quickSearchToolBar
            // 
            this._quickSearchToolBar.BackColor = System.Drawing.Color.Transparent;
            this._quickSearchToolBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this._quickSearchToolBar.Location = new System.Drawing.Point(0, 0);
            this._quickSearchToolBar.Margin = new System.Windows.Forms.Padding(4);
            this._quickSearchToolBar.Name = "_quickSearchToolBar";
            this._quickSearchToolBar.Size = new System.Drawing.Size(200, 21);
            this._quickSearchToolBar.TabIndex = 0;
            // 
            // defaultLookAndFeelMain
            // 
            this.defaultLookAndFeelMain.LookAndFeel.SkinName = "Office 2007 Black";
            // 
            // adxContextMenu1
            // 
            this.adxContextMenu1.CommandBarName = "Context Menu";
            this.adxContextMenu1.CommandBarTag = "def19757-1a79-4c98-bdb3-9681fff58c27";
            this.adxContextMenu1.Controls.Add(this.adxContextMenuButtonTag);
            this.adxContextMenu1.Controls.Add(this.adxContextMenuButtonCreateAutoAssignedTag);
            this.adxContextMenu1.SupportedApp = AddinExpress.MSO.ADXOfficeHostApp.ohaOutlook;
            this.adxContextMenu1.SupportedApps = AddinExpress.MSO.ADXOfficeHostApp.ohaOutlook;
            this.adxContextMenu1.UpdateCounter = 19;
            // 
            // adxContextMenuButtonTag
            // 
            this.adxContextMenuButtonTag.BeforeID = 2521;
            this.adxContextMenuButtonTag.Caption = Dorsaren.Properties.Resources.DorsarenToolbar_ContextMenuTaggerButtonCaption;
            this.adxContextMenuButtonTag.ControlTag = "04b77adf-2ca4-4562-b171-973a0c9f3b30";
            this.adxContextMenuButtonTag.Image = 14;
            this.adxContextMenuButtonTag.ImageList = this.imageListForADXCommandBarIcons;
            this.adxContextMenuButtonTag.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxContextMenuButtonTag.Style = AddinExpress.MSO.ADXMsoButtonStyle.msoButtonIconAndCaption;
            this.adxContextMenuButtonTag.Temporary = true;
            this.adxContextMenuButtonTag.TooltipText = Dorsaren.Properties.Resources.DorsarenToolbar_TaggerButtonTooltip;
            this.adxContextMenuButtonTag.UpdateCounter = 1;
            this.adxContextMenuButtonTag.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.adxContextMenuButtonTag_Click);
            // 
            // adxContextMenuButtonCreateAutoAssignedTag
            // 
            this.adxContextMenuButtonCreateAutoAssignedTag.BeforeID = 2521;
            this.adxContextMenuButtonCreateAutoAssignedTag.Caption = Dorsaren.Properties.Resources.DorsarenToolbar_AutoAssignTags;
            this.adxContextMenuButtonCreateAutoAssignedTag.ControlTag = "04bb7add-2aa4-4562-b171-97350c9f3b80";
            this.adxContextMenuButtonCreateAutoAssignedTag.Image = 12;
            this.adxContextMenuButtonCreateAutoAssignedTag.ImageList = this.imageListForADXCommandBarIcons;
            this.adxContextMenuButtonCreateAutoAssignedTag.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxContextMenuButtonCreateAutoAssignedTag.Style = AddinExpress.MSO.ADXMsoButtonStyle.msoButtonIconAndCaption;
            this.adxContextMenuButtonCreateAutoAssignedTag.Temporary = true;
            this.adxContextMenuButtonCreateAutoAssignedTag.TooltipText = Dorsaren.Properties.Resources.DorsarenToolbar_TaggerButtonTooltip;
            this.adxContextMenuButtonCreateAutoAssignedTag.UpdateCounter = 12;
            this.adxContextMenuButtonCreateAutoAssignedTag.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.adxContextMenuButtonCreateAutoAssignedTag_Click);
            // 
            // imageListTagColors
            // 
            this.imageListTagColors.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTagColors.ImageStream")));
            this.imageListTagColors.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListTagColors.Images.SetKeyName(0, "tagbar_none.png");
            this.imageListTagColors.Images.SetKeyName(1, "tagbar_red.png");
            this.imageListTagColors.Images.SetKeyName(2, "tagbar_orange.png");
            this.imageListTagColors.Images.SetKeyName(3, "tagbar_peach.png");
            this.imageListTagColors.Images.SetKeyName(4, "tagbar_yellow.png");
            this.imageListTagColors.Images.SetKeyName(5, "tagbar_green.png");
            this.imageListTagColors.Images.SetKeyName(6, "tagbar_teal.png");
            this.imageListTagColors.Images.SetKeyName(7, "tagbar_olive.png");
            this.imageListTagColors.Images.SetKeyName(8, "tagbar_blue.png");
            this.imageListTagColors.Images.SetKeyName(9, "tagbar_purple.png");
            this.imageListTagColors.Images.SetKeyName(10, "tagbar_maroon.png");
            this.imageListTagColors.Images.SetKeyName(11, "tagbar_steel.png");
            this.imageListTagColors.Images.SetKeyName(12, "tagbar_darkSteel.png");
            this.imageListTagColors.Images.SetKeyName(13, "tagbar_gray.png");
            this.imageListTagColors.Images.SetKeyName(14, "tagbar_darkGray.png");
            this.imageListTagColors.Images.SetKeyName(15, "tagbar_black.png");
            this.imageListTagColors.Images.SetKeyName(16, "tagbar_darkRed.png");
            this.imageListTagColors.Images.SetKeyName(17, "tagbar_darkOrange.png");
            this.imageListTagColors.Images.SetKeyName(18, "tagbar_darkPeach.png");
            this.imageListTagColors.Images.SetKeyName(19, "tagbar_darkYellow.png");
            this.imageListTagColors.Images.SetKeyName(20, "tagbar_darkGreen.png");
            this.imageListTagColors.Images.SetKeyName(21, "tagbar_darkTeal.png");
            this.imageListTagColors.Images.SetKeyName(22, "tagbar_darkOlive.png");
            this.imageListTagColors.Images.SetKeyName(23, "tagbar_darkBlue.png");
            this.imageListTagColors.Images.SetKeyName(24, "tagbar_darkPurple.png");
            this.imageListTagColors.Images.SetKeyName(25, "tagbar_maroon.png");
            // 
            // adxFolderContextMenu
            // 
            this.adxFolderContextMenu.CommandBarName = "Folder Context Menu";
            this.adxFolderContextMenu.CommandBarTag = "4f740a77-2605-46e4-aef0-c24c1dc22194";
            this.adxFolderContextMenu.Controls.Add(this.adxContextMenuButtonTagFolderContents);
            this.adxFolderContextMenu.SupportedApp = AddinExpress.MSO.ADXOfficeHostApp.ohaOutlook;
            this.adxFolderContextMenu.SupportedApps = AddinExpress.MSO.ADXOfficeHostApp.ohaOutlook;
            this.adxFolderContextMenu.UpdateCounter = 5;
            // 
            // adxContextMenuButtonTagFolderContents
            // 
            this.adxContextMenuButtonTagFolderContents.BeforeID = 30125;
            this.adxContextMenuButtonTagFolderContents.Caption = "Tag Folder Contents...";
            this.adxContextMenuButtonTagFolderContents.ControlTag = "9edfe1f9-91bc-4a2d-9d07-8027d82fd50a";
            this.adxContextMenuButtonTagFolderContents.Image = 12;
            this.adxContextMenuButtonTagFolderContents.ImageList = this.imageListForADXCommandBarIcons;
            this.adxContextMenuButtonTagFolderContents.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxContextMenuButtonTagFolderContents.Style = AddinExpress.MSO.ADXMsoButtonStyle.msoButtonIconAndCaption;
            this.adxContextMenuButtonTagFolderContents.Temporary = true;
            this.adxContextMenuButtonTagFolderContents.UpdateCounter = 6;
            this.adxContextMenuButtonTagFolderContents.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.adxContextMenuButtonTagFolderContents_Click);
            // 
            // AddinModule
            // 
            this.AddinName = "Dorsaren 3 for Outlook";
            this.Description = "Email productivity for the agile enterprise";
            this.DisplayAlerts = false;
            this.HandleShortcuts = true;
            this.SupportedApps = AddinExpress.MSO.ADXOfficeHostApp.ohaOutlook;
            this.OnError += new AddinExpress.MSO.ADXError_EventHandler(this.AddinModule_OnError);

        }

        /// <summary>
        /// Opens the folder tagging form as a modeless window and makes Outlook's active window its
        /// owner through OutlookWin32Window, so the form stays tied to the Outlook window.
        /// </summary>
        private void adxContextMenuButtonTagFolderContents_Click(object sender)
        {
            TagFolderForm tagFolderForm = new TagFolderForm();
            OutlookWin32Window window = new OutlookWin32Window();
            AddinModule thisAddin = AddinModule.CurrentInstance as AddinModule;
            window.SetParent(thisAddin.OutlookApp.ActiveWindow(), tagFolderForm.Handle);
            tagFolderForm.Show();
        }

        /// <summary>
        /// Delegates to the current explorer command bar handler, which opens the tagger with
        /// suggestions.
        /// </summary>
        private void adxContextMenuButtonTag_Click(object sender)
        {
            ExplorerCommandBarHandler.OpenTaggerWithSuggestions();

        }

        /// <summary>
        /// Builds the auto-assignment form from the add-in's proxy and master configuration and
        /// parents it to Outlook's active window. Show runs before AddNewTagAssignment, so the new
        /// assignment is started on a form that is already displayed.
        /// </summary>
        private void adxContextMenuButtonCreateAutoAssignedTag_Click(object sender)
        {
            AddinModule addin = AddinModule.CurrentInstance as AddinModule;

            TagAutoAssignmentConfigForm tagAutoAssignmentConfigForm =
                new TagAutoAssignmentConfigForm(addin.WebServices, addin.MasterConfiguration);

            OutlookWin32Window window = new OutlookWin32Window();
            window.SetParent(addin.OutlookApp.ActiveWindow(), tagAutoAssignmentConfigForm.Handle);

            tagAutoAssignmentConfigForm.Show();
            tagAutoAssignmentConfigForm.AddNewTagAssignment();

        }

        /// <summary>
        /// Creates a container if none exists yet, so callers always get a non-null container even
        /// before InitializeComponent has run.
        /// </summary>
        public override IContainer GetContainer()
        {
            if (components == null)
                components = new Container();
            return components;
        }

        #region ADD-IN EXPRESS ADD-IN REGISTRATION

        /// <summary>
        /// COM registration entry point, called when the assembly is registered for COM; the work
        /// is handed to Add-in Express.
        /// </summary>
        [ComRegisterFunction()]
        public static void AddinRegister(Type t)
        {
            log.Info("AddinRegister started");
            AddinExpress.MSO.ADXAddinModule.ADXRegister(t);
            log.Info("AddinRegister finshed");

        }

        [ComUnregisterFunction()]
        public static void AddinUnregister(Type t)
        {
            log.Info("AddinUnregister started");
            AddinExpress.MSO.ADXAddinModule.ADXUnregister(t);
            log.Info("AddinUnregister finshed");
        }

        #endregion

        /// <summary>
        /// Returns null when the host application does not implement Outlook's _Application,
        /// because of the as cast.
        /// </summary>
        public Outlook._Application OutlookApp { get { return this.HostApplication as Outlook._Application; } }
        /// <summary>
        /// Backed by sessionObj, which AddinModule_AddinInitialize sets; before that it returns
        /// null.
        /// </summary>
        public Outlook.NameSpace Session { get { return sessionObj; } }

        public MasterConfiguration MasterConfiguration
        {
            get { return masterConfiguration; }
        }

        public FormsManagerHandler formsManagerHandler { get { return _formsManagerHandler; } }
        /// <summary>
        /// Always returns true.
        /// </summary>
        public bool UserEnabled { get { return true; } }
        /// <summary>
        /// Reads straight from ServerConnection, so it requires the constructor to have assigned
        /// the connection.
        /// </summary>
        public bool SignedIn { get { return this.ServerConnection.SignedIn; } }
        public bool UserVerified { get { return this.ServerConnection.UserAccountVerified; } }

        #region Dorsaren Forms
        public ConfigForm2 ConfigForm { get; set; }

        public TeamFeedConfigForm TeamFeedConfigForm { get; set; }

        #endregion
        public bool InfoPanePinToggle { get; set; }

        #region Startup Tasks



        Outlook.NameSpace sessionObj;
        ServerConnection serverConnection;

        /// <summary>
        /// Created on first read and reused after that, so every caller shares one SecurityManager.
        /// </summary>
        public AddinExpress.Outlook.SecurityManager SecurityManager
        {
            get
            {
                if (this.securityManager == null)
                    this.securityManager = new AddinExpress.Outlook.SecurityManager();
                return this.securityManager;
            }
        }

        #endregion

        #region Shut down Tasks

        /// <summary>
        /// Removes the two global exception handlers added in AddinModule_AddinStartupComplete;
        /// removing a new delegate works because delegates to the same static method compare equal.
        /// </summary>
        private void AddinModule_AddinFinalize(object sender, EventArgs e)
        {
            log.Info("AddinModule_AddinFinalize entered");
            Application.ThreadException -= new ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException -= new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
        }

        /// <summary>
        /// All shutdown steps share one try block, so the first exception skips the remaining
        /// steps, including freeing the native library and clearing the temporary user data, and is
        /// only logged.
        /// </summary>
        private void AddinModule_AddinBeginShutdown(object sender, EventArgs e)
        {
            log.Info("AddinModule_AddinBeginShutdown entered");
            
            try
            {
            if (this.itemEvents != null) this.itemEvents.Dispose();

            watchedFolderEventsInbox.RemoveConnection();
            watchedFolderEventsSent.RemoveConnection();
            outlookFolderWatcher.ClearWatchedFolders();
            if (win32Resources != IntPtr.Zero)
            {
                FreeLibrary(win32Resources);

            }

            Utils.ClearTempUserDataPath();
            }
            catch (Exception ex)
            {
                log.Error("Error Caught", ex);
            }
            log.Info("AddinModule_AddinBeginShutdown finished");
        }
        #endregion

        #region Warhandling and other events

        /// <summary>
        /// Creates a mail item from "Welcome.msg" beside the assembly in the Inbox, saves it and
        /// moves it to the Inbox. The finally block always releases the item and writes the
        /// "Welcomed" marker, even when the template is missing or placement fails, so the message
        /// is attempted at most once per user data location.
        /// </summary>
        private void WelcomeMessage()
        {
            Outlook.MailItem welcome = null;
            log.Info("Placing Welcome message in default folder");
            try
            {
                if (File.Exists(Path.Combine(Utils.GetAssemblyPath(), "Welcome.msg")))
                {
                    welcome = (Outlook.MailItem)(this.OutlookApp.CreateItemFromTemplate(Path.Combine(Utils.GetAssemblyPath(), "Welcome.msg"), Utils.GetDefaultFolder(OutlookApp, ADXOlDefaultFolders.olDefaultInbox)));
                    welcome.Save();
                    welcome.Move(Utils.GetDefaultFolder(OutlookApp, ADXOlDefaultFolders.olDefaultInbox));
                }
            }
            catch (Exception ex)
            {
                log.Error("Failure to place Welcome message", ex);
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(welcome);
                File.Create(Path.Combine(ApplicationConfiguration.GetInstance().UserDataLocation, "Welcomed"));
            }
        }

        /// <summary>
        /// Runs the post-load setup in separate Execute calls: native resources, global exception
        /// handlers, diagnostics, first-run and folder bookkeeping, sync model wiring, the mail
        /// manager, and then folder watching and purges. Because the blocks are separate calls, a
        /// failure in one block does not end the blocks after it.
        /// </summary>
        private void AddinModule_AddinStartupComplete(object sender, EventArgs e)
        {
            log.Info("AddinModule_AddinStartupComplete entered");
            try
            {
               ErrorHandler.Execute(()=>
                {
                              // LoadLibrary returns IntPtr.Zero when the DLL cannot be loaded,
                              // which the shutdown code checks before calling FreeLibrary.
                              win32Resources = LoadLibrary(Path.Combine(Utils.GetAssemblyPath(), "Dorsaren.Win32Resources.dll"));
            });

            // Registered here and unregistered in AddinModule_AddinFinalize, so both global
            // handlers stay active for the add-in's lifetime.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            ErrorHandler.Execute(Utils.BootStrapDiagnostics);
            // An exception in one of these four calls ends this lambda, so the calls after it in
            // the same block do not run.
            ErrorHandler.Execute(() => 
            {
            ConfigureSecurityManager();
            FirstRunConfiguration();
            StoreOurDefaultTopLevelStoreName();
            StorePublicEntryIds();
            });

            ErrorHandler.Execute(()=>
            {
                // The sync model gets the proxy and master configuration here, before anything
                // else in startup can raise a configuration change.
                SyncConfigModel.WebServices = WebServices;
                SyncConfigModel.MasterConfiguration = masterConfiguration;
                
                masterConfiguration.Categories = new Categories();
                // From now on each configuration change refreshes the explorer tooltips;
                // Categories is assigned just before the subscription is made.
                masterConfiguration.ConfigurationChanged += new EventHandler(masterConfiguration_ConfigurationChanged);
            });

            ErrorHandler.Execute(InitializeMailManager);

            ErrorHandler.Execute(()=>
            {
                ExplorerCommandBarHandler.ResizeTaggerWidth();
                // Watches both the default Inbox and the default Sent Items folder; both watchers
                // are disconnected again in AddinModule_AddinBeginShutdown.
                watchedFolderEventsInbox.ConnectTo(ADXOlDefaultFolders.olDefaultInbox, true);
                    watchedFolderEventsSent.ConnectTo(ADXOlDefaultFolders.olDefaultSentMail, true);
                    // Runs the cleanup and purge routines on the stored message lists once per
                    // startup, after the cached configuration has been loaded.
                    Configuration.WatchedConversations.CleanupIfNeeded();
                Configuration.PrivateTaggedMessages.Purge();
                    Configuration.TaggedSentMessages.Purge();
                    Configuration.DeferredInboxActions.Purge();
                    Configuration.DeferredConversationTagging.Purge();
                    
                // Uses _formsManagerHandler, which AddinModule_AddinInitialize creates, so it
                // relies on that event having run first.
                formsManagerHandler.adxExplorerSearch.Enabled = true;
            });
            }
            catch (Exception ex)
            {
                log.Error("Error Caught", ex);
            }

            log.Info("AddinModule_AddinStartupComplete finished");
        }

        /// <summary>
        /// Uses marker files in UserDataLocation to run each one-time task only once. The
        /// search-folder marker is written only after CreateSearchAndGroupOutlookFolders returns,
        /// so a failure there leaves no marker and the task runs again on the next start.
        /// </summary>
        private void FirstRunConfiguration()
        {
            if (!File.Exists(Path.Combine(ApplicationConfiguration.GetInstance().UserDataLocation, "Welcomed")))
            {
                WelcomeMessage();
            }
            if (!File.Exists(Path.Combine(ApplicationConfiguration.GetInstance().UserDataLocation, "SearchAndGroupFoldersDone")))
            {
                OutlookFolders.CreateSearchAndGroupOutlookFolders();
                File.Create(Path.Combine(ApplicationConfiguration.GetInstance().UserDataLocation, "SearchAndGroupFoldersDone"));
            }
        }

        /// <summary>
        /// Skips the check entirely when the "SecurityManagerOff" marker file exists. Otherwise it
        /// checks email-warning handling inside RegFreeComActivationContext.Enable, and only the
        /// result osmDenied sets SecurityManagerOn to true; other results leave it unchanged, and
        /// an exception from the check sets it to false.
        /// </summary>
        private void ConfigureSecurityManager()
        {
            try
            {
                if (!File.Exists(Path.Combine(ApplicationConfiguration.GetInstance().UserDataLocation, "SecurityManagerOff")))
                {
                    osmResult mgrCheckRes;
                    using (RegFreeComActivationContext.Enable)
                    {
                        try
                        {
                            mgrCheckRes = SecurityManager.Check(osmWarningKind.onEmail);
                            log.InfoFormat("ConfigureSecurityManager - Check Result: {0}", mgrCheckRes);
                            if (mgrCheckRes == osmResult.osmDenied)
                            {
                                SecurityManagerOn = true;
                            }
                        }
                        catch (Exception ex)
                        {
                            log.Info("Security disabled failed - ", ex);
                            SecurityManagerOn = false;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                log.Error("Error configuring security manager", ex);
            }
        }

        /// <summary>
        /// Every dependency (client id verifier, activation code from the application
        /// configuration, and a license service bound to WebServices) is assigned before
        /// InitializeMailManager is called.
        /// </summary>
        private void InitializeMailManager()
        {
            ApplicationConfiguration config = ApplicationConfiguration.GetInstance();
            ActivateLicenseService activateLicenseService = new ActivateLicenseService { WebServices = WebServices };
            MailManager.ClientIdVerifier = new ClientIdVerifier();
            MailManager.ActivationCode = config.ActivationCode;
            MailManager.ActivateLicenseService = activateLicenseService;
            MailManager.InitializeMailManager();
        }

        private void masterConfiguration_ConfigurationChanged(object sender, EventArgs e)
        {
            ExplorerCommandBarHandler.RefreshTooltipsFromConfiguration();
        }

        /// <summary>
        /// Enum.Parse is case-sensitive and throws on null or unknown names, and those cases return
        /// Unknown. A numeric string is still accepted even when no member has that value, so "99"
        /// yields (ADXOlExplorerLayout)99 rather than Unknown.
        /// </summary>
        public ADXOlExplorerLayout ParsePosition(string inputStr)
        {
            ADXOlExplorerLayout result = ADXOlExplorerLayout.Unknown;
            try
            {
                result = (ADXOlExplorerLayout)System.Enum.Parse(typeof(ADXOlExplorerLayout), inputStr);
            }
            catch { result = ADXOlExplorerLayout.Unknown;}
            return result;
        }

        public ServerConnection ServerConnection
        {
            get { return this.serverConnection; }
            set { this.serverConnection = value; }
        }
        public SyncConfigModel SyncConfigModel { get { return syncConfigModel; } set { syncConfigModel = value; } }
        public FilterByTagCloudModel FilterByTagCloudModel { get; set; }
        
        /// <summary>
        /// Takes the display name of the Inbox's parent folder and wraps it in slashes, so a store
        /// named "Personal Folders" gives "/Personal Folders/". Exceptions are not caught here; the
        /// COM objects are released in finally and the exception propagates to the caller.
        /// </summary>
        private void StoreOurDefaultTopLevelStoreName()
        {
            Outlook.MAPIFolder defaultFolder = null;
            Outlook.MAPIFolder parentFolder = null;
            Outlook.NameSpace nameSpace = null;
            try
            {
                nameSpace = this.OutlookApp.Session;
                defaultFolder = nameSpace.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderInbox);
                parentFolder = defaultFolder.Parent as Outlook.MAPIFolder;
                DefaultLocationStorename = "/" + parentFolder.Name + "/"; 
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(defaultFolder);
                Utils.ReleaseCOMIfNotNull(parentFolder);
                Utils.ReleaseCOMIfNotNull(nameSpace);
            }
           
        }

        /// <summary>
        /// Looks up the EntryIDs of the public folders root, All Public Folders and Sync Issues,
        /// and saves them to the registry. It returns early, still running finally, when the
        /// registry subkey already exists, and in that case exchangePublicFoldersId stays null for
        /// the getter to fill. Any failure, such as public folders being unreachable offline, is
        /// logged at info level.
        /// </summary>
        private void StorePublicEntryIds()
        {
            Outlook.MAPIFolder publicFolders = null;
            Outlook.MAPIFolder sharedDataFolder = null;
            Outlook.MAPIFolder syncIssuesFolder = null;
            Microsoft.Win32.RegistryKey mykey = null;
            try
            {
                mykey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(this.RegistryKey, true);
                // Presence of the subkey is treated as proof the IDs were saved on an earlier run;
                // the subkey returned by this check is not closed here.
                if (mykey!=null && mykey.OpenSubKey(@"ADXXOL\FoldersForExcludingFromUseWebViewPaneLayout") != null)
                        return;

                publicFolders = (Outlook.MAPIFolder) Utils.GetPublicFolders(this.OutlookApp);
                this.exchangePublicFoldersId = publicFolders.EntryID;

                sharedDataFolder = (Outlook.MAPIFolder)Utils.GetDefaultFolder(this.OutlookApp, ADXOlDefaultFolders.olDefaultPublicFoldersAllPublicFolders);
                string allPublicFoldersEmailAddress = sharedDataFolder.EntryID;

                syncIssuesFolder = (Outlook.MAPIFolder)Utils.GetDefaultFolder(this.OutlookApp, ADXOlDefaultFolders.olDefaultSyncIssues);
                string syncIssuesInbox = syncIssuesFolder.EntryID;

                this.SaveDefaultFoldersEntryIDToRegistry(this.exchangePublicFoldersId, allPublicFoldersEmailAddress, syncIssuesInbox);
            }
            catch 
            {
                log.Info("Couldnt read public folder MAPI, offline?...");   
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(publicFolders);
                Utils.ReleaseCOMIfNotNull(sharedDataFolder);
                Utils.ReleaseCOMIfNotNull(syncIssuesFolder);
                if (mykey != null) mykey.Close();
            }
        }

        /// <summary>
        /// Looks for the ID in three places in order: the cached field, the "PublicFolders"
        /// registry value, and then Outlook's public folders. Whichever source first yields a value
        /// fills the field, so later reads return at once; the result is null when all three fail.
        /// </summary>
        public string ExchangePublicFoldersId
        {
            get
            {
                if (this.exchangePublicFoldersId != null) 
                    return this.exchangePublicFoldersId;
                
                Microsoft.Win32.RegistryKey rkey = null;
                Microsoft.Win32.RegistryKey skey = null;
                try 
                {
                    rkey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(this.RegistryKey, true);
                    // When the add-in's registry key does not exist, rkey is null and this call
                    // throws; the catch logs it at debug level and the getter goes on to ask
                    // Outlook.
                    skey = rkey.OpenSubKey(@"ADXXOL\FoldersForExcludingFromUseWebViewPaneLayout");
                    if (skey != null)
                    {
                        this.exchangePublicFoldersId = skey.GetValue("PublicFolders") as string;
                    }
                }
                catch(Exception ex) 
                { 
                    log.Debug("Exception reading ADX folders key", ex); 
                }
                finally{
                    if (skey != null) skey.Close();
                    if (rkey != null) rkey.Close();
                }

                if (this.exchangePublicFoldersId != null)
                    return this.exchangePublicFoldersId;

                Outlook.MAPIFolder publicFolders = (Outlook.MAPIFolder)Utils.GetPublicFolders(this.OutlookApp);
                // A null public folders object leaves the field null, so the next read repeats the
                // registry and Outlook lookups.
                if (publicFolders != null) this.exchangePublicFoldersId = publicFolders.EntryID;
                return this.exchangePublicFoldersId;
            }
        }

        /// <summary>
        /// Writes the three EntryIDs under ADXXOL\FoldersForExcludingFromUseWebViewPaneLayout in
        /// the add-in's registry key, skipping empty strings. Nothing is written when that key does
        /// not exist, and each argument must be non-null because .Length is read on it.
        /// </summary>
        internal void SaveDefaultFoldersEntryIDToRegistry(string PublicFoldersEntryID, string PublicFoldersAllPublicFoldersEntryID, string FolderSyncIssuesEntryID)
        {
            Microsoft.Win32.RegistryKey rkey = null;
            Microsoft.Win32.RegistryKey mykey = null;
            Microsoft.Win32.RegistryKey skey = null;
            try
            {
                rkey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(this.RegistryKey, true);
                if (rkey != null)
                {

                    mykey = rkey.CreateSubKey("ADXXOL");
                    if (mykey != null)
                    {
                        skey = mykey.CreateSubKey("FoldersForExcludingFromUseWebViewPaneLayout");
                        if (skey != null)
                        {
                            if (PublicFoldersEntryID.Length > 0)
                                skey.SetValue("PublicFolders", PublicFoldersEntryID);
                            if (PublicFoldersAllPublicFoldersEntryID.Length > 0)
                                skey.SetValue("PublicFoldersAllPublicFolders", PublicFoldersAllPublicFoldersEntryID);
                            if (FolderSyncIssuesEntryID.Length > 0)
                                skey.SetValue("FolderSyncIssues", FolderSyncIssuesEntryID);
                        }
                    }
                }

            }
            finally
            {
                if (rkey != null) rkey.Close();
                if (skey != null) skey.Close();
                if (mykey != null) mykey.Close();

            }
        }

        /// <summary>
        /// Creates the command bar components in one Execute call, then in a second call sets up
        /// the theme, the forms manager handler, the Outlook session and the folder names, so a
        /// failure in the first call does not stop the second.
        /// </summary>
        private void AddinModule_AddinInitialize(object sender, EventArgs e)
        {
            log.Info("AddinModule_AddinInitialize entered");
            ErrorHandler.Execute(() =>
            {
                _explorerBarHandlerFactory.CreateCommandBarComponents(this);
            });
            ErrorHandler.Execute(() =>
            {
                DiagnosticsReport.AutoTurnOnFormsLoggingOnAtStartup();

                SetToolbarTheme();

                _formsManagerHandler = new FormsManagerHandler(this.adxOlFormsManager);

                // Keeps the session for the Session property and reads the Outlook folder names
                // that DefaultSearchHandler uses later.
                sessionObj = this.OutlookApp.Session;
                this.OutlookFolderNames = Utils.GetOutlookFolderNames();

            });
            log.Info("AddinModule_AddinInitialize finished");
        }

        public OutlookFolderNames OutlookFolderNames { get; set; }

        public WebServiceCallbacks WebServiceCallbacks { get { return webServiceCallbacks; } }

        public UpdateCheck UpdateCheck { get; set; }

        /// <summary>
        /// Picks the toolbar background from the Windows theme or the Office colour scheme, then
        /// chooses the DevExpress skin. For version 11, an image is chosen only when the Windows
        /// theme is active ("ThemeActive" is "1"); version 12 uses OfficeColorScheme. The skin step
        /// runs even when the ThemeManager key is missing; for a version above 12 that has not been
        /// checked yet (for example 14), ColorScheme is forced to "Silver" and the skin becomes
        /// "Office 2007 Silver".
        /// </summary>
        private static void SetToolbarTheme()
        {
            OfficeSkins.Register();
            SkinManager.EnableFormSkins();

            AddinModule mod = (AddinModule)AddinModule.CurrentInstance;
            Microsoft.Win32.RegistryKey mykey = null;
            try
            {
                mykey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\ThemeManager");

                if (mykey != null)
                {
                    if (mod.OutlookVersion == 11)
                    {
                        if ((string)mykey.GetValue("ThemeActive") == "1")
                        {
                            switch ((string)mykey.GetValue("ColorName"))
                            {
                                case "NormalColor":
                                    mod.ExplorerToolBar.BackgroundImage = Resources.OL2003ToolbarBlue1x22;
                                    break;
                                case "HomeStead":
                                    mod.ExplorerToolBar.BackgroundImage = Resources.OL2003ToolbarOlive1x22;
                                    break;
                                case "Metallic":
                                    mod.ExplorerToolBar.BackgroundImage = Resources.OL2007ToolbarSilver1x22;
                                    break;
                                default:
                                    mod.ExplorerToolBar.BackgroundImage = Resources.OL2003ToolbarBlue1x22;
                                    break;
                            }
                            // The quick search toolbar copies whatever image the switch picked, so
                            // both toolbars always match.
                            mod.QuickSearchToolBar.BackgroundImage = mod.ExplorerToolBar.BackgroundImage;
                        }

                    }
                    else if (mod.OutlookVersion == 12)
                    {
                        switch (mod.OfficeColorScheme)
                        {
                            case OfficeColorScheme.Silver:
                                mod.ExplorerToolBar.BackgroundImage = Resources.OL2007ToolbarSilver1x22;
                                break;
                            case OfficeColorScheme.Black:
                                mod.ExplorerToolBar.BackgroundImage = Resources.OL2007ToolbarBlack1x22;
                                break;
                            default:
                                mod.ExplorerToolBar.BackgroundImage = Resources.OL2007ToolbarBlue1x22;
                                break;
                        }
                        mod.QuickSearchToolBar.BackgroundImage = mod.ExplorerToolBar.BackgroundImage;

                    }

                }
                ApplicationConfiguration appconfig = ApplicationConfiguration.GetInstance();
                if (appconfig != null)
                {
                    if ((mod.OutlookVersion > 12 && !appconfig.Outlook2010ColorCheckDone))
                    {
                        appconfig.ColorScheme = "Silver";
                        appconfig.Outlook2010ColorCheckDone = true;
                    }
                    // Only "Blue" and "Silver" change the skin; any other value leaves the
                    // designer default "Office 2007 Black".
                    switch (appconfig.ColorScheme)
                    {
                        case "Blue":
                            mod.defaultLookAndFeelMain.LookAndFeel.SkinName = "Office 2007 Blue";
                            break;
                        case "Silver":
                            mod.defaultLookAndFeelMain.LookAndFeel.SkinName = "Office 2007 Silver";
                            break;
                    }
                }
            }
            finally
            {
                if (mykey != null) mykey.Close();
            }
        }


        #endregion

        #region Event Handlers

        /// <summary>
        /// Logs the error and marks it handled so Add-in Express treats it as dealt with.
        /// </summary>
        void AddinModule_OnError(ADXErrorEventArgs e)
        {
            log.Error("Error from ADX handlers (AddinModule)", e.ADXError);
            e.Handled = true;
        }

        /// <summary>
        /// Does the same for errors raised by the forms manager.
        /// </summary>
        void adxOlFormsManager_OnError(object sender, AddinExpress.OL.ErrorEventArgs args)
        {
            log.Error("Error from ADX handlers (Forms Manager)", args.Exception);
            args.Handled = true;
        }

        /// <summary>
        /// Only logs; no user-facing message is shown for WinForms thread exceptions.
        /// </summary>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            log.Error("WinForms handled exception", e.Exception);
        }

        /// <summary>
        /// Logs the unhandled AppDomain exception at fatal level; ExceptionObject is cast with as,
        /// so a non-Exception object is logged as null.
        /// </summary>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            log.Fatal("AppDomain Unhandled Exception",e.ExceptionObject as Exception);
        }
        #endregion

        #region Search Form
        /// <summary>
        /// Uses the field rather than the SearchForm property, so it never creates a form just to
        /// close it. HideOnClose is cleared before Close is called.
        /// </summary>
        public void CloseSearchForm()
        {
            if (searchForm != null)
            {
                searchForm.HideOnClose = false;
                searchForm.Close();
            }
        }

        #endregion

        #region Teamtag messge browser link Open
        public void OpenGroupMessage(string msgId)
        {
            DorsarenLinkProtocolHandler.OpenGroupMessage(msgId);
        }

        /// <summary>
        /// Set once the connection mode has been read; until then isExchangeInCachedMode keeps its
        /// default of true.
        /// </summary>
        bool exchangeModeRead = false;
        bool isExchangeInCachedMode = true;
        /// <summary>
        /// On the first successful call it attaches a Redemption RDOSession to Outlook's own MAPI
        /// session and reads the Exchange connection mode: olOnline counts as not cached, and every
        /// other mode counts as cached. If the lookup throws, the flags are not set, so the next
        /// call tries again.
        /// </summary>
        public bool CheckIfExchangeInCachedMode()
        {
            if (!this.exchangeModeRead)
            {
                log.Info("CheckIfExchangeInCachedMode entered");
                bool cachedMode = true;

                Redemption.RDOSession session = null;
                Outlook.NameSpace outlookSession = null;
                try
                {
                    outlookSession = this.OutlookApp.Session;

                    session = (Redemption.RDOSession)MAPIFactory.CreateNewObject(typeof(Redemption.RDOSession));
                    // Giving the RDOSession Outlook's MAPIOBJECT makes it use Outlook's logged-on
                    // session instead of logging on separately.
                    session.MAPIOBJECT = Utils.OLLateBoundPropertyGetHelper(outlookSession, "MAPIOBJECT");

                    switch (session.ExchangeConnectionMode)
                    {
                        case Redemption.rdoExchangeConnectionMode.olOnline:
                            cachedMode = false;
                            log.Info("Exchange in non-cached mode");
                            break;
                        default:
                            cachedMode = true;
                            break;
                    }
                }
                finally
                {
                    Utils.ReleaseCOMIfNotNull(outlookSession);
                    Utils.ReleaseCOMIfNotNull(session);
                }
                this.isExchangeInCachedMode = cachedMode;
                this.exchangeModeRead = true;
            }
            return this.isExchangeInCachedMode;
        }
        #endregion

        SyncConfigModel syncConfigModel = new SyncConfigModel();
        WebServiceCallbacks webServiceCallbacks = new WebServiceCallbacks();

        public SmtpAddressLookup SmtpAddressLookup
        {
            // Falls back to an empty lookup when the constructor's cache load did not assign one,
            // so readers never get null.
            get { if (this.smtpAddressLookup == null) { this.smtpAddressLookup = new SmtpAddressLookup(); } return smtpAddressLookup; }
            set { this.smtpAddressLookup = value; }
        }

        public bool StartupComplete { get { return _startupComplete; } set { _startupComplete = value; } }

        public ADXCommandBarAdvancedControl AdxCommandBarAdvancedControlQuickSearch
        {
            get { return _adxCommandBarAdvancedControlQuickSearch; }
            set { _adxCommandBarAdvancedControlQuickSearch = value; }
        }
        public string DefaultLocationStorename
        {
            get { return defaultLocationStorename; }
            set { defaultLocationStorename = value; }
        }
        public KeyboardShortcuts KeyboardShortcuts
        {
            get { return keyboardShortcuts; }
            set { keyboardShortcuts = value; }
        }
        /// <summary>
        /// Creates the search form on first read and reuses it afterwards until the setter replaces
        /// it.
        /// </summary>
        public SearchForm SearchForm
        {
            get
            {
                if (this.searchForm == null)
                {
                    this.searchForm = new SearchForm();
                }

                return this.searchForm;
            }
            set { this.searchForm = value; }
        }

        public OutlookEventsHandler OutlookEventsHandler { get { return outlookEventsHandler; } }

        public ADXFormsLogger ADXFormsLogger { get { return adxFormsLogger; } set { adxFormsLogger = value; } }

        /// <summary>
        /// Parses the first two characters of the version string, so "12.0.6423" gives 12. When
        /// Outlook's version cannot be parsed, HostVersion is tried; if both fail, the value stays
        /// 0 and parsing is attempted again on the next read.
        /// </summary>
        public int OutlookVersion
        {
            get
            {
                if (this.outlookVersion == 0 && this.OutlookApp != null)
                {
                    int.TryParse(this.OutlookApp.Version.Substring(0, 2), out this.outlookVersion);
                }
                if (this.outlookVersion == 0)
                {
                    int.TryParse(this.HostVersion.Substring(0, 2), out this.outlookVersion);
                }
                return this.outlookVersion;
            }
        }

        public SendStatusMessageForm SendStatusMessageForm { get; set; }

        /// <summary>
        /// Computed once from Redemption's default Outbox folders and cached; later changes to
        /// those folders are not picked up.
        /// </summary>
        public C5.HashSet<string> OutboxEntryIds
        {
            get
            {
                if (outboxEntryIds == null)
                {
                    outboxEntryIds = OutlookFoldersStructure.GetDefaultFolders(rdoDefaultFolders.olFolderOutbox);
                }
                return outboxEntryIds;
            }
        }

        public OutlookFolderWatcher OutlookFolderWatcher
        {
            get { return outlookFolderWatcher; }
            set { outlookFolderWatcher = value; }
        }

        /// <summary>
        /// Built on first read with the values current at that moment. Because
        /// DefaultLocationStorename is a string copied at creation, a handler first built before
        /// startup complete keeps the empty store name.
        /// </summary>
        public SearchHandler DefaultSearchHandler
        {
            get
            {
                if (defaultSearchHandler == null)
                {
                    defaultSearchHandler = new SearchHandler();
                    defaultSearchHandler.WebServiceProxy = WebServices;
                    defaultSearchHandler.MasterConfiguration = MasterConfiguration;
                    defaultSearchHandler.DefaultLocationStoreName = DefaultLocationStorename;
                    defaultSearchHandler.FolderNames = OutlookFolderNames;
                }
                return defaultSearchHandler;
            }
        }
    }
}
