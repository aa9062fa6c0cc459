/*
 * Builds and maintains the ribbon user interface that the add-in shows in Outlook explorer
 * windows. The add-in gets its own tab with sync, main, TeamFeed, support and layout groups, and a
 * group of shared buttons is merged into the built-in Mail, Calendar, Contacts, Tasks and Notes
 * tabs. The constructor builds every control at once and subscribes to configuration changes.
 * Buttons that exist on several tabs are kept in lists, so configuration and tooltip refreshes
 * reach every copy. Layout menus hold check boxes whose Tag carries a position; click handlers
 * forward that position, and the public Set...State methods press the item that matches a given
 * position.
 */
using System;
using System.Drawing;
using System.Reflection;
using AddinExpress.MSO;
using AddinExpress.OL;
using log4net;
using Dorsaren.Domain.Config;
using Dorsaren.Domain.Tagging;
using Dorsaren.Model.Tagger;
using Dorsaren.Properties;

namespace Dorsaren
{
	/// <summary>
	/// Explorer ribbon implementation of IExplorerCommandBarHandler. The actions behind the
	/// buttons, such as ShowConfigForm, ShowSearch, SetTaggerPosition and ProcessSyncStatus, are
	/// called unqualified and are not declared here, so they come from BaseExplorerBarHandler. This
	/// class only creates controls, wires them to those actions and keeps their pressed, caption
	/// and visibility state up to date.
	/// </summary>
	public class ExplorerRibbonBarHandler : BaseExplorerBarHandler, IExplorerCommandBarHandler
	{
        /// <summary>
        /// The logger is named after the declaring type, which is found through reflection. In this
        /// class it is written to only by SyncToolbarButtonsToConfiguration.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		/// <summary>
		/// Add-in module that supplies the component container for every control, the shared icon
		/// image list, the keyboard shortcuts shown in screen tips, and formsManagerHandler, which
		/// receives the layout and filter actions.
		/// </summary>
		private readonly AddinModule _addin;
        /// <summary>
        /// Add-in's own explorer tab. It is built once in InitializeComponents, and DorsarenTab
        /// gives read access to it.
        /// </summary>
        private ADXRibbonTab _dorsarenTab;
        private ADXRibbonGroup _layoutGroup;
        private ADXRibbonBox _layoutBox;
        private ADXRibbonGroup _dorsarenGroup;
        private ADXRibbonBox _dorsarenBox;
        private ADXRibbonButton _muteConversation;
        private ADXRibbonButton _autoAssignTags;
        private ADXRibbonButton _config;
        private ADXRibbonButton _upgradeToPro;
        /// <summary>
        /// Second upgrade button, placed on the built-in Mail tab by CreateUpgradeButton.
        /// RefreshExplorerCommandBar copies the visibility of _upgradeToPro onto it, so the two
        /// always show or hide together after a refresh.
        /// </summary>
        private ADXRibbonButton _upgradeToProHome;
        private ADXRibbonGroup _supportGroup;
        private ADXRibbonBox _supportBox;
        private ADXRibbonButton _requestSupport;
        private ADXRibbonButton _reportProblem;
        private ADXRibbonButton _checkForUpdates;
        private ADXRibbonButton _feedback;
        private ADXRibbonButton _help;
        private ADXRibbonButton _about;
        private ADXRibbonGroup _teamFeedGroup;
        private ADXRibbonBox _teamFeedBox;
        private ADXRibbonButton _teamFeedLogin;
        private ADXRibbonButton _teamFeedConfig;
        private ADXRibbonButton _teamFeedOnline;
        private ADXRibbonButton _teamFeedAbout;
        private ADXRibbonButton _teamFeedActivate;
        /// <summary>
        /// Sync status button on the add-in tab. Its image, caption, tip and visibility come only
        /// from SetSyncStatusInfo. GetSyncStatusInfo reads its current image and caption back as
        /// the starting point for the next refresh.
        /// </summary>
        private ADXRibbonButton _teamFeedSyncStatus;
        /// <summary>
        /// Mail-tab copy of the sync status button. SetSyncStatusInfo writes the same values to it
        /// as to _teamFeedSyncStatus.
        /// </summary>
        private ADXRibbonButton _teamFeedSyncStatusHome;
        private ADXRibbonGroup _teamFeedSyncGroup;
        private ADXRibbonBox _teamFeedSyncBox;
        /// <summary>
        /// Contact bar location menu. Each check box in it stores an ADXOlExplorerLayout in Tag,
        /// and ContactBarMenuClick forwards that value.
        /// </summary>
        private ADXRibbonMenu _contactBarMenu;
        private ADXRibbonCheckBox _contactBarOff;
        private ADXRibbonCheckBox _contactBarLeftEmailList;
        private ADXRibbonCheckBox _contactBarTopEmailList;
        private ADXRibbonCheckBox _contactBarBottomEmailList;
        private ADXRibbonCheckBox _contactBarRightEmailList;
        private ADXRibbonCheckBox _contactBarBottomNavigationPane;
        private ADXRibbonCheckBox _contactBarBottomToDoBar;
        private ADXRibbonMenu _readerMenu;
        private ADXRibbonCheckBox _readerOff;
        private ADXRibbonCheckBox _readerFloating;
        private ADXRibbonCheckBox _readerLeftEmailList;
        private ADXRibbonCheckBox _readerTopEmailList;
        private ADXRibbonCheckBox _readerBottomEmailList;
        private ADXRibbonCheckBox _readerRightEmailList;
        private ADXRibbonCheckBox _readerBottomNavigationPane;
        private ADXRibbonCheckBox _readerBottomToDoBar;
        /// <summary>
        /// Tagger location menu. Unlike the other layout menus, its check boxes store a
        /// TaggerPosition in Tag, because TaggerViewMenuClick casts the Tag to that type.
        /// </summary>
        private ADXRibbonMenu _taggerMenu;
        private ADXRibbonCheckBox _taggerOff;
        private ADXRibbonCheckBox _taggerTopEmailList;
        private ADXRibbonCheckBox _taggerBottomEmailList;
        private ADXRibbonMenu _tagFilterMenu;
        /// <summary>
        /// Toggle item inside the filter menu. It is not part of _tagFilterButtons, so the filter
        /// state methods update it separately. Its caption holds the shown or hidden text plus an
        /// optional "applied" suffix.
        /// </summary>
        private ADXRibbonButton _tagFilterOpenButton;
        private ADXRibbonMenuSeparator _tagFilterMenuSep;
        private ADXRibbonMenu _tagFilterViewMenu;
        private ADXRibbonCheckBox _tagFilterLeftEmailList;
        private ADXRibbonCheckBox _tagFilterTopEmailList;
        private ADXRibbonCheckBox _tagFilterBottomEmailList;
        private ADXRibbonCheckBox _tagFilterRightEmailList;
        private ADXRibbonCheckBox _tagFilterBottomNavigationPane;
        private ADXRibbonCheckBox _tagFilterBottomToDoBar;
        /// <summary>
        /// Set by SetFilterButtonDown and cleared by SetFilterButtonUp.
        /// SetDorsarenFilterPaneViewState reads it to decide whether to re-add the applied suffix
        /// and re-press the filter buttons after it rebuilds the caption.
        /// </summary>
        private bool _haveFilter;
        private readonly System.Collections.Generic.List<ADXRibbonTab> _homeTabs = new System.Collections.Generic.List<ADXRibbonTab>();
        /// <summary>
        /// Every tagger button, one per tab that gets the shared buttons.
        /// SyncToolbarButtonsToConfiguration and RefreshTooltipsFromConfiguration loop over this
        /// list. With the six standard tabs plus the add-in tab, it ends up holding seven buttons.
        /// </summary>
        private readonly System.Collections.Generic.List<ADXRibbonButton> _taggerButtons = new System.Collections.Generic.List<ADXRibbonButton>();
        /// <summary>
        /// Every search button; seven after construction: six from CreateStandardButtons and one on
        /// the add-in tab. SyncToolbarButtonsToConfiguration sets their visibility and captions.
        /// </summary>
        private readonly System.Collections.Generic.List<ADXRibbonButton> _searchButtons = new System.Collections.Generic.List<ADXRibbonButton>();
        /// <summary>
        /// Every reader button. Only the Mail call of CreateStandardButtons creates one, plus the
        /// add-in tab copy, so this list holds two.
        /// </summary>
        private readonly System.Collections.Generic.List<ADXRibbonButton> _readerButtons = new System.Collections.Generic.List<ADXRibbonButton>();
        /// <summary>
        /// Every copy of the filter toggle button. SetFilterButtonDown, SetFilterButtonUp and
        /// SetDorsarenFilterPaneViewState press or release all of them together.
        /// </summary>
        private readonly System.Collections.Generic.List<ADXRibbonButton> _tagFilterButtons = new System.Collections.Generic.List<ADXRibbonButton>();
        /// <summary>
        /// Every status button, one per tab, seven in all. Their visibility follows
        /// ShowStatusInToolbar through SyncToolbarButtonsToConfiguration.
        /// </summary>
        private readonly System.Collections.Generic.List<ADXRibbonButton> _statusButtons = new System.Collections.Generic.List<ADXRibbonButton>();

		/// <summary>
		/// Passes the add-in to the base class and then builds the whole ribbon at once. The object
		/// is fully wired when the constructor returns, and the Created property reports true
		/// unconditionally.
		/// </summary>
		public ExplorerRibbonBarHandler(AddinModule addin):base(addin)
		{
			// Must be assigned before InitializeComponents, because every control creation there
			// calls _addin.GetContainer().
			_addin = addin;
			InitializeComponents();
		}

