using System;
using System.Web;
using System.Windows.Forms;
using Dorsaren.Model.Config.Groups;
using Dorsaren.Model.Config.Subscriptions;
using Dorsaren.Model.Config.Tags;
using Dorsaren.Model;
using Dorsaren.Forms.Config.Tags;
using Dorsaren.Forms.TeamFeedConfig.Subscriptions;
using Dorsaren.Forms.TeamFeedConfig.Groups;
using Dorsaren.Model.Config;

namespace Dorsaren.Forms.TeamFeedConfig
{
	/// <summary>
	/// Main TeamFeed configuration dialog used to communicate with the TeamFeedServer
	/// to update group membership, settings and subscriptions for a given user.
	/// </summary>
	public partial class TeamFeedConfig : DevExpress.XtraEditors.XtraUserControl
	{
		private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		#region Fields

		private IWebServiceProxy webservice;
		private ServerConnection serverConnection;
		private Dorsaren.Domain.Config.MasterConfiguration masterConfiguration;
		private SubscriptionsModel subscriptionsModel;
		private GroupMembersModel groupsModel;
		private Control activeNav;
		private Control activePage;
		private Control activeStatusPanel;

		#endregion Fields

		#region Events

		public event EventHandler Closing;

		#endregion Events

		#region Constructor

		/// <summary>
		/// TeamFeedConfig constructor
		/// </summary>
		/// <param name="webservice">Interface to communicate with webservice.</param>
		/// <param name="configuration">Tag configuration.</param>
		/// <param name="serverConnection">Server connection information.</param>
		/// <param name="selectedPage">Page to select.</param>
		public TeamFeedConfig(IWebServiceProxy webservice, Dorsaren.Domain.Config.MasterConfiguration configuration, ServerConnection serverConnection, TeamFeedConfigPage selectedPage)
		{
			this.Load += new EventHandler(TeamFeedConfig_Load);
			this.InitializeComponent();
			// This must be set before SelectPage, because OnNavClick clears activeNav's image and
			// would fail on null.
			this.activeNav = panelNavSettings;
			this.webservice = webservice;
			this.serverConnection = serverConnection;
			this.masterConfiguration = configuration;

			RegisterMouseEvents(panelNavSettings, labelNavSettings, new MouseEventHandler(panelNavSettings_Click));
			RegisterMouseEvents(panelNavGroups, labelNavGroups, new MouseEventHandler(panelNavGroups_Click));
			RegisterMouseEvents(panelNavSubs, labelNavSubs, new MouseEventHandler(panelNavSubs_Click));

			// This runs before Load, so activePage is still null, validation passes, and a page is
			// always made active. The page models are not assigned until Load.
			SelectPage(selectedPage);
			simpleButtonOK.Click += new System.EventHandler(simpleButtonOK_Click);
			simpleButtonCancel.Click += new System.EventHandler(simpleButtonCancel_Click);
		}

		private void SelectPage(TeamFeedConfigPage page)
		{
			// Any value other than Settings or Groups, including Alerts, opens the subscriptions
			// page.
			if (page == TeamFeedConfigPage.Settings)
				panelNavSettings_Click(null, null);
			else if (page == TeamFeedConfigPage.Groups)
				panelNavGroups_Click(null, null);
			else
				panelNavSubs_Click(null, null);
		}

		/// <summary>
		/// TeamFeedConfig constructor
		/// </summary>
		/// <param name="webservice">Interface to communicate with webservice.</param>
		/// <param name="configuration">Tag configuration.</param>
		/// <param name="serverConnection">Server connection information.</param>
		public TeamFeedConfig(IWebServiceProxy webservice, Dorsaren.Domain.Config.MasterConfiguration configuration, ServerConnection serverConnection)
			: this(webservice, configuration, serverConnection, TeamFeedConfigPage.Settings)
		{
		}

		/// <summary>
		/// This event is fired once the form loads; assigns model classes
		/// to various pages.
		/// </summary>
		private void TeamFeedConfig_Load(object sender, EventArgs e)
		{
			//Initialize the various Models
			subscriptionsModel = new SubscriptionsModel(this, webservice, masterConfiguration, serverConnection);
			this.subscriptionsPage1.Model = subscriptionsModel;

			groupsModel = new GroupMembersModel(this, webservice, masterConfiguration, serverConnection);
			this.groupsPage1.Model = groupsModel;

			//Server settings model
			Dorsaren.Model.Config.ServerSettingsModel serverSettings = new Dorsaren.Model.Config.ServerSettingsModel();
			// The address is taken from the Uri in absolute form, and ProxyPort is stored as text.
			serverSettings.ServerAddress = serverConnection.ServerAddr.AbsoluteUri;
			serverSettings.ProxyAddress = serverConnection.ProxyAddr;
			serverSettings.ProxyPort = serverConnection.ProxyPort.ToString();
			serverSettings.ProxyUserName = serverConnection.ProxyUser;
			serverSettings.ProxyPassword = serverConnection.ProxyPwd;
			serverSettings.ProxyConfigOption = serverConnection.ProxyOpt;
			this.teamFeedSettings1.Model = new TeamFeedSettingsModel(masterConfiguration, serverConnection, serverSettings);

			this.Cursor = Cursors.Default;
		}
		#endregion Constructor

