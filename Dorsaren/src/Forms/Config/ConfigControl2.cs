/*
 * Hosts the configuration screen: a left column of navigation panels, a stack of same-sized pages,
 * a status strip, and OK, Cancel and Help buttons. Clicking a panel or its label first validates
 * the visible page, then moves the focus image and swaps the page and status strip. Every page
 * shares one TagsConfigModel, built on Load. OK validates, saves through the model and the
 * settings page, and raises ClosingConfig with true. Cancel raises it with false. Hover images
 * rely on an enter/leave counter kept in each panel's Tag, and a change on cancelModel makes
 * closing the parent form save.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using log4net;
using Dorsaren.Domain;
using Dorsaren.Domain.Config;
using Dorsaren.Forms.Config.TagAutoAssignment;
using Dorsaren.Forms.Config.Tags;
using Dorsaren.Forms.TeamFeedConfig;
using Dorsaren.Forms.TeamFeedConfig.Subscriptions;
using Dorsaren.Model.Config.Tags;

namespace Dorsaren.Forms.Config
{
    /// <summary>
    /// User control that displays the Dorsaren configuration settings
    /// </summary>
    public class ConfigControl2 : UserControl
    {
        #region Instance Variables

        private static readonly ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly IWebServiceProxy webservice;
        readonly MasterConfiguration masterConfiguration;
	    /// <summary>
	    /// Null until the Load handler creates it, so anything that touches it (SaveConfig,
	    /// Dispose) depends on Load having run; Dispose checks for null.
	    /// </summary>
	    TagsConfigModel tagsModel;
        /// <summary>
        /// Set in the constructor before any handler is attached, so OnNavClick and the hover code
        /// can read it without a null check.
        /// </summary>
        System.Windows.Forms.Control activeNav;
        System.Windows.Forms.Control activePage;
        System.Windows.Forms.Control activeStatusPanel;

        /// <summary>
        /// Handed to tagsPage1 as its Cancellable; a property change on it disables Cancel and
        /// turns form closing into a save.
        /// </summary>
        ConfigCancelModel cancelModel = new ConfigCancelModel();

        /// <summary>
        /// Set by SaveConfig so the FormClosing handler does not save a second time after OK has
        /// saved.
        /// </summary>
        bool configSaved;

        private System.ComponentModel.IContainer components;
        private SimpleButton simpleButtonOK;
        private PanelControl panelControlNav;
        private PanelControl panelNavTags;
        private LabelControl labelNavTags;
        private TagsPage tagsPage1;
        private TagsStatusPanel tagsStatusPanel1;
        private SubscriptionsStatusPanel subscriptionsStatusPanel1;
        private PanelControl panelNavSettings;
        private LabelControl labelNavSettings;
        private PanelControl panelNavTools;
        private LabelControl labelNavTools;
        private SettingsPage settingsPage1;
        private ToolsPage toolsPage1;
        private SimpleButton simpleButtonHelp;
        private PanelControl panelNavTagsAutoAssignment;
        private LabelControl labelNavTagsAutoAssignment;
        private TagAutoAssignmentPage tagAutoAssignmentPage1;
        public SimpleButton simpleButtonCancel;
        private PanelControl panelControlTeamFeed;
        private LabelControl labelControlTeamFeed;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor to initialize do initial settings
        /// </summary>
        /// <param name="webservice">Entry point into web services</param>
        /// <param name="configuration">User and search provider configuration</param>
        public ConfigControl2(IWebServiceProxy webservice, MasterConfiguration configuration)
        {
            // Must run first, because every control used below is created inside
            // InitializeComponent.
            InitializeComponent();
            panelControlNav.Appearance.BorderColor = ColorScheme.GetBorderColor();

	        //initial navigation
	        panelNavTags.BackgroundImage = Dorsaren.Properties.Resources.ConfigNavFocus25x125;
	        // Initial state marks Tags as focused. ShowPage then runs with activePage still null,
	        // so nothing is hidden, and the other pages stay hidden because the designer created
	        // them invisible and disabled.
	        activeNav = panelNavTags;
            ShowPage(tagsPage1, tagsStatusPanel1);

            //register mouse click events for navigation
            RegisterMouseEvents(panelNavTags, labelNavTags, panelNavTags_Click);
            RegisterMouseEvents(panelNavTools, labelNavTools, panelNavTools_Click);
            RegisterMouseEvents(panelNavSettings, labelNavSettings, panelNavSettings_Click);
            RegisterMouseEvents(panelNavTagsAutoAssignment, labelNavTagsAutoAssignment, panelNavTagsAutoAssignment_Click);
            // TeamFeed gets the same hover handling, but its click opens a separate form instead
            // of switching pages.
            RegisterMouseEvents(panelControlTeamFeed, labelControlTeamFeed, panelTeamFeed_Click);

            masterConfiguration = configuration;
            this.webservice = webservice;
            // The model is built on Load rather than here; the two fields above must be set before
            // Load fires because the handler reads them.
            Load += ConfigControl2_Load;

            cancelModel.PropertyChanged += cancelModel_PropertyChanged;
        }

        /// <summary>
        /// Reacts to any property change without checking which one: it disables Cancel and hooks
        /// the parent form's closing. ParentForm must already exist at that point. If the event
        /// fires more than once, the handlers stack, but configSaved stops repeated saves.
        /// </summary>
        void cancelModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            simpleButtonCancel.Enabled = false;
            ParentForm.FormClosing += ParentForm_FormClosing;
        }

        void ParentForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves on close only when cancelling is no longer allowed and OK has not already
            // saved; this path calls SaveConfig directly and skips page validation.
            if (!cancelModel.CanCancel && !configSaved)
            {
                SaveConfig();
            }
        }

        /// <summary>
        /// Register needed events for mouse events
        /// </summary>
        /// <param name="panelNav">Panel that is being selected</param>
        /// <param name="labelNav">label in that panel</param>
        /// <param name="clickHandler">Method that is hooked up to this event handler</param>
        private void RegisterMouseEvents(System.Windows.Forms.Control panelNav, System.Windows.Forms.Control labelNav, System.Windows.Forms.MouseEventHandler clickHandler)
        {
            // Both the panel and its label take the click because the label covers part of the
            // panel and would otherwise swallow clicks there.
            panelNav.MouseClick += clickHandler;
            labelNav.MouseClick += clickHandler;
            RegisterPanelNavMouseEvents(panelNav);
            RegisterLabelNavMouseEvents(labelNav);
        }

        /// <summary>
        /// Register events for a nav label
        /// </summary>
        /// <param name="labelNav">control that needs events registered</param>
        private void RegisterLabelNavMouseEvents(System.Windows.Forms.Control labelNav)
        {
            labelNav.MouseEnter += labelNav_MouseEnter;
            labelNav.MouseLeave += labelNav_MouseLeave;
        }

        /// <summary>
        /// Register events for the nav panel
        /// </summary>
        /// <param name="nav">control</param>
        private void RegisterPanelNavMouseEvents(System.Windows.Forms.Control nav)
        {
            nav.MouseEnter += panelNav_MouseEnter;
            nav.MouseLeave += panelNav_MouseLeave;
        }

        /// <summary>
        /// Additional initialization code goes here.
        /// </summary>
        void ConfigControl2_Load(object sender, EventArgs e)
        {
            // Every page and the tags status panel get the same model instance, so edits on one
            // page are visible to the others and are persisted by a single tagsModel.OnOK call.
            tagsModel = new TagsConfigModel(this, webservice, masterConfiguration);
		
            //enter initial configuration on configuration pages
            tagsPage1.Model = tagsModel;
            tagsPage1.Cancellable = cancelModel;
            tagsStatusPanel1.Model = tagsModel;
            settingsPage1.Model = tagsModel;
            toolsPage1.Model = tagsModel;
            tagAutoAssignmentPage1.Model = tagsModel;

            Cursor = Cursors.Default;
        }

        private void panelTeamFeed_Click(object sender, EventArgs e)
        {
            log.Info("panelTeamFeed_Click entered");
            // The TeamFeed form is held on the add-in module rather than on this control. While
            // that property is non-null, further clicks are ignored, so only one form opens
            // however often the panel is clicked.
            AddinModule _module = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;

            if (_module.TeamFeedConfigForm == null)
            {
                _module.TeamFeedConfigForm = new TeamFeedConfigForm(_module.WebServices, _module.MasterConfiguration);
            }
            else
            {
                //already showing - don't want to open again when user clicks twice on icon or navigation section
                log.Info("Already showing TeamFeed config form, ignore click");
                return;
            }

            // Reading TeamFeedConfigForm.Handle forces the form's window to be created, so it can
            // be handed to SetParent together with the active Outlook window before Show.
            OutlookWin32Window _owin = new OutlookWin32Window();
            _owin.SetParent(_module.OutlookApp.ActiveWindow(), _module.TeamFeedConfigForm.Handle);
            // This path neither validates the current page nor calls OnNavClick, so the visible
            // page and the focus image stay where they were.
            _module.TeamFeedConfigForm.Cursor = Cursors.WaitCursor;

            //show Team Feed config form
            _module.TeamFeedConfigForm.Show();
        }

        private void panelNavTags_Click(object sender, EventArgs e)
        {
            // If the current page fails validation, the click does nothing and the user stays on
            // that page.
            if (ValidateCurrentPage())
            {
                OnNavClick(panelNavTags);

                ShowPage(tagsPage1, tagsStatusPanel1);
            }
        }

        /// <summary>
        /// Shows a new page
        /// </summary>
        private void ShowPage(System.Windows.Forms.Control page, System.Windows.Forms.Control statusPanel)
        {
            // Clicking the panel of the page already shown is a no-op. Without this check the page
            // just made visible would be hidden again as oldPage.
            if (page == activePage)
                return;

            //remember the old values
            var oldPage = activePage;
            var oldStatus = activeStatusPanel;

            //get new values
            activePage = page;
            activeStatusPanel = statusPanel;

            //make them visible
            activePage.Visible = true;
            activePage.Enabled = true;
            // All pages share Location (141,9) and size 470x402, and both status panels sit at
            // (34,421), so BringToFront decides which one is drawn on top. The new page is shown
            // before the old one is hidden.
            activePage.BringToFront();

            activeStatusPanel.Visible = true;
            activeStatusPanel.Enabled = true;
            activeStatusPanel.BringToFront();

            //hide old pages
            if (oldPage != null)
            {
                oldPage.Visible = false;
                oldPage.Enabled = false;
            }

            // Settings, Tools and Auto Assigned Tags all share subscriptionsStatusPanel1. Moving
            // between them must not hide the status panel that was just made visible.
            if (oldStatus != null && oldStatus != activeStatusPanel)
            {
                oldStatus.Visible = false;
                oldStatus.Enabled = false;
            }
        }

        /// <summary>
        /// Handle new page navigation
        /// </summary>
        /// <param name="control">control that is being mouse clicked</param>
        private void OnNavClick(System.Windows.Forms.Control control)
        {
            // Clears the previous focus image before the new panel takes it; activeNav is never
            // null after the constructor.
            activeNav.BackgroundImage = null;
            control.BackgroundImage = Dorsaren.Properties.Resources.ConfigNavFocus25x125;
            activeNav = control;
        }

        private void panelNav_MouseEnter(object sender, EventArgs e)
        {
            SetNavImageOnEnter(sender as System.Windows.Forms.Control);
        }

        private void labelNav_MouseEnter(object sender, EventArgs e)
        {
            // A label's Parent is its navigation panel, so hovering the label counts as hovering
            // the panel.
            SetNavImageOnEnter((sender as System.Windows.Forms.Control).Parent);
        }

        private void SetNavImageOnEnter(System.Windows.Forms.Control control)
        {
            int tag = Convert.ToInt32(control.Tag);
            // Tag acts as a counter because the panel and its label each raise their own enter and
            // leave events. Convert.ToInt32 of a null Tag gives 0. Example: enter panel 0→1, enter
            // label 1→2, leave panel 2→1, leave label 1→0.
            control.Tag = ++tag; //Mouse entered panelNav or a child control of panelNav (such as label)
            log.Debug("panelNav_MouseEnter" + tag);

            // A non-active panel shows the plain button image on hover; the active panel shows the
            // focus-hover image.
            if (activeNav != control)
            {
                control.BackgroundImage = Dorsaren.Properties.Resources.ConfigNavButton25x125;
                return;
            }
            control.BackgroundImage = Dorsaren.Properties.Resources.ConfigNavFocusHover25x125;
        }

        private void panelNav_MouseLeave(object sender, EventArgs e)
        {
            SetNavImageOnLeave(sender as System.Windows.Forms.Control);
        }

        private void labelNav_MouseLeave(object sender, EventArgs e)
        {
            SetNavImageOnLeave((sender as System.Windows.Forms.Control).Parent);
        }

        private void SetNavImageOnLeave(System.Windows.Forms.Control control)
        {
            int tag = Convert.ToInt32(control.Tag);
            control.Tag = --tag; //Mouse left panelNav or a child control of panelNav (such as label)
            log.Debug("panelNav_MouseLeave" + tag);

            // The image is restored only when the counter returns to 0, meaning the mouse has left
            // both the panel and its label. In the example above, the step 2→1 changes nothing,
            // and the step 1→0 restores the focus image or clears it.
            if (tag == 0)
            {
                if (control == activeNav)
                {
                    control.BackgroundImage = Dorsaren.Properties.Resources.ConfigNavFocus25x125;
                }
                else
                {
                    control.BackgroundImage = null;
                }
            }
        }

        /// <summary>
        /// Shows tools page
        /// </summary>
        private void panelNavTools_Click(object sender, EventArgs e)
        {
            if (ValidateCurrentPage())
            {
                OnNavClick(panelNavTools);

                //make sure tools page is populated with latest data
                toolsPage1.PopulateControls();

                ShowPage(toolsPage1, subscriptionsStatusPanel1);
            }
        }

        /// <summary>
        /// Shows settings page
        /// </summary>
        private void panelNavSettings_Click(object sender, EventArgs e)
        {
            if (ValidateCurrentPage())
            {
                OnNavClick(panelNavSettings);
                ShowPage(settingsPage1, subscriptionsStatusPanel1);
            }
        }

        /// <summary>
        /// Validates the container control and all of its children before we switch
        /// a tab.
        /// </summary>
        /// <returns>Result of validation</returns>
        private bool ValidateCurrentPage()
        {
            // Check wether the control can be successfully validated; Stay in control if not
            if (activePage != null && activePage is ContainerControl &&
                !(activePage as ContainerControl).ValidateChildren(ValidationConstraints.Selectable))
                return false;

            // A null activePage, or one that is not a ContainerControl, always passes; otherwise
            // only selectable children are validated.
            return true;
        }

        /// <summary>
        /// Navigates to tag auto assignment page
        /// </summary>
        private void panelNavTagsAutoAssignment_Click(object sender, EventArgs e)
        {
            if (ValidateCurrentPage())
            {
                OnNavClick(panelNavTagsAutoAssignment);

                ShowPage(tagAutoAssignmentPage1, subscriptionsStatusPanel1);
            }
        }

        /// <summary>
	    /// OK button clicked
        /// </summary>
        private void simpleButtonOK_Click(object sender, EventArgs e)
        {
            if (!ValidateCurrentPage())
            {
                return;
            }

            // ValidateAndSave repeats the validation because it is public and can be called on its
            // own; a failed check there returns without saving and without any message.
            ValidateAndSave(); 

            // Raises ClosingConfig with true after saving.
            OnClosingConfig(true);
        }

        /// <summary>
	    /// Validates the TabPage controls and updates the data source if all is well
        /// </summary>
        public void ValidateAndSave()
        {
            if (!ValidateCurrentPage())
            {
                return;
            }

            SaveConfig();
        }

        /// <summary>
        /// Saves the configuration
        /// </summary>
	    void SaveConfig()
	    {
            // The wait cursor is not reset here. configSaved is set only after both OnOK calls
            // return, so an exception in either leaves it false and FormClosing may try again.
            ParentForm.Cursor = Cursors.WaitCursor;

            //save off the configuration
            tagsModel.OnOK();
            settingsPage1.OnOK();

            configSaved = true;
	    }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            // Cancel neither validates nor saves; it only raises ClosingConfig with false.
            OnClosingConfig(false);
        }

        private void OnClosingConfig(bool saved)
        {
            // The Tools page is told about the close before subscribers hear of it, on both the OK
            // and the Cancel paths.
            toolsPage1.OnParentClosing();

            // Copies the event delegate to a local before the null check, so a subscriber removed
            // between the check and the call cannot lead to invoking null.
            ClosingConfigEventHandler handler = ClosingConfig;
            if (handler != null)
            {
                handler(this, new ConfigSaveEventArgs(saved));
            }
        }

        private void simpleButtonHelp_Click(object sender, EventArgs e)
        {
            // Topics are chosen by comparing the designer Name strings, so renaming a page control
            // breaks the mapping. An unmatched page leaves the topic empty.
            string topic = "";

            if (activePage.Name == "tagsPage1")
            {
                topic = "Tags";
            }
            else if (activePage.Name == "settingsPage1")
            {
                topic = "Dorsaren_Settings";
            }
            else if (activePage.Name == "tagAutoAssignmentPage1")
            {
                topic = "Auto_Assigned_Tags";
            }
            else if (activePage.Name == "toolsPage1")
            {
                topic = "Tools_and_Support";
            }

            HelpSystem.HelpTopicView(topic);
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Overloaded dispose method
        /// </summary>
        /// <param name="disposing">Indicates if we are disposing the object</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The model is disposed here because this control created it in Load; it is still null
            // if Load never ran.
            if (disposing && tagsModel != null)
            {
                tagsModel.Dispose();
            }
            base.Dispose(disposing);
        }

	    #endregion

        #region Component Designer generated code

        /// <summary>
        /// Only tagsPage1 and tagsStatusPanel1 start visible and enabled; the other pages and
        /// subscriptionsStatusPanel1 are created hidden and disabled. This matches the initial
        /// navigation state set up in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.simpleButtonCancel = new SimpleButton();
            this.simpleButtonOK = new SimpleButton();
            this.panelControlNav = new PanelControl();
            this.panelNavTagsAutoAssignment = new PanelControl();
            this.labelNavTagsAutoAssignment = new LabelControl();
            this.panelNavSettings = new PanelControl();
            this.labelNavSettings = new LabelControl();
            this.panelNavTools = new PanelControl();
            this.labelNavTools = new LabelControl();
            this.panelNavTags = new PanelControl();
            this.labelNavTags = new LabelControl();
            this.simpleButtonHelp = new SimpleButton();
            this.subscriptionsStatusPanel1 = new SubscriptionsStatusPanel();
            this.tagsStatusPanel1 = new TagsStatusPanel();
            this.tagsPage1 = new TagsPage();
            this.tagAutoAssignmentPage1 = new TagAutoAssignmentPage();
            this.toolsPage1 = new ToolsPage();
            this.settingsPage1 = new SettingsPage();
            this.panelControlTeamFeed = new PanelControl();
            this.labelControlTeamFeed = new LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlNav)).BeginInit();
            this.panelControlNav.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelNavTagsAutoAssignment)).BeginInit();
            this.panelNavTagsAutoAssignment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelNavSettings)).BeginInit();
            this.panelNavSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelNavTools)).BeginInit();
            this.panelNavTools.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelNavTags)).BeginInit();
            this.panelNavTags.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlTeamFeed)).BeginInit();
            this.panelControlTeamFeed.SuspendLayout();
            this.SuspendLayout();
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.simpleButtonCancel.Appearance.Font = new Font("Tahoma", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.simpleButtonCancel.Appearance.Options.UseFont = true;
            this.simpleButtonCancel.Location = new Point(541, 419);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new Size(69, 21);
            this.simpleButtonCancel.TabIndex = 7;
            this.simpleButtonCancel.Text = "Cancel";
            this.simpleButtonCancel.Click += new EventHandler(this.simpleButtonCancel_Click);
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.simpleButtonOK.Appearance.Font = new Font("Tahoma", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.simpleButtonOK.Appearance.Options.UseFont = true;
            this.simpleButtonOK.Location = new Point(466, 419);
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.Size = new Size(69, 21);
            this.simpleButtonOK.TabIndex = 6;
            this.simpleButtonOK.Text = "OK";
            this.simpleButtonOK.Click += new EventHandler(this.simpleButtonOK_Click);
            // 
            // panelControlNav
            // 
            this.panelControlNav.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.panelControlNav.Appearance.BackColor = Color.White;
            this.panelControlNav.Appearance.Font = new Font("Tahoma", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.panelControlNav.Appearance.Options.UseBackColor = true;
            this.panelControlNav.Appearance.Options.UseFont = true;
            this.panelControlNav.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelControlNav.Controls.Add(this.panelControlTeamFeed);
            this.panelControlNav.Controls.Add(this.panelNavTagsAutoAssignment);
            this.panelControlNav.Controls.Add(this.panelNavSettings);
            this.panelControlNav.Controls.Add(this.panelNavTools);
            this.panelControlNav.Controls.Add(this.panelNavTags);
            this.panelControlNav.Location = new Point(7, 9);
            this.panelControlNav.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControlNav.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControlNav.Name = "panelControlNav";
            this.panelControlNav.Size = new Size(129, 402);
            this.panelControlNav.TabIndex = 60;
            // 
            // panelNavTagsAutoAssignment
            // 
            this.panelNavTagsAutoAssignment.Appearance.BackColor = Color.Transparent;
            this.panelNavTagsAutoAssignment.Appearance.Font = new Font("Tahoma", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.panelNavTagsAutoAssignment.Appearance.Options.UseBackColor = true;
            this.panelNavTagsAutoAssignment.Appearance.Options.UseFont = true;
            this.panelNavTagsAutoAssignment.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelNavTagsAutoAssignment.ContentImageAlignment = ContentAlignment.BottomCenter;
            this.panelNavTagsAutoAssignment.Controls.Add(this.labelNavTagsAutoAssignment);
            this.panelNavTagsAutoAssignment.Location = new Point(2, 56);
            this.panelNavTagsAutoAssignment.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelNavTagsAutoAssignment.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelNavTagsAutoAssignment.Name = "panelNavTagsAutoAssignment";
            this.panelNavTagsAutoAssignment.Size = new Size(125, 25);
            this.panelNavTagsAutoAssignment.TabIndex = 26;
            // 
            // labelNavTagsAutoAssignment
            // 
            this.labelNavTagsAutoAssignment.Appearance.BackColor = Color.Transparent;
            this.labelNavTagsAutoAssignment.Appearance.Font = new Font("Tahoma", 11F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.labelNavTagsAutoAssignment.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.labelNavTagsAutoAssignment.Appearance.Options.UseBackColor = true;
            this.labelNavTagsAutoAssignment.Appearance.Options.UseFont = true;
            this.labelNavTagsAutoAssignment.Appearance.Options.UseForeColor = true;
            this.labelNavTagsAutoAssignment.Location = new Point(9, 7);
            this.labelNavTagsAutoAssignment.LookAndFeel.UseDefaultLookAndFeel = false;
            this.labelNavTagsAutoAssignment.Name = "labelNavTagsAutoAssignment";
            this.labelNavTagsAutoAssignment.Size = new Size(111, 13);
            this.labelNavTagsAutoAssignment.TabIndex = 2;
            this.labelNavTagsAutoAssignment.Text = "Auto Assigned Tags";
            this.labelNavTagsAutoAssignment.UseMnemonic = false;
            // 
            // panelNavSettings
            // 
            this.panelNavSettings.Appearance.BackColor = Color.Transparent;
            this.panelNavSettings.Appearance.Font = new Font("Tahoma", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.panelNavSettings.Appearance.Options.UseBackColor = true;
            this.panelNavSettings.Appearance.Options.UseFont = true;
            this.panelNavSettings.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelNavSettings.ContentImageAlignment = ContentAlignment.BottomCenter;
            this.panelNavSettings.Controls.Add(this.labelNavSettings);
            this.panelNavSettings.Location = new Point(2, 29);
            this.panelNavSettings.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelNavSettings.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelNavSettings.Name = "panelNavSettings";
            this.panelNavSettings.Size = new Size(125, 25);
            this.panelNavSettings.TabIndex = 5;
            // 
            // labelNavSettings
            // 
            this.labelNavSettings.Appearance.BackColor = Color.Transparent;
            this.labelNavSettings.Appearance.Font = new Font("Tahoma", 11F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.labelNavSettings.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.labelNavSettings.Appearance.Options.UseBackColor = true;
            this.labelNavSettings.Appearance.Options.UseFont = true;
            this.labelNavSettings.Appearance.Options.UseForeColor = true;
            this.labelNavSettings.Location = new Point(9, 7);
            this.labelNavSettings.LookAndFeel.UseDefaultLookAndFeel = false;
            this.labelNavSettings.Name = "labelNavSettings";
            this.labelNavSettings.Size = new Size(47, 13);
            this.labelNavSettings.TabIndex = 1;
            this.labelNavSettings.Text = "Settings";
            // 
            // panelNavTools
            // 
            this.panelNavTools.Appearance.BackColor = Color.Transparent;
            this.panelNavTools.Appearance.Font = new Font("Tahoma", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.panelNavTools.Appearance.Options.UseBackColor = true;
            this.panelNavTools.Appearance.Options.UseFont = true;
            this.panelNavTools.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelNavTools.ContentImageAlignment = ContentAlignment.BottomCenter;
            this.panelNavTools.Controls.Add(this.labelNavTools);
            this.panelNavTools.Location = new Point(2, 83);
            this.panelNavTools.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelNavTools.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelNavTools.Name = "panelNavTools";
            this.panelNavTools.Size = new Size(125, 25);
            this.panelNavTools.TabIndex = 23;
            // 
            // labelNavTools
            // 
            this.labelNavTools.Appearance.BackColor = Color.Transparent;
            this.labelNavTools.Appearance.Font = new Font("Tahoma", 11F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.labelNavTools.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.labelNavTools.Appearance.Options.UseBackColor = true;
            this.labelNavTools.Appearance.Options.UseFont = true;
            this.labelNavTools.Appearance.Options.UseForeColor = true;
            this.labelNavTools.Location = new Point(9, 7);
            this.labelNavTools.LookAndFeel.UseDefaultLookAndFeel = false;
            this.labelNavTools.Name = "labelNavTools";
            this.labelNavTools.Size = new Size(90, 13);
            this.labelNavTools.TabIndex = 3;
            this.labelNavTools.Text = "Tools & Support";
            this.labelNavTools.UseMnemonic = false;
            // 
            // panelNavTags
            // 
            this.panelNavTags.Appearance.BackColor = Color.Transparent;
            this.panelNavTags.Appearance.Font = new Font("Tahoma", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.panelNavTags.Appearance.Options.UseBackColor = true;
            this.panelNavTags.Appearance.Options.UseFont = true;
            this.panelNavTags.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelNavTags.ContentImageAlignment = ContentAlignment.BottomCenter;
            this.panelNavTags.Controls.Add(this.labelNavTags);
            this.panelNavTags.Location = new Point(2, 2);
            this.panelNavTags.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelNavTags.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelNavTags.Name = "panelNavTags";
            this.panelNavTags.Size = new Size(125, 25);
            this.panelNavTags.TabIndex = 1;
            // 
            // labelNavTags
            // 
            this.labelNavTags.Appearance.BackColor = Color.Transparent;
            this.labelNavTags.Appearance.Font = new Font("Tahoma", 11F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.labelNavTags.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.labelNavTags.Appearance.Options.UseBackColor = true;
            this.labelNavTags.Appearance.Options.UseFont = true;
            this.labelNavTags.Appearance.Options.UseForeColor = true;
            this.labelNavTags.Location = new Point(10, 7);
            this.labelNavTags.LookAndFeel.UseDefaultLookAndFeel = false;
            this.labelNavTags.Name = "labelNavTags";
            this.labelNavTags.Size = new Size(27, 13);
            this.labelNavTags.TabIndex = 0;
            this.labelNavTags.Text = "Tags";
            // 
            // simpleButtonHelp
            // 
            this.simpleButtonHelp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.simpleButtonHelp.Appearance.Font = new Font("Tahoma", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.simpleButtonHelp.Appearance.ForeColor = Color.FromArgb(92, 82, 50);
            this.simpleButtonHelp.Appearance.Options.UseFont = true;
            this.simpleButtonHelp.Appearance.Options.UseForeColor = true;
            this.simpleButtonHelp.Image = Dorsaren.Properties.Resources.HelpButton16x16;
            this.simpleButtonHelp.ImageLocation = ImageLocation.MiddleLeft;
            this.simpleButtonHelp.Location = new Point(7, 418);
            this.simpleButtonHelp.Name = "simpleButtonHelp";
            this.simpleButtonHelp.Size = new Size(24, 22);
            this.simpleButtonHelp.TabIndex = 5;
            this.simpleButtonHelp.ToolTip = "Get Help with Dorsaren Configuration";
            this.simpleButtonHelp.Click += new EventHandler(this.simpleButtonHelp_Click);
            // 
            // subscriptionsStatusPanel1
            // 
            this.subscriptionsStatusPanel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.subscriptionsStatusPanel1.Appearance.BackColor = Color.Transparent;
            this.subscriptionsStatusPanel1.Appearance.Font = new Font("Tahoma", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.subscriptionsStatusPanel1.Appearance.ForeColor = Color.Transparent;
            this.subscriptionsStatusPanel1.Appearance.Options.UseBackColor = true;
            this.subscriptionsStatusPanel1.Appearance.Options.UseFont = true;
            this.subscriptionsStatusPanel1.Appearance.Options.UseForeColor = true;
            this.subscriptionsStatusPanel1.Enabled = false;
            this.subscriptionsStatusPanel1.Location = new Point(34, 421);
            this.subscriptionsStatusPanel1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.subscriptionsStatusPanel1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.subscriptionsStatusPanel1.Name = "subscriptionsStatusPanel1";
            this.subscriptionsStatusPanel1.Size = new Size(426, 21);
            this.subscriptionsStatusPanel1.TabIndex = 68;
            this.subscriptionsStatusPanel1.Visible = false;
            // 
            // tagsStatusPanel1
            // 
            this.tagsStatusPanel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tagsStatusPanel1.Appearance.BackColor = Color.Transparent;
            this.tagsStatusPanel1.Appearance.Options.UseBackColor = true;
            this.tagsStatusPanel1.Location = new Point(34, 421);
            this.tagsStatusPanel1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.tagsStatusPanel1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tagsStatusPanel1.Name = "tagsStatusPanel1";
            this.tagsStatusPanel1.Size = new Size(424, 21);
            this.tagsStatusPanel1.TabIndex = 66;
            // 
            // tagsPage1
            // 
            this.tagsPage1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tagsPage1.Appearance.BackColor = Color.White;
            this.tagsPage1.Appearance.Options.UseBackColor = true;
            this.tagsPage1.Location = new Point(141, 9);
            this.tagsPage1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.tagsPage1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tagsPage1.Name = "tagsPage1";
            this.tagsPage1.Size = new Size(470, 402);
            this.tagsPage1.TabIndex = 8;
            // 
            // tagAutoAssignmentPage1
            // 
            this.tagAutoAssignmentPage1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tagAutoAssignmentPage1.Enabled = false;
            this.tagAutoAssignmentPage1.Location = new Point(141, 9);
            this.tagAutoAssignmentPage1.Model = null;
            this.tagAutoAssignmentPage1.Name = "tagAutoAssignmentPage1";
            this.tagAutoAssignmentPage1.OutlookItemPropertiesCache = null;
            this.tagAutoAssignmentPage1.Size = new Size(470, 402);
            this.tagAutoAssignmentPage1.TabIndex = 7;
            this.tagAutoAssignmentPage1.Visible = false;
            // 
            // toolsPage1
            // 
            this.toolsPage1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.toolsPage1.Appearance.BackColor = Color.FromArgb(247, 245, 241);
            this.toolsPage1.Appearance.Options.UseBackColor = true;
            this.toolsPage1.Enabled = false;
            this.toolsPage1.Location = new Point(141, 9);
            this.toolsPage1.Name = "toolsPage1";
            this.toolsPage1.Size = new Size(470, 402);
            this.toolsPage1.TabIndex = 7;
            this.toolsPage1.Visible = false;
            // 
            // settingsPage1
            // 
            this.settingsPage1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.settingsPage1.Enabled = false;
            this.settingsPage1.Location = new Point(141, 9);
            this.settingsPage1.Name = "settingsPage1";
            this.settingsPage1.Size = new Size(470, 402);
            this.settingsPage1.TabIndex = 7;
            this.settingsPage1.Visible = false;
            // 
            // panelControlTeamFeed
            // 
            this.panelControlTeamFeed.Appearance.BackColor = Color.Transparent;
            this.panelControlTeamFeed.Appearance.Font = new Font("Tahoma", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.panelControlTeamFeed.Appearance.Options.UseBackColor = true;
            this.panelControlTeamFeed.Appearance.Options.UseFont = true;
            this.panelControlTeamFeed.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlTeamFeed.ContentImageAlignment = ContentAlignment.BottomCenter;
            this.panelControlTeamFeed.Controls.Add(this.labelControlTeamFeed);
            this.panelControlTeamFeed.Location = new Point(2, 110);
            this.panelControlTeamFeed.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControlTeamFeed.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControlTeamFeed.Name = "panelControlTeamFeed";
            this.panelControlTeamFeed.Size = new Size(125, 25);
            this.panelControlTeamFeed.TabIndex = 27;
            // 
            // labelControlTeamFeed
            // 
            this.labelControlTeamFeed.Appearance.BackColor = Color.Transparent;
            this.labelControlTeamFeed.Appearance.Font = new Font("Tahoma", 11F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.labelControlTeamFeed.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.labelControlTeamFeed.Appearance.Options.UseBackColor = true;
            this.labelControlTeamFeed.Appearance.Options.UseFont = true;
            this.labelControlTeamFeed.Appearance.Options.UseForeColor = true;
            this.labelControlTeamFeed.Location = new Point(9, 7);
            this.labelControlTeamFeed.LookAndFeel.UseDefaultLookAndFeel = false;
            this.labelControlTeamFeed.Name = "labelControlTeamFeed";
            this.labelControlTeamFeed.Size = new Size(59, 13);
            this.labelControlTeamFeed.TabIndex = 4;
            this.labelControlTeamFeed.Text = "TeamFeed";
            this.labelControlTeamFeed.UseMnemonic = false;
            // 
            // ConfigControl2
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.WhiteSmoke;
            this.Controls.Add(this.simpleButtonHelp);
            this.Controls.Add(this.simpleButtonCancel);
            this.Controls.Add(this.simpleButtonOK);
            this.Controls.Add(this.panelControlNav);
            this.Controls.Add(this.subscriptionsStatusPanel1);
            this.Controls.Add(this.tagsStatusPanel1);
            this.Controls.Add(this.tagsPage1);
            this.Controls.Add(this.tagAutoAssignmentPage1);
            this.Controls.Add(this.toolsPage1);
            this.Controls.Add(this.settingsPage1);
            this.Name = "ConfigControl2";
            this.Size = new Size(617, 446);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlNav)).EndInit();
            this.panelControlNav.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelNavTagsAutoAssignment)).EndInit();
            this.panelNavTagsAutoAssignment.ResumeLayout(false);
            this.panelNavTagsAutoAssignment.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelNavSettings)).EndInit();
            this.panelNavSettings.ResumeLayout(false);
            this.panelNavSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelNavTools)).EndInit();
            this.panelNavTools.ResumeLayout(false);
            this.panelNavTools.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelNavTags)).EndInit();
            this.panelNavTags.ResumeLayout(false);
            this.panelNavTags.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlTeamFeed)).EndInit();
            this.panelControlTeamFeed.ResumeLayout(false);
            this.panelControlTeamFeed.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region Events

        /// <summary>
        /// Delegate class for closing events
        /// </summary>
        /// <param name="sender">Object that sent the event</param>
        /// <param name="e">Arguments sent to event</param>
        public delegate void ClosingConfigEventHandler(object sender, ConfigSaveEventArgs e);

        /// <summary>
        /// Event for when we are closing the visible configuration window
        /// </summary>
        public event ClosingConfigEventHandler ClosingConfig;

        #region Nested type: PanelState

        /// <summary>
        /// Enumeration to help with panel state
        /// </summary>
        public enum PanelState
        {
            /// <summary>
            /// Selected panel
            /// </summary>
            Selected,
            /// <summary>
            /// Non selected panel
            /// </summary>
            NotSelected
        } ;

        #endregion

        #endregion

	}

}