        /// <summary>
        /// Creates every ribbon control, arranges them into tabs, groups, boxes and menus, sets
        /// fixed Ids, icons and captions, and attaches click handlers. Initial visibility and
        /// caption display come from the configuration singleton. The same settings are reapplied
        /// later by Settings_PropertyChanged, which is subscribed as the last step.
        /// </summary>
        private void InitializeComponents()
        {
            // Configuration is read once here for the initial state. Changes made after
            // construction arrive through the PropertyChanged subscription at the end of this
            // method.
            var localConf = ApplicationConfiguration.GetInstance();

            // All field controls are created first, against the add-in container, so the
            // configuration code below can add any control to any parent regardless of the order
            // in which the parents are configured.
            _dorsarenTab = new ADXRibbonTab(_addin.GetContainer());
            _layoutGroup = new ADXRibbonGroup(_addin.GetContainer());
            _layoutBox = new ADXRibbonBox(_addin.GetContainer());
            _dorsarenGroup = new ADXRibbonGroup(_addin.GetContainer());
            _dorsarenBox = new ADXRibbonBox(_addin.GetContainer());
            _muteConversation = new ADXRibbonButton(_addin.GetContainer());
            _autoAssignTags = new ADXRibbonButton(_addin.GetContainer());
            _config = new ADXRibbonButton(_addin.GetContainer());
            _upgradeToPro = new ADXRibbonButton(_addin.GetContainer());
            _upgradeToProHome = new ADXRibbonButton(_addin.GetContainer());
            _supportGroup = new ADXRibbonGroup(_addin.GetContainer());
            _supportBox = new ADXRibbonBox(_addin.GetContainer());
            _requestSupport = new ADXRibbonButton(_addin.GetContainer());
            _reportProblem = new ADXRibbonButton(_addin.GetContainer());
            _checkForUpdates = new ADXRibbonButton(_addin.GetContainer());
            _feedback = new ADXRibbonButton(_addin.GetContainer());
            _help = new ADXRibbonButton(_addin.GetContainer());
            _about = new ADXRibbonButton(_addin.GetContainer());
            _teamFeedGroup = new ADXRibbonGroup(_addin.GetContainer());
            _teamFeedBox = new ADXRibbonBox(_addin.GetContainer());
            _teamFeedLogin = new ADXRibbonButton(_addin.GetContainer());
            _teamFeedConfig = new ADXRibbonButton(_addin.GetContainer());
            _teamFeedOnline = new ADXRibbonButton(_addin.GetContainer());
            _teamFeedAbout = new ADXRibbonButton(_addin.GetContainer());
            _teamFeedActivate = new ADXRibbonButton(_addin.GetContainer());
            _teamFeedSyncStatus = new ADXRibbonButton(_addin.GetContainer());
            _teamFeedSyncStatusHome = new ADXRibbonButton(_addin.GetContainer());
            _teamFeedSyncGroup = new ADXRibbonGroup(_addin.GetContainer());
            _teamFeedSyncBox = new ADXRibbonBox(_addin.GetContainer());
            _contactBarMenu = new ADXRibbonMenu(_addin.GetContainer());
            _readerMenu = new ADXRibbonMenu(_addin.GetContainer());
            _taggerMenu = new ADXRibbonMenu(_addin.GetContainer());
            _taggerOff = new ADXRibbonCheckBox(_addin.GetContainer());
            _taggerTopEmailList = new ADXRibbonCheckBox(_addin.GetContainer());
            _taggerBottomEmailList = new ADXRibbonCheckBox(_addin.GetContainer());
            _tagFilterMenu = new ADXRibbonMenu(_addin.GetContainer());
            _tagFilterOpenButton = new ADXRibbonButton(_addin.GetContainer());
            _tagFilterMenuSep = new ADXRibbonMenuSeparator(_addin.GetContainer());
            _tagFilterViewMenu = new ADXRibbonMenu(_addin.GetContainer());
            _tagFilterLeftEmailList = new ADXRibbonCheckBox(_addin.GetContainer());
            _tagFilterTopEmailList = new ADXRibbonCheckBox(_addin.GetContainer());
            _tagFilterBottomEmailList = new ADXRibbonCheckBox(_addin.GetContainer());
            _tagFilterRightEmailList = new ADXRibbonCheckBox(_addin.GetContainer());
            _tagFilterBottomNavigationPane = new ADXRibbonCheckBox(_addin.GetContainer());
            _tagFilterBottomToDoBar = new ADXRibbonCheckBox(_addin.GetContainer());
            _contactBarOff = new ADXRibbonCheckBox(_addin.GetContainer());
            _contactBarLeftEmailList = new ADXRibbonCheckBox(_addin.GetContainer());
            _contactBarTopEmailList = new ADXRibbonCheckBox(_addin.GetContainer());
            _contactBarBottomEmailList = new ADXRibbonCheckBox(_addin.GetContainer());
            _contactBarRightEmailList = new ADXRibbonCheckBox(_addin.GetContainer());
            _contactBarBottomNavigationPane = new ADXRibbonCheckBox(_addin.GetContainer());
            _contactBarBottomToDoBar = new ADXRibbonCheckBox(_addin.GetContainer());
            _readerOff = new ADXRibbonCheckBox(_addin.GetContainer());
            _readerFloating = new ADXRibbonCheckBox(_addin.GetContainer());
            _readerLeftEmailList = new ADXRibbonCheckBox(_addin.GetContainer());
            _readerTopEmailList = new ADXRibbonCheckBox(_addin.GetContainer());
            _readerBottomEmailList = new ADXRibbonCheckBox(_addin.GetContainer());
            _readerRightEmailList = new ADXRibbonCheckBox(_addin.GetContainer());
            _readerBottomNavigationPane = new ADXRibbonCheckBox(_addin.GetContainer());
            _readerBottomToDoBar = new ADXRibbonCheckBox(_addin.GetContainer());

            // Create buttons for standard mail tab.
            CreateStandardButtons(localConf, "TabMail", "adxRibbonTab_FD0E2B49-BCEF-4369-95A6-4081220B9178", "adxRibbonGroup_4C21660A-743D-4916-8774-1A725CD4FA75", true);

            // Create buttons for standard calendar tab.
            CreateStandardButtons(localConf, "TabCalendarTableView", "adxRibbonTab_F419C3DD-D633-4198-8640-73181C4BC6C7", "adxRibbonGroup_C3E600D2-5E04-45a9-A8A6-17FC5086B458", false);
            CreateStandardButtons(localConf, "TabCalendar", "adxRibbonTab_C6B1D02B-AF99-4065-A8C7-0E696616FFE8", "adxRibbonGroup_7EBEA177-6D36-4da7-821B-58A7566FF889", false);

            // Create buttons for standard contacts tab.
            CreateStandardButtons(localConf, "TabContacts", "adxRibbonTab_96176F10-04CB-4e16-82C9-2379673377ED", "adxRibbonGroup_6058A912-3772-461a-AA3B-608F94849E44", false);

            // Create buttons for standard tasks tab.
            CreateStandardButtons(localConf, "TabTasks", "adxRibbonTab_1AE51606-0416-408b-A9DF-C13579BBD8AC", "adxRibbonGroup_6DB9D5D3-5829-4315-B6F4-CB1925B9BBB1", false);

            // Create buttons for standard notes tab.
            CreateStandardButtons(localConf, "TabNotes", "adxRibbonTab_5A8CF1D9-566B-405a-AD69-DCD08F6A1372", "adxRibbonGroup_B1BAEDAD-4581-4439-9371-0AC1D91E89E8", false);

            // Create Dorsaren tab
            _dorsarenTab.Caption = Resources.EM_MessageBox_DefaultCaption;
            // Groups appear on the tab in the order they are added. The sync group comes first,
            // and it shows only when SetSyncStatusInfo makes it visible.
            _dorsarenTab.Controls.Add(_teamFeedSyncGroup);
            _dorsarenTab.Controls.Add(_dorsarenGroup);
            _dorsarenTab.Controls.Add(_teamFeedGroup);
            _dorsarenTab.Controls.Add(_supportGroup);
            _dorsarenTab.Controls.Add(_layoutGroup);
            // Fixed Ids keep each control the same from one session to the next.
            // msrOutlookExplorer limits the control to explorer windows and keeps it off inspector
            // windows.
            _dorsarenTab.Id = "adxRibbonTab_4A5CEC9D725B40fbADD1154A829C06D0";
            _dorsarenTab.Ribbons = ADXRibbons.msrOutlookExplorer;

            // Create Dorsaren group
            _dorsarenGroup.Caption = Resources.EM_MessageBox_DefaultCaption;
            _dorsarenGroup.Controls.Add(_dorsarenBox);
            _dorsarenGroup.Id = "adxRibbonGroup_CB94860D-ADDD-4ae2-99CF-E1700C864D74";
            _dorsarenGroup.Ribbons = ADXRibbons.msrOutlookExplorer;
            _dorsarenGroup.ImageTransparentColor = Color.Transparent;
            _dorsarenGroup.ImageList = _addin.imageListForADXCommandBarIcons;
            // Index into the add-in image list; the groups on this tab use entry 0 or 17 as their
            // icon.
            _dorsarenGroup.Image = 0;

            // Create Dorsaren box
            _dorsarenBox.Controls.Add(CreateSearchButton(localConf, "adxRibbonButton_D55238E4-2C25-470f-982F-4BEC4C0FBC74", ADXRibbonXControlSize.ADXRibbonXControlSizeRegular));
            _dorsarenBox.Controls.Add(CreateReaderButton(localConf, "adxRibbonButton_08DD8FC8-5F02-4625-AF0A-AFE7F088D710"));
            _dorsarenBox.Controls.Add(CreateTaggerButton(localConf, "adxRibbonButton_4CE909C4-5CF0-4d08-8AFD-EE73E42F3759"));
            _dorsarenBox.Controls.Add(CreateTagFilterButton(localConf, "adxRibbonButton_6E6103D5-E1FF-4cec-8C8B-62F47EAA01C4"));
            _dorsarenBox.Controls.Add(CreateStatusButton(localConf, "adxRibbonButton_70CEE0E2-8175-4813-9663-90AD4ECE9A72"));
		    // Mute, auto-assign, config, about and upgrade are single field controls. They are
		    // added here before their properties are set further down, which works because the box
		    // holds the control reference itself.
		    _dorsarenBox.Controls.Add(_muteConversation);
            _dorsarenBox.Controls.Add(_autoAssignTags);
            _dorsarenBox.Controls.Add(_config);
            _dorsarenBox.Controls.Add(_about);
            _dorsarenBox.Controls.Add(_upgradeToPro);
            _dorsarenBox.Id = "adxRibbonBox_1E5EFDF7-7ACC-4947-ADEB-1B722DB62D10";
            _dorsarenBox.Ribbons = ADXRibbons.msrOutlookExplorer;
            _dorsarenBox.BoxStyle = ADXRibbonXBoxStyle.ADXRibbonXBoxStyleHorizontal;

            // Create mute conversation button.
            _muteConversation.Caption = Resources.DorsarenToolbar_MuteButtonUpCaption;
            _muteConversation.Id = "adxRibbonButton_6CDA20DC-A38B-4329-963F-62BC2B8F9EBE";
            _muteConversation.ImageList = _addin.imageListForADXCommandBarIcons;
            _muteConversation.ImageTransparentColor = Color.Transparent;
            _muteConversation.Image = 15;
		    _muteConversation.Ribbons = ADXRibbons.msrOutlookExplorer;
		    // ShowCaption is the inverse of the icons-only setting. Every button in this method
		    // uses this pattern, and SyncToolbarButtonsToConfiguration reapplies it whenever the
		    // configuration changes.
		    _muteConversation.ShowCaption = !localConf.ShowIconsOnlyInToolbar;
            _muteConversation.Size = ADXRibbonXControlSize.ADXRibbonXControlSizeRegular;
            // Mute is the only add-in tab button whose visibility comes from its own setting,
            // ShowMuteInToolbar. SyncToolbarButtonsToConfiguration re-reads that setting.
            _muteConversation.Visible = localConf.ShowMuteInToolbar;
            // The anonymous delegate ignores the click arguments. Because it is anonymous, it
            // cannot be detached later.
            _muteConversation.OnClick += delegate { MuteConversation(); };
            // Screen tip text comes from the base class helper. RefreshTooltipsFromConfiguration
            // rebuilds it when shortcuts change.
            _muteConversation.ScreenTip = GetMuteConversationToolTip();

            // Create auto assign tags button.
            _autoAssignTags.Caption = Resources.DorsarenToolbar_AutoAssignTags;
            _autoAssignTags.Id = "adxRibbonButton_70A02E91-1298-464d-A495-D8FB9948149F";
            _autoAssignTags.ImageList = _addin.imageListForADXCommandBarIcons;
            _autoAssignTags.ImageTransparentColor = Color.Transparent;
            _autoAssignTags.Image = 12;
		    _autoAssignTags.Ribbons = ADXRibbons.msrOutlookExplorer;
		    _autoAssignTags.ShowCaption = !localConf.ShowIconsOnlyInToolbar;
            _autoAssignTags.Size = ADXRibbonXControlSize.ADXRibbonXControlSizeRegular;
            _autoAssignTags.OnClick += delegate
		                                   {
		                                       ShowAutoAssignTagsForm();
		                                   };
            // ScreenTip is the bold tooltip title, and SuperTip is the longer description shown
            // under it.
            _autoAssignTags.ScreenTip = Resources.DorsarenToolbar_AutoAssignTags;
            _autoAssignTags.SuperTip = Resources.DorsarenToolbar_AutoAssignToolTip;

            // Create config button.
            _config.Caption = Resources.DorsarenToolbar_Config;
            _config.Id = "adxRibbonButton_E6EB8189-C1CA-4532-A4CF-C87B170BA064";
            _config.ImageList = _addin.imageListForADXCommandBarIcons;
            _config.ImageTransparentColor = Color.Transparent;
            _config.Image = 5;
		    _config.Ribbons = ADXRibbons.msrOutlookExplorer;
		    _config.ShowCaption = !localConf.ShowIconsOnlyInToolbar;
            _config.Size = ADXRibbonXControlSize.ADXRibbonXControlSizeRegular;
            _config.OnClick += delegate
		                            {
		                                ShowConfigForm();
		                            };
            _config.ScreenTip = Resources.DorsarenToolbar_ConfigToolTip;

            // Create upgrade to pro button.
            _upgradeToPro.Caption = Resources.DorsarenToolbar_UpgradeToPro;
            _upgradeToPro.Id = "adxRibbonButton_E2ADD05A-4BB3-4ba6-AFF2-A32CA16999BA";
            // ImageMso picks a built-in Office icon by name instead of an index into the add-in
            // image list, so ImageList is not set for this button.
            _upgradeToPro.ImageMso = "NeedPassword";
		    _upgradeToPro.Ribbons = ADXRibbons.msrOutlookExplorer;
		    _upgradeToPro.ShowCaption = !localConf.ShowIconsOnlyInToolbar;
            _upgradeToPro.Size = ADXRibbonXControlSize.ADXRibbonXControlSizeRegular;
            _upgradeToPro.OnClick += delegate
                                         {
                                             // Same action as the Mail-tab copy created by
                                             // CreateUpgradeButton.
                                             ShowActivationForm();
                                         };
            _upgradeToPro.ScreenTip = Resources.DorsarenToolbar_UpgradeToProTooltip;

			// Create Support Group
			_supportGroup.Caption = Resources.Ribbon_Group_Support;
			_supportGroup.Controls.Add(_supportBox);
			_supportGroup.Id = "adxRibbonGroup_8B53F087-F9E8-4bfa-B64A-716B7228B0DE";
			_supportGroup.ImageTransparentColor = Color.Transparent;
			_supportGroup.Ribbons = ADXRibbons.msrOutlookExplorer;
			// Transparent color is assigned twice in this group; the second assignment gives the
			// same value.
			_supportGroup.ImageTransparentColor = Color.Transparent;
			_supportGroup.ImageList = _addin.imageListForADXCommandBarIcons;
			_supportGroup.Image = 0;

			// Create Support Box
			_supportBox.Controls.Add(_requestSupport);
			_supportBox.Controls.Add(_reportProblem);
			_supportBox.Controls.Add(_checkForUpdates);
			_supportBox.Controls.Add(_feedback);
			_supportBox.Controls.Add(_help);
			_supportBox.Id = "adxRibbonBox_A8F6E79D-4922-43d1-B1E8-E8A79B6ABD09";
			_supportBox.Ribbons = ADXRibbons.msrOutlookExplorer;
			_supportBox.BoxStyle = ADXRibbonXBoxStyle.ADXRibbonXBoxStyleHorizontal;

			// Create Request Support Button
			_requestSupport.Caption = Resources.DorsarenToolbar_RequestSupport;
			_requestSupport.Id = "adxRibbonButton_F8037B0D-165C-4d19-B708-840985DE4E7C";
			_requestSupport.ImageMso = "SendAll";
			_requestSupport.Ribbons = ADXRibbons.msrOutlookExplorer;
			_requestSupport.ShowCaption = !localConf.ShowIconsOnlyInToolbar;
			_requestSupport.Size = ADXRibbonXControlSize.ADXRibbonXControlSizeRegular;
			_requestSupport.OnClick += delegate
																{
																	PrepareSupportEmail();
																};
			_requestSupport.ScreenTip = Resources.DorsarenToolbar_RequestSupport;
			_requestSupport.SuperTip = Resources.DorsarenToolbar_RequestSupportToolTip;

			// Create Report a Bug Button
			_reportProblem.Caption = Resources.DorsarenToolbar_RequestSupportGuide;
			_reportProblem.Id = "adxRibbonButton_D32DF89A-BE5B-4426-937C-CA02DBA455F7";
			// Uses the same built-in Help icon as the help button further down.
			_reportProblem.ImageMso = "Help";
			_reportProblem.Ribbons = ADXRibbons.msrOutlookExplorer;
			_reportProblem.ShowCaption = !localConf.ShowIconsOnlyInToolbar;
			_reportProblem.Size = ADXRibbonXControlSize.ADXRibbonXControlSizeRegular;
			_reportProblem.OnClick += delegate
																{
																	ReportABug();
																};
			_reportProblem.ScreenTip = Resources.DorsarenToolbar_RequestSupportGuide;
			_reportProblem.SuperTip = Resources.DorsarenToolbar_ReportProblemToolTip;

			// Create Check for Upates Button
			_checkForUpdates.Caption = Resources.DorsarenToolbar_CheckForUpdates;
			_checkForUpdates.Id = "adxRibbonButton_C35A4D74-0E56-4193-92C0-1E4B03BB2684";
			// Initial icon and caption. UpdateVersionStatus switches them to the update-available
			// set and back.
			_checkForUpdates.ImageMso = "RecentSearches";
			_checkForUpdates.Ribbons = ADXRibbons.msrOutlookExplorer;
			_checkForUpdates.ShowCaption = !localConf.ShowIconsOnlyInToolbar;
			_checkForUpdates.Size = ADXRibbonXControlSize.ADXRibbonXControlSizeRegular;
			_checkForUpdates.OnClick += delegate
																{
																    CheckForUpdates();
																};
			_checkForUpdates.ScreenTip = Resources.DorsarenToolbar_CheckForUpdates;
			_checkForUpdates.SuperTip = Resources.DorsarenToolbar_CheckForUpdatesToolTip;

			// Create TeamFeedFeedback Button
			_feedback.Caption = Resources.Ribbon_Button_FeedbackCaption;
			_feedback.Id = "adxRibbonButton_701B6593-D546-4d62-A85A-79A348D3843D";
			_feedback.ImageMso = "NewMeetingRequest2";
			_feedback.Ribbons = ADXRibbons.msrOutlookExplorer;
			_feedback.ShowCaption = !localConf.ShowIconsOnlyInToolbar;
			_feedback.Size = ADXRibbonXControlSize.ADXRibbonXControlSizeRegular;
			_feedback.OnClick += delegate
																{
																	GiveFeedback();
																};
			_feedback.ScreenTip = Resources.Ribbon_Button_FeedbackCaption;
			_feedback.SuperTip = Resources.Ribbon_Button_FeedbackTip;

			// Create Help Button
			_help.Caption = Resources.DorsarenToolbar_Help;
			_help.Id = "adxRibbonButton_18FFE5FF-BFF7-4c2e-A072-39302C66CAD9";
			_help.ImageMso = "Help";
			_help.Ribbons = ADXRibbons.msrOutlookExplorer;
			_help.ShowCaption = !localConf.ShowIconsOnlyInToolbar;
			_help.Size = ADXRibbonXControlSize.ADXRibbonXControlSizeRegular;
			_help.OnClick += delegate
																{
																	ShowTopLevelHelp();
																};
			_help.ScreenTip = Resources.DorsarenToolbar_Help;
			_help.SuperTip = Resources.DorsarenToolbar_HelpToolTip;

			// Create About Button
			_about.Caption = Resources.DorsarenToolbar_About;
			_about.Id = "adxRibbonButton_0FAA4019-9AEB-431f-B902-A6DAACD9431C";
			_about.ImageList = _addin.imageListForADXCommandBarIcons;
			// Entry 18 is also the icon of the TeamFeed about button, so both about buttons look
			// the same.
			_about.Image = 18;
			_about.Ribbons = ADXRibbons.msrOutlookExplorer;
			_about.ShowCaption = !localConf.ShowIconsOnlyInToolbar;
			_about.Size = ADXRibbonXControlSize.ADXRibbonXControlSizeRegular;
			_about.OnClick += delegate
			                  {
			                      ShowAboutForm();
			                  };
			_about.ScreenTip = Resources.DorsarenToolbar_About;
			_about.SuperTip = Resources.DorsarenToolbar_AboutToolTip;

        	// Create TeamFeed Group
			_teamFeedGroup.Caption = Resources.Ribbon_Group_TeamFeed;
			_teamFeedGroup.Controls.Add(_teamFeedBox);
			_teamFeedGroup.Id = "adxRibbonGroup_A7FBCDA6-5325-4033-A93A-E6DA7855BFEA";
			_teamFeedGroup.ImageTransparentColor = Color.Transparent;
			_teamFeedGroup.Ribbons = ADXRibbons.msrOutlookExplorer;
			_teamFeedGroup.ImageList = _addin.imageListForADXCommandBarIcons;
			_teamFeedGroup.Image = 17;

			// Create TeamFeed Box
            _teamFeedBox.Controls.Add(_teamFeedLogin);
            _teamFeedBox.Controls.Add(_teamFeedConfig);
            _teamFeedBox.Controls.Add(_teamFeedOnline);
            _teamFeedBox.Controls.Add(_teamFeedAbout);
            _teamFeedBox.Controls.Add(_teamFeedActivate);
            _teamFeedBox.Id = "adxRibbonBox_28FB0AEF-D253-48aa-8418-2152F4D90C1D";
            _teamFeedBox.Ribbons = ADXRibbons.msrOutlookExplorer;
			_teamFeedBox.BoxStyle = ADXRibbonXBoxStyle.ADXRibbonXBoxStyleHorizontal;

			// TeamFeed Login
			_teamFeedLogin.Caption = Resources.DorsarenToolbar_SignIn;
			_teamFeedLogin.ScreenTip = Resources.DorsarenToolbar_SignInTooltip;
			_teamFeedLogin.Id = "adxRibbonButton_84A18177-84B1-4182-881C-49B00DA18191";
			_teamFeedLogin.ImageList = _addin.imageListForADXCommandBarIcons;
			// White is the transparent color for image entry 3, which the sign-in, activate and
			// sync buttons share; the other entries use Transparent.
			_teamFeedLogin.ImageTransparentColor = Color.White;
			_teamFeedLogin.Image = 3;
			_teamFeedLogin.Ribbons = ADXRibbons.msrOutlookExplorer;
			_teamFeedLogin.ShowCaption = !localConf.ShowIconsOnlyInToolbar;
			_teamFeedLogin.Size = ADXRibbonXControlSize.ADXRibbonXControlSizeRegular;
			_teamFeedLogin.OnClick += delegate
			                          {
			                              ShowLoginForm();
			                          };

			// TeamFeed Config
			_teamFeedConfig.Caption = Resources.DorsarenToolbar_TeamFeedConfig;
			_teamFeedConfig.ScreenTip = Resources.DorsarenToolbar_TeamFeedConfigToolTip;
			_teamFeedConfig.Id = "adxRibbonButton_F7EA37E5-D531-4240-A3B7-DC6A0B1C1E12";
			_teamFeedConfig.ImageList = _addin.imageListForADXCommandBarIcons;
			_teamFeedConfig.ImageTransparentColor = Color.Transparent;
			_teamFeedConfig.Image = 5;
			_teamFeedConfig.Ribbons = ADXRibbons.msrOutlookExplorer;
			_teamFeedConfig.ShowCaption = !localConf.ShowIconsOnlyInToolbar;
			_teamFeedConfig.Size = ADXRibbonXControlSize.ADXRibbonXControlSizeRegular;
			_teamFeedConfig.OnClick += delegate
			                           {
			                               ShowTeamFeedConfigForm();
			                           };

			// Team Feed Active - Online
			_teamFeedOnline.Caption = Resources.DorsarenToolbar_TeamFeedOnline;
			_teamFeedOnline.ScreenTip = Resources.DorsarenToolbar_TeamFeedOnlineToolTip;
			_teamFeedOnline.Id = "adxRibbonButton_33BB242A-1E81-419b-96E6-754FF3BCB690";
			_teamFeedOnline.ImageList = _addin.imageListForADXCommandBarIcons;
			_teamFeedOnline.ImageTransparentColor = Color.Transparent;
			_teamFeedOnline.Image = 17;
			_teamFeedOnline.Ribbons = ADXRibbons.msrOutlookExplorer;
			_teamFeedOnline.ShowCaption = !localConf.ShowIconsOnlyInToolbar;
			_teamFeedOnline.Size = ADXRibbonXControlSize.ADXRibbonXControlSizeRegular;
			_teamFeedOnline.OnClick += delegate
			                           {
			                               TeamFeedOnline();
			                           };

			// Team Feed Active - About
			_teamFeedAbout.Caption = Resources.DorsarenToolbar_TeamFeedAbout;
			_teamFeedAbout.ScreenTip = Resources.DorsarenToolbar_TeamFeedAboutToolTip;
			_teamFeedAbout.Id = "adxRibbonButton_69F47F7B-2C3C-48da-A946-04F7CDB8B4C7";
			_teamFeedAbout.ImageList = _addin.imageListForADXCommandBarIcons;
			_teamFeedAbout.Image = 18;
			_teamFeedAbout.Ribbons = ADXRibbons.msrOutlookExplorer;
			_teamFeedAbout.ShowCaption = !localConf.ShowIconsOnlyInToolbar;
			_teamFeedAbout.Size = ADXRibbonXControlSize.ADXRibbonXControlSizeRegular;
			_teamFeedAbout.OnClick += delegate
			                          {
			                              TeamFeedAbout();
			                          };

			// Team Feed Activate
			_teamFeedActivate.Caption = Resources.DorsarenToolbar_Activate;
			_teamFeedActivate.ScreenTip = Resources.DorsarenToolbar_ActivateToolTip;
			_teamFeedActivate.Id = "adxRibbonButton_AA1B977C-30F0-4620-9BDA-A8876A54F9F3";
			_teamFeedActivate.ImageList = _addin.imageListForADXCommandBarIcons;
			_teamFeedActivate.ImageTransparentColor = Color.White;
			_teamFeedActivate.Image = 3;
			_teamFeedActivate.Ribbons = ADXRibbons.msrOutlookExplorer;
			_teamFeedActivate.ShowCaption = !localConf.ShowIconsOnlyInToolbar;
			_teamFeedActivate.Size = ADXRibbonXControlSize.ADXRibbonXControlSizeRegular;
			_teamFeedActivate.OnClick += delegate
			                             {
			                                 TeamFeedActivate();
			                             };

            // Create team feed sync group.
            _teamFeedSyncGroup.Caption = Resources.Ribbon_Group_TeamFeedSync;
            _teamFeedSyncGroup.Controls.Add(_teamFeedSyncBox);
            _teamFeedSyncGroup.Id = "adxRibbonGroup_A9C30FE1-6661-4e1b-BA21-D35674C98AD8";
            _teamFeedSyncGroup.Ribbons = ADXRibbons.msrOutlookExplorer;
            _teamFeedSyncGroup.ImageTransparentColor = Color.Transparent;
            _teamFeedSyncGroup.ImageList = _addin.imageListForADXCommandBarIcons;
            _teamFeedSyncGroup.Image = 17;

            // Create team feed box.
            _teamFeedSyncBox.Controls.Add(_teamFeedSyncStatus);
            _teamFeedSyncBox.Id = "adxRibbonBox_A9790951-68AE-481d-9570-073B0F51B5C0";
            _teamFeedSyncBox.Ribbons = ADXRibbons.msrOutlookExplorer;
            _teamFeedSyncBox.BoxStyle = ADXRibbonXBoxStyle.ADXRibbonXBoxStyleHorizontal;

            // Create button for starting Sync.
            _teamFeedSyncStatus.Id = "adxRibbonButton_3F06B4CB-C3E3-46b3-AFAD-D3F3BF6CE268";
            _teamFeedSyncStatus.ImageList = _addin.imageListForADXCommandBarIcons;
            _teamFeedSyncStatus.ImageTransparentColor = Color.White;
            _teamFeedSyncStatus.Image = 3;
            _teamFeedSyncStatus.Visible = false;
            _teamFeedSyncStatus.Ribbons = ADXRibbons.msrOutlookExplorer;
            _teamFeedSyncStatus.ShowCaption = !localConf.ShowIconsOnlyInToolbar;
            _teamFeedSyncStatus.Size = ADXRibbonXControlSize.ADXRibbonXControlSizeRegular;
            _teamFeedSyncStatus.OnClick += delegate
            {
                OnSyncStatusClick();
            };

            // Create Layout group
            _layoutGroup.Caption = Resources.Ribbon_Group_Layout;
            _layoutGroup.Controls.Add(_layoutBox);
            _layoutGroup.Id = "adxRibbonGroup_4ca563b8f0dd4c9eb345f3d30aeaa93d";
            _layoutGroup.ImageTransparentColor = Color.Transparent;
            _layoutGroup.Ribbons = ADXRibbons.msrOutlookExplorer;
            _layoutGroup.ImageList = _addin.imageListForADXCommandBarIcons;
            _layoutGroup.Image = 0;

            // Create Layout box
            _layoutBox.BoxStyle = ADXRibbonXBoxStyle.ADXRibbonXBoxStyleHorizontal;
            // Menu order in the box follows the order of these Add calls, not the order in which
            // the menus are configured below.
            _layoutBox.Controls.Add(_contactBarMenu);
            _layoutBox.Controls.Add(_readerMenu);
            _layoutBox.Controls.Add(_taggerMenu);
            _layoutBox.Controls.Add(_tagFilterMenu);
            _layoutBox.Id = "adxRibbonBox_a47c9a90ecc942948ca65e498218a18c";
            _layoutBox.Ribbons = ADXRibbons.msrOutlookExplorer;

            // Create Tagger Position menu
            _taggerMenu.Caption = Resources.DorsarenToolbar_Tagger;
            _taggerMenu.Controls.Add(_taggerOff);
            _taggerMenu.Controls.Add(_taggerTopEmailList);
            _taggerMenu.Controls.Add(_taggerBottomEmailList);
            _taggerMenu.Id = "adxRibbonMenu_45228284ec784f77929bf90aa4972e23";
            _taggerMenu.ImageTransparentColor = Color.Transparent;
            _taggerMenu.Ribbons = ADXRibbons.msrOutlookExplorer;
            _taggerMenu.Size = ADXRibbonXControlSize.ADXRibbonXControlSizeRegular;
            _taggerMenu.ImageMso = "ToggleGroupByZone";

            // Create tagger-off button
            _taggerOff.Caption = Resources.DorsarenToolbar_InfoOffCaption;
            _taggerOff.Id = "adxRibbonCheckBox_4781C4C329CB4e48B1A0B32B0AD0D242";
            _taggerOff.Ribbons = ADXRibbons.msrOutlookExplorer;
            // TaggerViewMenuClick unboxes this Tag as TaggerPosition, so every check box in the
            // tagger menu must carry a TaggerPosition, not a layout value.
            _taggerOff.Tag = Dorsaren.Domain.Tagging.TaggerPosition.Off;
            _taggerOff.OnClick += TaggerViewMenuClick;

            // Create tagger top button
            _taggerOff.Tag = Dorsaren.Domain.Tagging.TaggerPosition.Off;
            _taggerTopEmailList.Caption = Resources.DorsarenToolbar_InfoTopSubPaneCaption;
            _taggerTopEmailList.Id = "adxRibbonCheckBox_0BDA9D5D72E84d3fB1C00C4899296489";
            _taggerTopEmailList.Ribbons = ADXRibbons.msrOutlookExplorer;
            _taggerTopEmailList.Tag = Dorsaren.Domain.Tagging.TaggerPosition.TopEmailsList;
            _taggerTopEmailList.OnClick += TaggerViewMenuClick;

            // Create tagger bottom button
            _taggerTopEmailList.Tag = Dorsaren.Domain.Tagging.TaggerPosition.TopEmailsList;
            _taggerBottomEmailList.Caption = Resources.DorsarenToolbar_InfoBottomSubPaneCaption;
            _taggerBottomEmailList.Id = "adxRibbonCheckBox_83EB9D174B7D4c26AF867203DD056D15";
            _taggerBottomEmailList.Ribbons = ADXRibbons.msrOutlookExplorer;
            _taggerBottomEmailList.Tag = Dorsaren.Domain.Tagging.TaggerPosition.BottomEmailsList;
            _taggerBottomEmailList.OnClick += TaggerViewMenuClick;

            // Presses the menu item that matches the stored setting. The setting is stored as a
            // number and cast to TaggerPosition. For example, a stored BottomEmailsList presses
            // only _taggerBottomEmailList and releases Off and Top.
            SetTaggerPositionSelectedButton((TaggerPosition)localConf.TaggerPosition);

            // Create reader menu
            _readerMenu.Caption = Resources.DorsarenToolbar_ReaderCaption;
            _readerMenu.Controls.Add(_readerOff);
            _readerMenu.Controls.Add(_readerFloating);
            _readerMenu.Controls.Add(_readerLeftEmailList);
            _readerMenu.Controls.Add(_readerTopEmailList);
            _readerMenu.Controls.Add(_readerBottomEmailList);
            _readerMenu.Controls.Add(_readerRightEmailList);
            _readerMenu.Controls.Add(_readerBottomNavigationPane);
            _readerMenu.Controls.Add(_readerBottomToDoBar);
            _readerMenu.Id = "adxRibbonMenu_9f4aecbae6764810bf4a0466038d3ede";
            _readerMenu.ImageTransparentColor = Color.Transparent;
            _readerMenu.Ribbons = ADXRibbons.msrOutlookExplorer;
            _readerMenu.Size = ADXRibbonXControlSize.ADXRibbonXControlSizeRegular;
            _readerMenu.ImageMso = "MenuPreviewPane";

            // Create reader off button
            _readerOff.Caption = Resources.DorsarenToolbar_InfoOffCaption;
            _readerOff.Id = "adxRibbonCheckBox_d428b935cf36482393dc2abc8143ab7e";
            _readerOff.Ribbons = ADXRibbons.msrOutlookExplorer;
            // Unknown stands for "off". SetDorsarenReaderPaneViewState treats Unknown as the off
            // state as well.
            _readerOff.Tag = ADXOlExplorerLayout.Unknown;
            _readerOff.OnClick += ReaderMenuClick;

            // Create reader floating button
            _readerFloating.Caption = Resources.DorsarenToolbar_ReaderFloatingCaption;
            _readerFloating.Id = "adxRibbonCheckBox_6908efcdab0e4b8a9467421801b52494";
            _readerFloating.Ribbons = ADXRibbons.msrOutlookExplorer;
            // A ViewSubControlPosition value is carried inside an ADXOlExplorerLayout.
            // SetDorsarenReaderPaneViewState compares with the same cast, so the two casts must
            // stay identical.
            _readerFloating.Tag = (ADXOlExplorerLayout)Dorsaren.UI.Controls.ViewSubControlPosition.Floating;
            _readerFloating.OnClick += ReaderMenuClick;

            // Create reader left email list button
            _readerLeftEmailList.Caption = Resources.DorsarenToolbar_InfoLeftSubPaneCaption;
            _readerLeftEmailList.Id = "adxRibbonCheckBox_3A22E911CD3646979484A22F9BA927F3";
            _readerLeftEmailList.Ribbons = ADXRibbons.msrOutlookExplorer;
            // ReaderMenuClick passes this layout value unchanged to
            // formsManagerHandler.ShowExplorerReader.
            _readerLeftEmailList.Tag = ADXOlExplorerLayout.LeftSubpane;
            _readerLeftEmailList.OnClick += ReaderMenuClick;

            // Create reader top email list button
            _readerTopEmailList.Caption = Resources.DorsarenToolbar_InfoTopSubPaneCaption;
            _readerTopEmailList.Id = "adxRibbonCheckBox_4749C8E1538D4922A239828EE9517D44";
            _readerTopEmailList.Ribbons = ADXRibbons.msrOutlookExplorer;
            _readerTopEmailList.Tag = ADXOlExplorerLayout.TopSubpane;
            _readerTopEmailList.OnClick += ReaderMenuClick;

            // Create reader bottom email list button
            _readerBottomEmailList.Caption = Resources.DorsarenToolbar_InfoBottomSubPaneCaption;
            _readerBottomEmailList.Id = "adxRibbonCheckBox_B09B8E313410405780DEF8CFECC3BE10";
            _readerBottomEmailList.Ribbons = ADXRibbons.msrOutlookExplorer;
            _readerBottomEmailList.Tag = ADXOlExplorerLayout.BottomSubpane;
            _readerBottomEmailList.OnClick += ReaderMenuClick;

            // Create reader right email list button
            _readerRightEmailList.Caption = Resources.DorsarenToolbar_InfoRightSubPaneCaption;
            _readerRightEmailList.Id = "adxRibbonCheckBox_0CD5F5FA70EF4e8cB69BE90022A895B4";
            _readerRightEmailList.Ribbons = ADXRibbons.msrOutlookExplorer;
            _readerRightEmailList.Tag = ADXOlExplorerLayout.RightSubpane;
            _readerRightEmailList.OnClick += ReaderMenuClick;

            // Create reader bottom navigation pane button
            _readerBottomNavigationPane.Caption = Resources.DorsarenToolbar_InfoBottomNavigationPaneCaption;
            _readerBottomNavigationPane.Id = "adxRibbonCheckBox_1A48E9534F274d07ADAAB5BCB3EE745C";
            _readerBottomNavigationPane.Ribbons = ADXRibbons.msrOutlookExplorer;
            _readerBottomNavigationPane.Tag = ADXOlExplorerLayout.BottomNavigationPane;
            _readerBottomNavigationPane.OnClick += ReaderMenuClick;

            // Create reader bottom to do bar button
            _readerBottomToDoBar.Caption = Resources.DorsarenToolbar_InfoBottomTodoBarCaption;
            _readerBottomToDoBar.Id = "adxRibbonCheckBox_664472FF-8EDD-4795-AED3-E3EF5002872B";
            _readerBottomToDoBar.Ribbons = ADXRibbons.msrOutlookExplorer;
            _readerBottomToDoBar.Tag = ADXOlExplorerLayout.BottomTodoBar;

	        _readerBottomToDoBar.OnClick += ReaderMenuClick;

            // Create Filter view menu
            _tagFilterMenu.Caption = Resources.DorsarenToolBar_TagFilter;
            _tagFilterMenu.Controls.Add(_tagFilterOpenButton);
            _tagFilterMenu.Controls.Add(_tagFilterMenuSep);
            _tagFilterMenu.Controls.Add(_tagFilterViewMenu);
            _tagFilterMenu.Id = "adxRibbonMenu_6999946f71e840a9b1997a6a09db68e8";
            _tagFilterMenu.ImageTransparentColor = Color.Transparent;
            _tagFilterMenu.Ribbons = ADXRibbons.msrOutlookExplorer;
            _tagFilterMenu.Size = ADXRibbonXControlSize.ADXRibbonXControlSizeRegular;
            _tagFilterMenu.ImageMso = "FilterView";

            // Create filter open button
            _tagFilterOpenButton.Caption = Resources.DorsarenToolbar_FilterHideCaption;
            _tagFilterOpenButton.Id = "adxRibbonButton_1D037F89-6426-4a4b-8808-002CDD8EAED3";
            _tagFilterOpenButton.ImageTransparentColor = Color.Transparent;
            _tagFilterOpenButton.Ribbons = ADXRibbons.msrOutlookExplorer;
            _tagFilterOpenButton.ImageMso = "FilterView";
            // ToggleButton makes the ribbon draw a pressed state. Clicks go to the same handler as
            // every filter toolbar button, and the pressed look is set afterwards by
            // SetFilterButtonDown and SetFilterButtonUp.
            _tagFilterOpenButton.ToggleButton = true;
            _tagFilterOpenButton.OnClick += TagFilterOpenButtonOnClick;

            // Create filter separator
            _tagFilterMenuSep.Id = "adxRibbonMenuSeparator_8730FCCEEA6A491c92ABABE27F92D554";
            _tagFilterMenuSep.Ribbons = ADXRibbons.msrOutlookExplorer;

            // Create filter view menu
            _tagFilterViewMenu.Caption = Resources.DorsarenToolbar_LocationPopupCaption;
            _tagFilterViewMenu.Controls.Add(_tagFilterLeftEmailList);
            _tagFilterViewMenu.Controls.Add(_tagFilterTopEmailList);
            _tagFilterViewMenu.Controls.Add(_tagFilterBottomEmailList);
            _tagFilterViewMenu.Controls.Add(_tagFilterRightEmailList);
            _tagFilterViewMenu.Controls.Add(_tagFilterBottomNavigationPane);
            _tagFilterViewMenu.Controls.Add(_tagFilterBottomToDoBar);
            _tagFilterViewMenu.Id = "adxRibbonMenu_4A4F01A0E09B416f952DA1567250A3A8";
            _tagFilterViewMenu.ImageTransparentColor = Color.Transparent;
            _tagFilterViewMenu.Ribbons = ADXRibbons.msrOutlookExplorer;

            // Create filter left email list button
            _tagFilterLeftEmailList.Caption = Resources.DorsarenToolbar_InfoLeftSubPaneCaption;
            _tagFilterLeftEmailList.Id = "adxRibbonCheckBox_85D2C00D-3080-468d-8438-E46C7215BC25";
            _tagFilterLeftEmailList.Ribbons = ADXRibbons.msrOutlookExplorer;
            _tagFilterLeftEmailList.Tag = ADXOlExplorerLayout.LeftSubpane;
            _tagFilterLeftEmailList.OnClick += TagFilterPositionClick;

            // Create filter top email list button
            _tagFilterTopEmailList.Caption = Resources.DorsarenToolbar_InfoTopSubPaneCaption;
            _tagFilterTopEmailList.Id = "adxRibbonCheckBox_E635D6FC-EE0D-446b-BFDD-933317A2ACB3";
            _tagFilterTopEmailList.Ribbons = ADXRibbons.msrOutlookExplorer;
            _tagFilterTopEmailList.Tag = ADXOlExplorerLayout.TopSubpane;
            _tagFilterTopEmailList.OnClick += TagFilterPositionClick;

            // Create filter bottom email list button
            _tagFilterBottomEmailList.Caption = Resources.DorsarenToolbar_InfoBottomSubPaneCaption;
            _tagFilterBottomEmailList.Id = "adxRibbonCheckBox_9031AE02-3BE2-4e3d-AA2F-0272F28EF7F8";
            _tagFilterBottomEmailList.Ribbons = ADXRibbons.msrOutlookExplorer;
            _tagFilterBottomEmailList.Tag = ADXOlExplorerLayout.BottomSubpane;
            _tagFilterBottomEmailList.OnClick += TagFilterPositionClick;

            // Create filter right email list button
            _tagFilterRightEmailList.Caption = Resources.DorsarenToolbar_InfoRightSubPaneCaption;
            _tagFilterRightEmailList.Id = "adxRibbonCheckBox_22EDC36B-57A8-42bf-A0AE-776F35CC1858";
            _tagFilterRightEmailList.Ribbons = ADXRibbons.msrOutlookExplorer;
            _tagFilterRightEmailList.Tag = ADXOlExplorerLayout.RightSubpane;
            _tagFilterRightEmailList.OnClick += TagFilterPositionClick;

            // Create filter navigation pane button
            _tagFilterBottomNavigationPane.Caption = Resources.DorsarenToolbar_InfoBottomNavigationPaneCaption;
            _tagFilterBottomNavigationPane.Id = "adxRibbonCheckBox_BDC66FA5-E519-483f-BDD6-C7C419CDBF33";
            _tagFilterBottomNavigationPane.Ribbons = ADXRibbons.msrOutlookExplorer;
            _tagFilterBottomNavigationPane.Tag = ADXOlExplorerLayout.BottomNavigationPane;
            _tagFilterBottomNavigationPane.OnClick += TagFilterPositionClick;

            // Create filter bottom to do bar button
            _tagFilterBottomToDoBar.Caption = Resources.DorsarenToolbar_InfoBottomTodoBarCaption;
            _tagFilterBottomToDoBar.Id = "adxRibbonCheckBox_5E03338E-3851-41c6-9F96-0D422BC24CE3";
            _tagFilterBottomToDoBar.Ribbons = ADXRibbons.msrOutlookExplorer;
            _tagFilterBottomToDoBar.Tag = ADXOlExplorerLayout.BottomTodoBar;
            _tagFilterBottomToDoBar.OnClick += TagFilterPositionClick;

            // Create contact bar menu
            _contactBarMenu.Caption = Resources.DorsarenToolbar_InfoCaption;
            _contactBarMenu.Controls.Add(_contactBarOff);
            _contactBarMenu.Controls.Add(_contactBarLeftEmailList);
            _contactBarMenu.Controls.Add(_contactBarTopEmailList);
            _contactBarMenu.Controls.Add(_contactBarBottomEmailList);
            _contactBarMenu.Controls.Add(_contactBarRightEmailList);
            _contactBarMenu.Controls.Add(_contactBarBottomNavigationPane);
            _contactBarMenu.Controls.Add(_contactBarBottomToDoBar);
            _contactBarMenu.Id = "adxRibbonMenu_6d04b2675a384d22a3d638c1ee559934";
            _contactBarMenu.ImageTransparentColor = Color.Transparent;
            _contactBarMenu.Ribbons = ADXRibbons.msrOutlookExplorer;
            _contactBarMenu.Size = ADXRibbonXControlSize.ADXRibbonXControlSizeRegular;
            _contactBarMenu.ImageMso = "MenuToDoBar";

            // Create contact bar off button
            _contactBarOff.Caption = Resources.DorsarenToolbar_InfoOffCaption;
            _contactBarOff.Id = "adxRibbonCheckBox_658e4f2fbd2f482f834a7ec817a32b99";
            _contactBarOff.Ribbons = ADXRibbons.msrOutlookExplorer;
            // Unknown means the contact bar is off. SetDorsarenInfoPaneViewState tests for Unknown
            // to press this item.
            _contactBarOff.Tag = ADXOlExplorerLayout.Unknown;
            _contactBarOff.OnClick += ContactBarMenuClick;

            // Create left email list button
            _contactBarLeftEmailList.Caption = Resources.DorsarenToolbar_InfoLeftSubPaneCaption;
            _contactBarLeftEmailList.Id = "adxRibbonCheckBox_3f1464d7e0a941dd95d53d8ac165ac21";
            _contactBarLeftEmailList.Ribbons = ADXRibbons.msrOutlookExplorer;
            // ContactBarMenuClick passes this layout value to
            // formsManagerHandler.ShowExplorerContactInfo.
            _contactBarLeftEmailList.Tag = ADXOlExplorerLayout.LeftSubpane;
            _contactBarLeftEmailList.OnClick += ContactBarMenuClick;

            // Create top email list button
            _contactBarTopEmailList.Caption = Resources.DorsarenToolbar_InfoTopSubPaneCaption;
            _contactBarTopEmailList.Id = "adxRibbonCheckBox_283e449b5cfe492f9c0a637bdbb0cb00";
            _contactBarTopEmailList.Ribbons = ADXRibbons.msrOutlookExplorer;
            _contactBarTopEmailList.Tag = ADXOlExplorerLayout.TopSubpane;
            _contactBarTopEmailList.OnClick += ContactBarMenuClick;

            // Create bottom email list button
            _contactBarBottomEmailList.Caption = Resources.DorsarenToolbar_InfoBottomSubPaneCaption;
            _contactBarBottomEmailList.Id = "adxRibbonCheckBox_0d8ba02389084d8fba58244b16da0bf3";
            _contactBarBottomEmailList.Ribbons = ADXRibbons.msrOutlookExplorer;
            _contactBarBottomEmailList.Tag = ADXOlExplorerLayout.BottomSubpane;
            _contactBarBottomEmailList.OnClick += ContactBarMenuClick;

            // Create right email list button
            _contactBarRightEmailList.Caption = Resources.DorsarenToolbar_InfoRightSubPaneCaption;
            _contactBarRightEmailList.Id = "adxRibbonCheckBox_2929f1f1400f4e7d9c25f6498d0f686d";
            _contactBarRightEmailList.Ribbons = ADXRibbons.msrOutlookExplorer;
            _contactBarRightEmailList.Tag = ADXOlExplorerLayout.RightSubpane;
            _contactBarRightEmailList.OnClick += ContactBarMenuClick;

            // Create bottom navigation pane button
            _contactBarBottomNavigationPane.Caption = Resources.DorsarenToolbar_InfoBottomNavigationPaneCaption;
            _contactBarBottomNavigationPane.Id = "adxRibbonCheckBox_08AFE78FD70640adBEE73AAF96041397";
            _contactBarBottomNavigationPane.Ribbons = ADXRibbons.msrOutlookExplorer;
            _contactBarBottomNavigationPane.Tag = ADXOlExplorerLayout.BottomNavigationPane;
            _contactBarBottomNavigationPane.OnClick += ContactBarMenuClick;

            // Create bottom todo bar button
            _contactBarBottomToDoBar.Caption = Resources.DorsarenToolbar_InfoBottomTodoBarCaption;
            _contactBarBottomToDoBar.Id = "adxRibbonCheckBox_E51184FC-7C53-4489-961E-AA966A6A47E0";
            _contactBarBottomToDoBar.Ribbons = ADXRibbons.msrOutlookExplorer;
            _contactBarBottomToDoBar.Tag = ADXOlExplorerLayout.BottomTodoBar;
            _contactBarBottomToDoBar.OnClick += ContactBarMenuClick;

            // Subscribed last, after every field control exists, because the handler touches the
            // tagger check boxes and all button lists and needs them to be non-null.
            localConf.PropertyChanged += Settings_PropertyChanged;
        }