		#region Nav box-related events
		/// <summary>
		/// Event handler for user selecting Settings navigation
		/// </summary>
		private void panelNavSettings_Click(object sender, EventArgs e)
		{
			if (!ValidateCurrentPage())
				return;

			OnNavClick(panelNavSettings);
			// All three pages share subscriptionsStatusPanel1.
			ShowPage(this.teamFeedSettings1, subscriptionsStatusPanel1);
		}

		/// <summary>
		/// Event handler for user selecting Grous navigation.
		/// </summary>
		private void panelNavGroups_Click(object sender, EventArgs e)
		{
			if (!ValidateCurrentPage())
				return;

			OnNavClick(panelNavGroups);
			ShowPage(this.groupsPage1, subscriptionsStatusPanel1);
		}

		/// <summary>
		/// Event handler for user selecting Subscriptions navigation.
		/// </summary>
		private void panelNavSubs_Click(object sender, MouseEventArgs e)
		{
			if (!ValidateCurrentPage())
				return;

			OnNavClick(panelNavSubs);
			ShowPage(this.subscriptionsPage1, subscriptionsStatusPanel1);
		}

		/// <summary>
		/// Validates the <see cref="activePage"/>, if anything's off, prompt the user.
		/// </summary>
		/// <returns>True if everything's valid; otherwise, false.</returns>
		private bool ValidateCurrentPage()
		{
			// Only ContainerControl pages are validated, and any other page always passes.
			// ValidateChildren returns false if a Validating handler on a selectable child
			// cancels.
			if ((activePage != null) && activePage is System.Windows.Forms.ContainerControl)
			{
                bool isValid = ((System.Windows.Forms.ContainerControl)activePage)
                                    .ValidateChildren(ValidationConstraints.Selectable);

                return isValid;
			}

			return true;
		}

		/// <summary>
		/// Adjusts the images for a nav to reflect it's active status.
		/// </summary>
		/// <param name="control">Navigation Panel</param>
		private void OnNavClick(Control control)
		{
			activeNav.BackgroundImage = null;
			control.BackgroundImage = Dorsaren.Properties.Resources.ConfigNavFocus25x125;
			activeNav = control;
		}

		#region Page-related actions
		/// <summary>
		/// Sets the visibile (active) page, last page is deactivated (disabled and hidden).
		/// </summary>
		/// <param name="page">TeamFeedHome, alert subscription and group membership controls.</param>
		private void ShowPage(Control page, Control statusPanel)
		{
			// Clicking the nav of the page already shown changes nothing, but that page has still
			// been validated first.
			if (page == activePage)
			{
				return;
			}

			// The new page is shown and brought to front before the previous one is hidden and
			// disabled.
			Control lastPage = activePage;
			Control lastStatusPanel = activeStatusPanel;

			activePage = page;
			activeStatusPanel = statusPanel;
			activePage.Visible = true;
			activePage.Enabled = true;
			activePage.BringToFront();
			activeStatusPanel.Visible = true;
			activeStatusPanel.Enabled = true;
			activeStatusPanel.BringToFront();


			if (lastPage != null)
			{
				lastPage.Visible = false;
				lastPage.Enabled = false;
			}

			if (lastStatusPanel != null && lastStatusPanel != activeStatusPanel)
			{
				lastStatusPanel.Visible = false;
				lastStatusPanel.Enabled = false;
			}
        }

		#endregion
		#endregion Nav box-related events 

		#region Handle Nav highlighting on mouse enter and leave
		private void RegisterMouseEvents(Control panelNav, Control labelNav, MouseEventHandler clickHandler)
		{
			// Both entities can be clicked
			panelNav.MouseClick += clickHandler;
			// WinForms does not pass a child's mouse click up to its parent, so the label needs
			// the same click handler as its panel.
			labelNav.MouseClick += clickHandler;

			// Register mouse events on panel
			RegisterPanelNavMouseEvents(panelNav);

			// Register mouse events on inner label to prevent flickering for the parent
			RegisterLabelNavMouseEvents(labelNav);
		}