        /// <summary>
        /// Adds the add-in group to one built-in explorer tab. Setting IdMso points the tab at that
        /// existing tab instead of creating a new one. Box 1 gets search, filter and tagger, plus
        /// upgrade on Mail. Box 2 gets the reader when createReader is true, then status, plus sync
        /// on Mail.
        /// </summary>
        private void CreateStandardButtons(ApplicationConfiguration localConf, string idMso, string idTab, string idGroup, bool createReader)
        {
            // These containers are local. After this method returns, only the buttons registered
            // in the lists, or held in fields, can still be reached from this class.
            var tab = new ADXRibbonTab(_addin.GetContainer());
            var group = new ADXRibbonGroup(_addin.GetContainer());
            var box1 = new ADXRibbonBox(_addin.GetContainer());
            var box2 = new ADXRibbonBox(_addin.GetContainer());

            // Create tab
            tab.Caption = Resources.EM_MessageBox_DefaultCaption;
            tab.Controls.Add(group);
            tab.Id = idTab;
            tab.IdMso = idMso;
            tab.Ribbons = ADXRibbons.msrOutlookExplorer;

            // Create group
            group.Caption = Resources.EM_MessageBox_DefaultCaption;
            group.Controls.Add(box1);
            group.Controls.Add(box2);
            group.Id = idGroup;
            group.ImageTransparentColor = Color.Transparent;
            group.Ribbons = ADXRibbons.msrOutlookExplorer;

            // Create box1
            box1.Controls.Add(CreateSearchButton(localConf, "adxRibbonButton_" + Guid.NewGuid(), ADXRibbonXControlSize.ADXRibbonXControlSizeLarge));
            box1.Controls.Add(CreateTagFilterButton(localConf, "adxRibbonButton_" + Guid.NewGuid()));
            box1.Controls.Add(CreateTaggerButton(localConf, "adxRibbonButton_" + Guid.NewGuid()));

            // Create box2
            if (createReader)
            {
                box2.Controls.Add(CreateReaderButton(localConf, "adxRibbonButton_" + Guid.NewGuid()));
            }
            box2.Controls.Add(CreateStatusButton(localConf, "adxRibbonButton_" + Guid.NewGuid()));
            // CreateUpgradeButton and CreateSyncButton configure the single fields
            // _upgradeToProHome and _teamFeedSyncStatusHome rather than new buttons, so they are
            // used for one tab only. The "TabMail" test picks that tab.
            if (idMso == "TabMail")
            {
                box1.Controls.Add(CreateUpgradeButton(localConf, "adxRibbonButton_" + Guid.NewGuid()));
                box2.Controls.Add(CreateSyncButton(localConf, "adxRibbonButton_" + Guid.NewGuid()));
            }
            // Boxes also get random Ids. Both are horizontal, so their buttons line up in a row
            // inside the group.
            box1.Id = "adxRibbonBox_" + Guid.NewGuid();
            box1.Ribbons = ADXRibbons.msrOutlookExplorer;
            box1.BoxStyle = ADXRibbonXBoxStyle.ADXRibbonXBoxStyleHorizontal;
            box2.Id = "adxRibbonBox_" + Guid.NewGuid();
            box2.Ribbons = ADXRibbons.msrOutlookExplorer;
            box2.BoxStyle = ADXRibbonXBoxStyle.ADXRibbonXBoxStyleHorizontal;
        }

        /// <summary>
        /// Configures and returns the existing _upgradeToProHome field instead of a new button. Its
        /// visibility is later set by RefreshExplorerCommandBar to match _upgradeToPro.
        /// </summary>
        private ADXRibbonButton CreateUpgradeButton(ApplicationConfiguration localConf, string id)
        {
            _upgradeToProHome.Id = id;
            _upgradeToProHome.Caption = Resources.DorsarenToolbar_UpgradeToPro;
            _upgradeToProHome.ImageMso = "NeedPassword";
            _upgradeToProHome.Ribbons = ADXRibbons.msrOutlookExplorer;
            _upgradeToProHome.ShowCaption = !localConf.ShowIconsOnlyInToolbar;
            _upgradeToProHome.Size = ADXRibbonXControlSize.ADXRibbonXControlSizeRegular;
            _upgradeToProHome.OnClick += delegate
                                         {
                                             ShowActivationForm();
                                         };
            _upgradeToProHome.ScreenTip = Resources.DorsarenToolbar_UpgradeToProTooltip;
            return _upgradeToProHome;
        }

        /// <summary>
        /// Configures the existing _teamFeedSyncStatusHome field. It starts hidden with the shared
        /// image entry 3, and SetSyncStatusInfo supplies its caption, tip and visibility.
        /// </summary>
        private ADXRibbonButton CreateSyncButton(ApplicationConfiguration localConf, string id)
        {
            _teamFeedSyncStatusHome.Id = id;
            _teamFeedSyncStatusHome.ImageList = _addin.imageListForADXCommandBarIcons;
            _teamFeedSyncStatusHome.ImageTransparentColor = Color.White;
            _teamFeedSyncStatusHome.Image = 3;
            _teamFeedSyncStatusHome.Visible = false;
            _teamFeedSyncStatusHome.Ribbons = ADXRibbons.msrOutlookExplorer;
            _teamFeedSyncStatusHome.ShowCaption = !localConf.ShowIconsOnlyInToolbar;
            _teamFeedSyncStatusHome.Size = ADXRibbonXControlSize.ADXRibbonXControlSizeRegular;
            // Clicks run the same action as the add-in tab sync button.
            _teamFeedSyncStatusHome.OnClick += delegate { OnSyncStatusClick(); };
            return _teamFeedSyncStatusHome;
        }