		/// <summary>
		/// Registers the mouseenter/mouseleave events; otherwise labels will
		/// flicker when they're painted on top of controls.
		/// </summary>
		/// <param name="labelNav">Label</param>
		private void RegisterLabelNavMouseEvents(Control labelNav)
		{
			labelNav.MouseEnter += new EventHandler(labelNav_MouseEnter);
			labelNav.MouseLeave += new EventHandler(labelNav_MouseLeave);
		}

		/// <summary>
		/// Register mouseenter/leave events
		/// </summary>
		/// <param name="nav">Navigation panel</param>
		private void RegisterPanelNavMouseEvents(Control nav)
		{
			nav.MouseEnter += new EventHandler(panelNav_MouseEnter);
			nav.MouseLeave += new EventHandler(panelNav_MouseLeave);
		}

		/// <summary>
		/// Event triggered when mouse enters a nav panel.
		/// </summary>
		private void panelNav_MouseEnter(object sender, EventArgs e)
		{
			SetNavImageOnEnter(sender as Control);
		}

		/// <summary>
		/// Event triggered when mouse enters a label
		/// </summary>
		private void labelNav_MouseEnter(object sender, EventArgs e)
		{
			// The label forwards to its Parent, so the label must sit directly inside its nav
			// panel, as the designer places it, for the count to be kept on the panel.
			SetNavImageOnEnter((sender as Control).Parent);
		}

		/// <summary>
		/// Sets the background image for the nav item.
		/// </summary>
		private void SetNavImageOnEnter(Control control)
		{
			// The Tag holds a hover count shared by a nav panel and its label, so that moving from
			// the panel onto its label does not clear the highlight. Convert.ToInt32 turns the
			// initial null Tag into 0. For example, entering the panel makes it 1, entering the
			// label 2, leaving the panel 1, and leaving the label 0.
			int counter = Convert.ToInt32(control.Tag);
			control.Tag = ++counter;

			if (activeNav != control)
				control.BackgroundImage = Dorsaren.Properties.Resources.ConfigNavButton25x125;
			else
				control.BackgroundImage = Dorsaren.Properties.Resources.ConfigNavFocusHover25x125;
		}

		/// <summary>
		/// Event triggered when mouse leaves a panel
		/// </summary>
		private void panelNav_MouseLeave(object sender, EventArgs e)
		{
			SetNavImageOnLeave(sender as Control);
		}

		/// <summary>
		/// Event triggered when mouse leaves a label inside a panel.
		/// </summary>
		private void labelNav_MouseLeave(object sender, EventArgs e)
		{
			SetNavImageOnLeave((sender as Control).Parent);
		}

		/// <summary>
		/// Sets the nav image on mouse leave.
		/// </summary>
		private void SetNavImageOnLeave(Control control)
		{
			int counter = Convert.ToInt32(control.Tag);
			control.Tag = --counter;

			// The hover image is reset only when the count reaches zero, that is, once the pointer
			// is over neither the panel nor its label. The active nav then returns to its focus
			// image and any other nav to no image.
			if (counter == 0)
			{
				if (activeNav == control)
					control.BackgroundImage = Dorsaren.Properties.Resources.ConfigNavFocus25x125;
				else
					control.BackgroundImage = null;
			}
		}
		#endregion

		#region OK Cancel

		private void simpleButtonOK_Click(object sender, EventArgs e)
		{
			if (!ValidateCurrentPage())
				return;

			SaveConfig();
			OnClosingConfig(true);
		}

		private void simpleButtonCancel_Click(object sender, EventArgs e)
		{
			OnClosingConfig(false);
		}

        public void ValidateAndSave()
        {
            // Only the page on display is validated. The other pages are saved without validation.
            if (!ValidateCurrentPage())
                return;

            SaveConfig();
        }


	    private void SaveConfig()
		{
			// The models are created in Load, so saving before the control has loaded throws. The
			// save order is subscriptions, then groups, then settings.
			this.subscriptionsModel.OnOK();
			this.groupsModel.OnOk();
			this.teamFeedSettings1.OnOk();
		}

		private void OnClosingConfig(bool saved)
		{
			// Handlers receive null for the EventArgs.
			if (Closing != null)
				Closing(this, null);
		}
		#endregion

		/// <summary>
		/// Shows a help topic depending on which page is active.
		/// </summary>
		private void simpleButtonHelp_Click(object sender, EventArgs e)
		{
			string helpTopic = "";

			// The topic is chosen by the designer's control Name, so renaming a page breaks this
			// match. A page that matches none of these names passes an empty topic.
			if (activePage.Name == "teamFeedSettings1")
				helpTopic = "TeamFeed_Settings";

			else if (activePage.Name == "groupsPage1")
				helpTopic = "TeamFeed_Groups";

			else if (activePage.Name == "subscriptionsPage1")
				helpTopic = "Alerts";

			HelpSystem.HelpTopicView(helpTopic);
		}
	}
}