        /// <summary>
        /// Makes a new status button for each call and registers it in _statusButtons, so one
        /// configuration change reaches all seven copies. It uses a built-in icon, and its
        /// visibility comes from ShowStatusInToolbar.
        /// </summary>
        private ADXRibbonButton CreateStatusButton(ApplicationConfiguration localConf, string id)
        {
            var button = new ADXRibbonButton(_addin.GetContainer());
            button.Caption = Resources.DorsarenToolbar_TeamFeedStatus;
            button.Id = id;
            button.ImageMso = "ReplyWithInstantMessage";
            button.Ribbons = ADXRibbons.msrOutlookExplorer;
            button.ScreenTip = Resources.DorsarenToolbar_StatusToolTip;
            button.ShowCaption = !localConf.ShowIconsOnlyInToolbar;
            button.Size = ADXRibbonXControlSize.ADXRibbonXControlSizeRegular;
            button.Visible = localConf.ShowStatusInToolbar;
            button.OnClick += StatusButtonOnClick;
            _statusButtons.Add(button);
            return button;
        }

        /// <summary>
        /// Makes a new toggle-style filter button and registers it in _tagFilterButtons so the
        /// filter state methods press and release every copy. The screen tip appends the configured
        /// shortcut in parentheses; for example, a tip text T and shortcut S give "T (S)".
        /// </summary>
        private ADXRibbonButton CreateTagFilterButton(ApplicationConfiguration localConf, string id)
        {
            var button = new ADXRibbonButton(_addin.GetContainer());
            button.Caption = Resources.DorsarenToolBar_Filter;
			button.ToggleButton = true;
			button.Id = id;
            button.ImageMso = "FilterView";
            button.Ribbons = ADXRibbons.msrOutlookExplorer;
            button.ScreenTip = Resources.DorsarenToolBar_FilterToolTip + " (" + _addin.Configuration.FilterKeyboardShortcut + ")";
            button.ShowCaption = !localConf.ShowIconsOnlyInToolbar;
            button.Size = ADXRibbonXControlSize.ADXRibbonXControlSizeRegular;
            button.Visible = localConf.ShowFilterInToolbar;
            // Shares its handler with _tagFilterOpenButton, so a click on any copy toggles the
            // same explorer filter.
            button.OnClick += TagFilterOpenButtonOnClick;
            _tagFilterButtons.Add(button);
            return button;
        }

        /// <summary>
        /// Makes a new reader button and registers it in _readerButtons. It uses image entry 13
        /// with white as the transparent color, and its screen tip carries the conversation
        /// shortcut in parentheses.
        /// </summary>
        private ADXRibbonButton CreateReaderButton(ApplicationConfiguration localConf, string id)
        {
            var button = new ADXRibbonButton(_addin.GetContainer());
            button.Caption = Resources.DorsarenToolbar_ReaderButtonCaption;
            button.Id = id;
            button.ImageList = _addin.imageListForADXCommandBarIcons;
            button.ImageTransparentColor = Color.White;
            button.Image = 13;
            button.Ribbons = ADXRibbons.msrOutlookExplorer;
            button.ScreenTip = Resources.DorsarenToolbar_ConversationAltToolTip + " (" + _addin.Configuration.ConversationKeyboardShortcut + ")";
            button.ShowCaption = !localConf.ShowIconsOnlyInToolbar;
            button.Size = ADXRibbonXControlSize.ADXRibbonXControlSizeRegular;
            button.Visible = localConf.ShowReaderInToolbar;
            button.OnClick += OpenReaderButtonOnClick;
            _readerButtons.Add(button);
            return button;
        }

        /// <summary>
        /// Makes a new search button and registers it in _searchButtons. Size is a parameter
        /// because the built-in tabs use the large size while the add-in tab uses the regular one.
        /// </summary>
        private ADXRibbonButton CreateSearchButton(ApplicationConfiguration localConf, string id, ADXRibbonXControlSize size)
        {
            var button = new ADXRibbonButton(_addin.GetContainer());
            button.Caption = Resources.DorsarenToolBar_Search;
            button.Id = id;
            button.ImageMso = "InstantSearch";
            button.Ribbons = ADXRibbons.msrOutlookExplorer;
            button.ScreenTip = Resources.DorsarenToolBar_SearchToolTip + " (" + _addin.Configuration.QuickSearchKeyboardShortcut + ")";
            button.ShowCaption = !localConf.ShowIconsOnlyInToolbar;
            button.Size = size;
            button.Visible = localConf.ShowSearchInToolbar;
            button.OnClick += _searchButton_OnClick;
            _searchButtons.Add(button);
            return button;
        }

        /// <summary>
        /// Makes a new tagger button and registers it in _taggerButtons. It uses image entry 14,
        /// and its screen tip carries the tagger shortcut, which RefreshTooltipsFromConfiguration
        /// rebuilds.
        /// </summary>
        private ADXRibbonButton CreateTaggerButton(ApplicationConfiguration localConf, string id)
        {
            var button = new ADXRibbonButton(_addin.GetContainer());
            button.Caption = Resources.DorsarenToolbar_TaggerButtonCaption;
            button.Id = id;
            button.ImageList = _addin.imageListForADXCommandBarIcons;
            button.ImageTransparentColor = Color.White;
            button.Image = 14;
            button.Ribbons = ADXRibbons.msrOutlookExplorer;
            button.ScreenTip = Resources.DorsarenToolbar_TaggerButtonTooltip + " (" + _addin.Configuration.TaggerKeyboardShortcut + ")";
            button.ShowCaption = !localConf.ShowIconsOnlyInToolbar;
            button.Size = ADXRibbonXControlSize.ADXRibbonXControlSizeRegular;
            button.Visible = localConf.ShowTaggerButtonInToolbar;
            button.OnClick += TaggerButtonOnOnClick;
            _taggerButtons.Add(button);
            return button;
        }

        /// <summary>
        /// Ignores the sender and the pressed flag and opens the status message window through the
        /// base class helper.
        /// </summary>
        private void StatusButtonOnClick(object sender, IRibbonControl control, bool pressed)
        {
            ShowStatusMessageWindow(null, false);
        }

        /// <summary>
        /// The ribbon unchecks a check box when its pressed item is clicked again, so the handler
        /// re-presses it. The item therefore acts like a radio choice that cannot be cleared. The
        /// other items are not released here; SetDorsarenFilterPanePositionState sets all of them
        /// from one position.
        /// </summary>
        private void TagFilterPositionClick(object sender, IRibbonControl control, bool pressed)
        {
            var cb = sender as ADXRibbonCheckBox;
            if (cb != null)
            {
                if (!pressed) cb.Pressed = true;
                // Unboxes the layout value stored in Tag during InitializeComponents, then asks
                // the forms manager to move the filter pane there, passing true as the second
                // argument.
                var position = (ADXOlExplorerLayout)cb.Tag;
                _addin.formsManagerHandler.SetExplorerFilterPosition(position, true);
            }
        }

        /// <summary>
        /// Shared by the filter menu toggle and every filter toolbar button. The pressed argument
        /// is ignored, and the toggle is left to the forms manager. The visual pressed state
        /// follows only when SetFilterButtonDown or SetFilterButtonUp is called.
        /// </summary>
        private void TagFilterOpenButtonOnClick(object sender, IRibbonControl control, bool pressed)
        {
            if (_addin != null)
            {
                _addin.formsManagerHandler.ToggleExplorerFilter();
            }
        }

        /// <summary>
        /// Same re-press approach as the other menu handlers. For example, clicking an already
        /// pressed Top item delivers pressed as false, the item is pressed again, and
        /// SetTaggerPosition still receives TopEmailsList.
        /// </summary>
        private void TaggerViewMenuClick(object sender, IRibbonControl control, bool pressed)
        {
            var cb = sender as ADXRibbonCheckBox;
            if (cb != null)
            {
                if (!pressed) cb.Pressed = true;
                var position = (TaggerPosition)cb.Tag;
                SetTaggerPosition(position);
            }
        }

        /// <summary>
        /// The reader button opens the floating conversation reader through the base class, passing
        /// false.
        /// </summary>
        private void OpenReaderButtonOnClick(object sender, IRibbonControl control, bool pressed)
        {
            OpenFloatingConversationReader(false);
        }

        /// <summary>
        /// Forwards the clicked reader position to the forms manager. Unknown stands for off, and
        /// the floating item carries the cast ViewSubControlPosition value, so both reach
        /// ShowExplorerReader like any other position.
        /// </summary>
        private void ReaderMenuClick(object sender, IRibbonControl control, bool pressed)
        {
            var cb = sender as ADXRibbonCheckBox;
            if (cb != null)
            {
                if (!pressed) cb.Pressed = true;
                var position = (ADXOlExplorerLayout)cb.Tag;
                _addin.formsManagerHandler.ShowExplorerReader(position, true);
            }
        }

        /// <summary>
        /// Same pattern for the contact bar: re-press the clicked item so it stays selected, then
        /// show the contact info pane at the layout stored in its Tag.
        /// </summary>
        private void ContactBarMenuClick(object sender, IRibbonControl control, bool pressed)
        {
            var cb = sender as ADXRibbonCheckBox;
            if (cb != null)
            {
                if (!pressed) cb.Pressed = true;
                var position = (ADXOlExplorerLayout)cb.Tag;
                _addin.formsManagerHandler.ShowExplorerContactInfo(position, true);
            }
        }

        /// <summary>
        /// Passes the clicked button on as the sender to the base class search action.
        /// </summary>
        private void _searchButton_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            ShowSearch(sender);
        }

        /// <summary>
        /// Runs on any configuration property change without checking e.PropertyName. It reapplies
        /// visibility and captions to all buttons, re-reads the tagger position, presses the
        /// matching menu item, and then tells the forms manager to show or hide the embedded tagger
        /// for that position.
        /// </summary>
        private void Settings_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            SyncToolbarButtonsToConfiguration();
            var taggerPosition = (TaggerPosition)ApplicationConfiguration.GetInstance().TaggerPosition;
            SetTaggerPositionSelectedButton(taggerPosition);
            _addin.formsManagerHandler.ChangeEmbeddedTaggerVisibility(taggerPosition);
        }

        /// <summary>
        /// Each item is pressed only when it equals the given position, so at most one item ends up
        /// pressed. A value outside the three shown releases all of them.
        /// </summary>
        private void SetTaggerPositionSelectedButton(TaggerPosition taggerPosition)
        {
            _taggerOff.Pressed = taggerPosition == TaggerPosition.Off;
            _taggerTopEmailList.Pressed = taggerPosition == TaggerPosition.TopEmailsList;
            _taggerBottomEmailList.Pressed = taggerPosition == TaggerPosition.BottomEmailsList;
        }

        /// <summary>
        /// Reapplies visibility and caption display from the current configuration. Button groups
        /// that appear on several tabs follow their own Show...InToolbar flag through their lists.
        /// Mute follows ShowMuteInToolbar. The remaining single buttons get true for visibility.
        /// </summary>
        private void SyncToolbarButtonsToConfiguration()
        {
            Log.Info("SyncToolbarButtonsToConfiguration");
            var configuration = ApplicationConfiguration.GetInstance();
            SetButtonsState(_taggerButtons, configuration.ShowTaggerButtonInToolbar, !configuration.ShowIconsOnlyInToolbar);
            SetButtonsState(_searchButtons, configuration.ShowSearchInToolbar, !configuration.ShowIconsOnlyInToolbar);
            SetButtonsState(_readerButtons, configuration.ShowReaderInToolbar, !configuration.ShowIconsOnlyInToolbar);
            SetButtonsState(_tagFilterButtons, configuration.ShowFilterInToolbar, !configuration.ShowIconsOnlyInToolbar);
            SetButtonsState(_statusButtons, configuration.ShowStatusInToolbar, !configuration.ShowIconsOnlyInToolbar);
            SetButtonState(_muteConversation, configuration.ShowMuteInToolbar, !configuration.ShowIconsOnlyInToolbar);
            // Visibility is passed as true, so for these buttons only the icons-only setting from
            // configuration has an effect here.
            SetButtonState(_autoAssignTags, true, !configuration.ShowIconsOnlyInToolbar);
            SetButtonState(_config, true, !configuration.ShowIconsOnlyInToolbar);
            SetButtonState(_upgradeToPro, true, !configuration.ShowIconsOnlyInToolbar);
            SetButtonState(_upgradeToProHome, true, !configuration.ShowIconsOnlyInToolbar);
            SetButtonState(_requestSupport, true, !configuration.ShowIconsOnlyInToolbar);
            SetButtonState(_reportProblem, true, !configuration.ShowIconsOnlyInToolbar);
            SetButtonState(_checkForUpdates, true, !configuration.ShowIconsOnlyInToolbar);
            SetButtonState(_feedback, true, !configuration.ShowIconsOnlyInToolbar);
            SetButtonState(_help, true, !configuration.ShowIconsOnlyInToolbar);
            SetButtonState(_about, true, !configuration.ShowIconsOnlyInToolbar);
            SetButtonState(_teamFeedLogin, true, !configuration.ShowIconsOnlyInToolbar);
            SetButtonState(_teamFeedConfig, true, !configuration.ShowIconsOnlyInToolbar);
            SetButtonState(_teamFeedOnline, true, !configuration.ShowIconsOnlyInToolbar);
            SetButtonState(_teamFeedAbout, true, !configuration.ShowIconsOnlyInToolbar);
            SetButtonState(_teamFeedActivate, true, !configuration.ShowIconsOnlyInToolbar);
            SetButtonState(_teamFeedSyncStatus, true, !configuration.ShowIconsOnlyInToolbar);
        }

        /// <summary>
        /// Applies one visibility and one caption setting to every button in the list. An empty
        /// list leaves nothing changed.
        /// </summary>
        private void SetButtonsState(System.Collections.Generic.List<ADXRibbonButton> buttons, bool visible, bool showCaption)
        {
            foreach (var button in buttons)
            {
                SetButtonState(button, visible, showCaption);
            }
        }

        /// <summary>
        /// Sets both properties in one place, which every visibility and caption update in this
        /// class goes through.
        /// </summary>
        private void SetButtonState(ADXRibbonButton adxRibbonButton, bool visible, bool showCaption)
        {
            adxRibbonButton.Visible = visible;
            adxRibbonButton.ShowCaption = showCaption;
        }

        /// <summary>
        /// The tagger toolbar button always opens the tagger with suggestions, whatever the
        /// configured tagger position. ShowTagger, by contrast, chooses according to the position.
        /// </summary>
        private void TaggerButtonOnOnClick(object sender, IRibbonControl control, bool pressed)
        {
            OpenTaggerWithSuggestions();
        }

        public ADXCommandBarButton StatusMessageButton
        {
            get
            {
                return null;
            }
        }

        public bool Created
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gives read access to the add-in tab that InitializeComponents built.
        /// </summary>
        public ADXRibbonTab DorsarenTab
        {
            get
            {
                return _dorsarenTab;
            }
        }

        /// <summary>
        /// Presses the contact bar item that equals the given position and releases the others it
        /// sets. Unknown presses the off item. For example, RightSubpane presses only
        /// _contactBarRightEmailList.
        /// </summary>
        public void SetDorsarenInfoPaneViewState(ADXOlExplorerLayout position)
        {
            _contactBarOff.Pressed = position == ADXOlExplorerLayout.Unknown;
            _contactBarTopEmailList.Pressed = position == ADXOlExplorerLayout.TopSubpane;
            _contactBarRightEmailList.Pressed = position == ADXOlExplorerLayout.RightSubpane;
            _contactBarBottomEmailList.Pressed = position == ADXOlExplorerLayout.BottomSubpane;
            _contactBarLeftEmailList.Pressed = position == ADXOlExplorerLayout.LeftSubpane;
            _contactBarBottomNavigationPane.Pressed = position == ADXOlExplorerLayout.BottomNavigationPane;
        }

        /// <summary>
        /// Same matching for the reader menu. The floating item is compared against the same cast
        /// value stored in its Tag, and Unknown presses the off item.
        /// </summary>
        public void SetDorsarenReaderPaneViewState(ADXOlExplorerLayout position)
        {
            _readerOff.Pressed = position == ADXOlExplorerLayout.Unknown;
            _readerFloating.Pressed = position == (ADXOlExplorerLayout)Dorsaren.UI.Controls.ViewSubControlPosition.Floating;
            _readerTopEmailList.Pressed = position == ADXOlExplorerLayout.TopSubpane;
            _readerRightEmailList.Pressed = position == ADXOlExplorerLayout.RightSubpane;
            _readerBottomEmailList.Pressed = position == ADXOlExplorerLayout.BottomSubpane;
            _readerLeftEmailList.Pressed = position == ADXOlExplorerLayout.LeftSubpane;
            _readerBottomNavigationPane.Pressed = position == ADXOlExplorerLayout.BottomNavigationPane;
        }

        /// <summary>
        /// Rebuilds the toggle caption from the hidden flag, which drops any applied suffix. If a
        /// filter is recorded, it re-appends the suffix and presses every filter button. For
        /// example, with hidden true and a filter applied, the caption becomes the hidden caption
        /// plus the applied suffix. Without a filter, pressed states are left as they were.
        /// </summary>
        public void SetDorsarenFilterPaneViewState(bool hidden)
        {
            _tagFilterOpenButton.Caption = hidden ? Resources.DorsarenToolbar_FilterHiddenCaption : Resources.DorsarenToolbar_FilterHideCaption;
            if (_haveFilter)
            {
                _tagFilterOpenButton.Caption = _tagFilterOpenButton.Caption + Resources.DorsarenToolbar_FilterApplied;
                _tagFilterOpenButton.Pressed = true;
                foreach (var button in _tagFilterButtons)
                {
                    button.Pressed = true;
                }
            }
        }

        /// <summary>
        /// Presses the filter position item that equals the given layout value and releases the
        /// others it sets.
        /// </summary>
        public void SetDorsarenFilterPanePositionState(ADXOlExplorerLayout position)
        {
            _tagFilterTopEmailList.Pressed = position == ADXOlExplorerLayout.TopSubpane;
            _tagFilterRightEmailList.Pressed = position == ADXOlExplorerLayout.RightSubpane;
            _tagFilterBottomEmailList.Pressed = position == ADXOlExplorerLayout.BottomSubpane;
            _tagFilterLeftEmailList.Pressed = position == ADXOlExplorerLayout.LeftSubpane;
            _tagFilterBottomNavigationPane.Pressed = position == ADXOlExplorerLayout.BottomNavigationPane;
        }

        /// <summary>
        /// Records that a filter is applied, so SetDorsarenFilterPaneViewState keeps the suffix and
        /// pressed state after a caption reset.
        /// </summary>
        public void SetFilterButtonDown()
        {
            // The flag is set first so that a later SetDorsarenFilterPaneViewState call keeps the
            // applied look.
            _haveFilter = true;
            foreach (var button in _tagFilterButtons)
            {
                button.Pressed = true;
            }
            _tagFilterOpenButton.Pressed = true;
            // The suffix is added only when it is not already present, so repeated calls do not
            // stack it. For example, caption C becomes C plus the suffix once, and a second call
            // leaves it as it is.
            if (_tagFilterOpenButton.Caption.IndexOf(Resources.DorsarenToolbar_FilterApplied) < 0)
            {
                _tagFilterOpenButton.Caption = _tagFilterOpenButton.Caption + Resources.DorsarenToolbar_FilterApplied;
            }
        }

        /// <summary>
        /// Clears the recorded filter, releases every filter toolbar button and the menu toggle,
        /// and strips the applied suffix from the toggle caption wherever it occurs.
        /// </summary>
        public void SetFilterButtonUp()
        {
            _haveFilter = false;
            foreach (var button in _tagFilterButtons)
            {
                button.Pressed = false;
            }
            _tagFilterOpenButton.Pressed = false;
            _tagFilterOpenButton.Caption = _tagFilterOpenButton.Caption.Replace(Resources.DorsarenToolbar_FilterApplied, string.Empty);
        }

        /// <summary>
        /// Reads the configured tagger position. For the two embedded positions it focuses the
        /// embedded tagger; for Off or any other value it opens the tagger with suggestions. It
        /// returns the position so the caller knows which of the two happened.
        /// </summary>
        public Dorsaren.Domain.Tagging.TaggerPosition ShowTagger()
        {
            var configuration = ApplicationConfiguration.GetInstance();
            var result = (TaggerPosition)configuration.TaggerPosition;
            switch (result)
            {
                case Dorsaren.Domain.Tagging.TaggerPosition.TopEmailsList:
                case Dorsaren.Domain.Tagging.TaggerPosition.BottomEmailsList:
                    _addin.formsManagerHandler.FocusEmbeddedTagger();
                    break;
                default:
                    OpenTaggerWithSuggestions();
                    break;
            }
            return result;
        }

        public void ResizeTaggerWidth()
        {
        }

        /// <summary>
        /// Passes the current image and caption of the sync button through the base class
        /// ProcessSyncStatus, then writes the result to both sync buttons and the sync group. It
        /// then recomputes the visibility of the upgrade and activate buttons.
        /// </summary>
        public void RefreshExplorerCommandBar()
        {
            SyncStatusInfo info = GetSyncStatusInfo();
            info = ProcessSyncStatus(info);
            SetSyncStatusInfo(info);

            _upgradeToPro.Visible = ShowUpgradeButton();
            // Copied from the add-in tab button so the Mail-tab copy can never differ from it
            // after a refresh.
            _upgradeToProHome.Visible = _upgradeToPro.Visible;
            _teamFeedActivate.Visible = ShowActivateButton();
        }

        /// <summary>
        /// Writes the status to both sync buttons. The sync group's visibility is tied to the
        /// button's, so the group shows only when the status says to show it.
        /// </summary>
        private void SetSyncStatusInfo(SyncStatusInfo info)
        {
            _teamFeedSyncStatus.Image = info.Image;
            _teamFeedSyncStatus.Caption = info.Caption;
            _teamFeedSyncStatus.ScreenTip = info.TooltipText;
            _teamFeedSyncStatus.Visible = info.Visible;
            _teamFeedSyncGroup.Visible = info.Visible;
            _teamFeedSyncStatusHome.Image = info.Image;
            _teamFeedSyncStatusHome.Caption = info.Caption;
            _teamFeedSyncStatusHome.ScreenTip = info.TooltipText;
            _teamFeedSyncStatusHome.Visible = info.Visible;
        }

        /// <summary>
        /// Only Image and Caption are taken from the add-in tab button. The other members of
        /// SyncStatusInfo keep whatever its initializer gives them until ProcessSyncStatus returns
        /// a new value.
        /// </summary>
        private SyncStatusInfo GetSyncStatusInfo()
        {
            return new SyncStatusInfo
                       {
                           Image = _teamFeedSyncStatus.Image,
                           Caption = _teamFeedSyncStatus.Caption
                       };
        }

        /// <summary>
        /// Rebuilds the screen tips that include keyboard shortcuts, for the tagger, reader and
        /// filter copies and the mute button, from the add-in's current configuration, using the
        /// same "text (shortcut)" form as the factory methods.
        /// </summary>
        public void RefreshTooltipsFromConfiguration()
        {
            SetButtonToolTips(_taggerButtons, Resources.DorsarenToolbar_TaggerButtonTooltip + " (" + _addin.Configuration.TaggerKeyboardShortcut + ")");
            SetButtonToolTips(_readerButtons, Resources.DorsarenToolbar_ConversationAltToolTip + " (" + _addin.Configuration.ConversationKeyboardShortcut + ")");
            SetButtonToolTips(_tagFilterButtons, Resources.DorsarenToolBar_FilterToolTip + " (" + _addin.Configuration.FilterKeyboardShortcut + ")");
            _muteConversation.ScreenTip = GetMuteConversationToolTip();
        }

        /// <summary>
        /// Assigns the same screen tip to every button in the sequence.
        /// </summary>
        private static void SetButtonToolTips(System.Collections.Generic.IEnumerable<ADXRibbonButton> buttons, string screenTip)
        {
            foreach (var button in buttons)
            {
                button.ScreenTip = screenTip;
            }
        }

        /// <summary>
        /// Switches the update button between an update-available set and the default set of icon,
        /// caption and screen tip. The else branch restores the exact values InitializeComponents
        /// set. The super tip is left unchanged in both branches.
        /// </summary>
        public void UpdateVersionStatus(UpdateCheck check)
        {
            if (check.UpdateAvailable)
            {
                _checkForUpdates.ImageMso = "MarkForDownload";
                _checkForUpdates.Caption = Resources.DorsarenToolbar_UpdateAvailable;
                _checkForUpdates.ScreenTip = Resources.DorsarenToolbar_UpdateAvailableToolTip;
            }
            else
            {
                _checkForUpdates.ImageMso = "RecentSearches";
                _checkForUpdates.Caption = Resources.DorsarenToolbar_CheckForUpdates;
                _checkForUpdates.ScreenTip = Resources.DorsarenToolbar_CheckForUpdates;
            }
        }

        /// <summary>
        /// Keeps the pressed state and the caption in step. A pressed button shows the "down"
        /// caption, and a released one shows the "up" caption.
        /// </summary>
        public override void SetMutedConversationState(bool isDown)
        {
			_muteConversation.Pressed = isDown;
			_muteConversation.Caption = isDown ? Resources.DorsarenToolbar_MuteButtonDownCaption : Resources.DorsarenToolbar_MuteButtonUpCaption;
        }

        /// <summary>
        /// Enables or disables the mute button without changing its pressed state or caption.
        /// </summary>
        public void ToggleMuteConversationEnabled(bool enabled)
        {
            _muteConversation.Enabled = enabled;
        }

        /// <summary>
        /// Forwards to the base class overload with a fixed set of three arguments.
        /// </summary>
        public void OpenTaggerWithSuggestions()
        {
            OpenTaggerWithSuggestions(20, 20, 20);
        }

        public void SetExplorerTaggerModel(TaggerModel model)
        {
        }

        public void StartupFinished()
        {            
        }
	}
}
