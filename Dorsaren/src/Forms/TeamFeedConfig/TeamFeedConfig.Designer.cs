namespace Dorsaren.Forms.TeamFeedConfig
{
	partial class TeamFeedConfig
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonHelp = new DevExpress.XtraEditors.SimpleButton();
			this.panelNavGroups = new DevExpress.XtraEditors.PanelControl();
			this.labelNavGroups = new DevExpress.XtraEditors.LabelControl();
			this.panelNavSettings = new DevExpress.XtraEditors.PanelControl();
			this.labelNavSettings = new DevExpress.XtraEditors.LabelControl();
			this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
			this.panelControlNav = new DevExpress.XtraEditors.PanelControl();
			this.panelNavSubs = new DevExpress.XtraEditors.PanelControl();
			this.labelNavSubs = new DevExpress.XtraEditors.LabelControl();
			this.teamFeedSettings1 = new Dorsaren.Forms.TeamFeedConfig.TeamFeedSettings();
			this.tagsStatusPanel1 = new Dorsaren.Forms.Config.Tags.TagsStatusPanel();
			this.subscriptionsStatusPanel1 = new Dorsaren.Forms.TeamFeedConfig.Subscriptions.SubscriptionsStatusPanel();
			this.subscriptionsPage1 = new Dorsaren.Forms.TeamFeedConfig.Subscriptions.SubscriptionsPage();
			this.groupsPage1 = new Dorsaren.Forms.TeamFeedConfig.Groups.GroupsPage();
			this.panelControlBackground = new DevExpress.XtraEditors.PanelControl();
			((System.ComponentModel.ISupportInitialize)(this.panelNavGroups)).BeginInit();
			this.panelNavGroups.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelNavSettings)).BeginInit();
			this.panelNavSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControlNav)).BeginInit();
			this.panelControlNav.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelNavSubs)).BeginInit();
			this.panelNavSubs.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControlBackground)).BeginInit();
			this.panelControlBackground.SuspendLayout();
			this.SuspendLayout();
			// 
			// simpleButtonCancel
			// 
			this.simpleButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.simpleButtonCancel.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.simpleButtonCancel.Appearance.Options.UseFont = true;
			this.simpleButtonCancel.CausesValidation = false;
			this.simpleButtonCancel.Location = new System.Drawing.Point(541, 418);
			this.simpleButtonCancel.Name = "simpleButtonCancel";
			this.simpleButtonCancel.Size = new System.Drawing.Size(69, 21);
			this.simpleButtonCancel.TabIndex = 77;
			this.simpleButtonCancel.Text = "Cancel";
			// 
			// simpleButtonHelp
			// 
			this.simpleButtonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.simpleButtonHelp.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.simpleButtonHelp.Appearance.ForeColor = System.Drawing.Color.FromArgb(92, 82, 50);
			this.simpleButtonHelp.Appearance.Options.UseFont = true;
			this.simpleButtonHelp.Appearance.Options.UseForeColor = true;
			this.simpleButtonHelp.Image = Dorsaren.Properties.Resources.HelpButton16x16;
			this.simpleButtonHelp.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.simpleButtonHelp.Location = new System.Drawing.Point(7, 417);
			this.simpleButtonHelp.Name = "simpleButtonHelp";
			this.simpleButtonHelp.Size = new System.Drawing.Size(24, 22);
			this.simpleButtonHelp.TabIndex = 78;
			this.simpleButtonHelp.ToolTip = "Get Help with TeamFeed Configuration";
			this.simpleButtonHelp.Click += new System.EventHandler(this.simpleButtonHelp_Click);
			// 
			// panelNavGroups
			// 
			this.panelNavGroups.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			this.panelNavGroups.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.panelNavGroups.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.panelNavGroups.Appearance.Options.UseBackColor = true;
			this.panelNavGroups.Appearance.Options.UseFont = true;
			this.panelNavGroups.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelNavGroups.ContentImageAlignment = System.Drawing.ContentAlignment.BottomCenter;
			this.panelNavGroups.Controls.Add(this.labelNavGroups);
			this.panelNavGroups.Location = new System.Drawing.Point(2, 29);
			this.panelNavGroups.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.panelNavGroups.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelNavGroups.Name = "panelNavGroups";
			this.panelNavGroups.Size = new System.Drawing.Size(125, 25);
			this.panelNavGroups.TabIndex = 3;
			// 
			// labelNavGroups
			// 
			this.labelNavGroups.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.labelNavGroups.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.labelNavGroups.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.labelNavGroups.Appearance.Options.UseBackColor = true;
			this.labelNavGroups.Appearance.Options.UseFont = true;
			this.labelNavGroups.Appearance.Options.UseForeColor = true;
			this.labelNavGroups.Location = new System.Drawing.Point(9, 7);
			this.labelNavGroups.LookAndFeel.UseDefaultLookAndFeel = false;
			this.labelNavGroups.Name = "labelNavGroups";
			this.labelNavGroups.Size = new System.Drawing.Size(40, 13);
			this.labelNavGroups.TabIndex = 17;
			this.labelNavGroups.Text = "Groups";
			this.labelNavGroups.UseMnemonic = false;
			// 
			// panelNavSettings
			// 
			this.panelNavSettings.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.panelNavSettings.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.panelNavSettings.Appearance.Options.UseBackColor = true;
			this.panelNavSettings.Appearance.Options.UseFont = true;
			this.panelNavSettings.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelNavSettings.ContentImageAlignment = System.Drawing.ContentAlignment.BottomCenter;
			this.panelNavSettings.Controls.Add(this.labelNavSettings);
			this.panelNavSettings.Location = new System.Drawing.Point(2, 2);
			this.panelNavSettings.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.panelNavSettings.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelNavSettings.Name = "panelNavSettings";
			this.panelNavSettings.Size = new System.Drawing.Size(125, 25);
			this.panelNavSettings.TabIndex = 5;
			// 
			// labelNavSettings
			// 
			this.labelNavSettings.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.labelNavSettings.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.labelNavSettings.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.labelNavSettings.Appearance.Options.UseBackColor = true;
			this.labelNavSettings.Appearance.Options.UseFont = true;
			this.labelNavSettings.Appearance.Options.UseForeColor = true;
			this.labelNavSettings.Location = new System.Drawing.Point(9, 7);
			this.labelNavSettings.LookAndFeel.UseDefaultLookAndFeel = false;
			this.labelNavSettings.Name = "labelNavSettings";
			this.labelNavSettings.Size = new System.Drawing.Size(47, 13);
			this.labelNavSettings.TabIndex = 17;
			this.labelNavSettings.Text = "Settings";
			// 
			// simpleButtonOK
			// 
			this.simpleButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.simpleButtonOK.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.simpleButtonOK.Appearance.Options.UseFont = true;
			this.simpleButtonOK.Location = new System.Drawing.Point(466, 418);
			this.simpleButtonOK.Name = "simpleButtonOK";
			this.simpleButtonOK.Size = new System.Drawing.Size(69, 21);
			this.simpleButtonOK.TabIndex = 76;
			this.simpleButtonOK.Text = "OK";
			// 
			// panelControlNav
			// 
			this.panelControlNav.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
			this.panelControlNav.Appearance.BackColor = System.Drawing.Color.White;
			this.panelControlNav.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.panelControlNav.Appearance.Options.UseBackColor = true;
			this.panelControlNav.Appearance.Options.UseFont = true;
			this.panelControlNav.Controls.Add(this.panelNavGroups);
			this.panelControlNav.Controls.Add(this.panelNavSettings);
			this.panelControlNav.Controls.Add(this.panelNavSubs);
			this.panelControlNav.Location = new System.Drawing.Point(7, 9);
			this.panelControlNav.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.panelControlNav.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelControlNav.Name = "panelControlNav";
			this.panelControlNav.Size = new System.Drawing.Size(130, 403);
			this.panelControlNav.TabIndex = 79;
			// 
			// panelNavSubs
			// 
			this.panelNavSubs.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.panelNavSubs.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.panelNavSubs.Appearance.Options.UseBackColor = true;
			this.panelNavSubs.Appearance.Options.UseFont = true;
			this.panelNavSubs.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelNavSubs.ContentImageAlignment = System.Drawing.ContentAlignment.BottomCenter;
			this.panelNavSubs.Controls.Add(this.labelNavSubs);
			this.panelNavSubs.Location = new System.Drawing.Point(2, 56);
			this.panelNavSubs.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.panelNavSubs.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelNavSubs.Name = "panelNavSubs";
			this.panelNavSubs.Size = new System.Drawing.Size(125, 25);
			this.panelNavSubs.TabIndex = 4;
			// 
			// labelNavSubs
			// 
			this.labelNavSubs.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.labelNavSubs.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.labelNavSubs.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.labelNavSubs.Appearance.Options.UseBackColor = true;
			this.labelNavSubs.Appearance.Options.UseFont = true;
			this.labelNavSubs.Appearance.Options.UseForeColor = true;
			this.labelNavSubs.Location = new System.Drawing.Point(9, 7);
			this.labelNavSubs.LookAndFeel.UseDefaultLookAndFeel = false;
			this.labelNavSubs.Name = "labelNavSubs";
			this.labelNavSubs.Size = new System.Drawing.Size(34, 13);
			this.labelNavSubs.TabIndex = 17;
			this.labelNavSubs.Text = "Alerts";
			// 
			// teamFeedSettings1
			// 
			this.teamFeedSettings1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.teamFeedSettings1.Location = new System.Drawing.Point(141, 9);
			this.teamFeedSettings1.Margin = new System.Windows.Forms.Padding(2);
			this.teamFeedSettings1.Model = null;
			this.teamFeedSettings1.Name = "teamFeedSettings1";
			this.teamFeedSettings1.Size = new System.Drawing.Size(470, 403);
			this.teamFeedSettings1.TabIndex = 82;
			// 
			// tagsStatusPanel1
			// 
			this.tagsStatusPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.tagsStatusPanel1.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tagsStatusPanel1.Appearance.Options.UseBackColor = true;
			this.tagsStatusPanel1.Location = new System.Drawing.Point(33, 418);
			this.tagsStatusPanel1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
			this.tagsStatusPanel1.LookAndFeel.UseDefaultLookAndFeel = false;
			this.tagsStatusPanel1.Name = "tagsStatusPanel1";
			this.tagsStatusPanel1.Size = new System.Drawing.Size(424, 21);
			this.tagsStatusPanel1.TabIndex = 80;
			// 
			// subscriptionsStatusPanel1
			// 
			this.subscriptionsStatusPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.subscriptionsStatusPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.subscriptionsStatusPanel1.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.subscriptionsStatusPanel1.Appearance.ForeColor = System.Drawing.Color.Transparent;
			this.subscriptionsStatusPanel1.Appearance.Options.UseBackColor = true;
			this.subscriptionsStatusPanel1.Appearance.Options.UseFont = true;
			this.subscriptionsStatusPanel1.Appearance.Options.UseForeColor = true;
			this.subscriptionsStatusPanel1.Enabled = false;
			this.subscriptionsStatusPanel1.Location = new System.Drawing.Point(33, 420);
			this.subscriptionsStatusPanel1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
			this.subscriptionsStatusPanel1.LookAndFeel.UseDefaultLookAndFeel = false;
			this.subscriptionsStatusPanel1.Name = "subscriptionsStatusPanel1";
			this.subscriptionsStatusPanel1.Size = new System.Drawing.Size(423, 21);
			this.subscriptionsStatusPanel1.TabIndex = 81;
			this.subscriptionsStatusPanel1.Visible = false;
			// 
			// subscriptionsPage1
			// 
			this.subscriptionsPage1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.subscriptionsPage1.Appearance.BackColor = System.Drawing.Color.White;
			this.subscriptionsPage1.Appearance.Options.UseBackColor = true;
			this.subscriptionsPage1.Enabled = false;
			this.subscriptionsPage1.Location = new System.Drawing.Point(141, 9);
			this.subscriptionsPage1.Name = "subscriptionsPage1";
			this.subscriptionsPage1.Size = new System.Drawing.Size(470, 403);
			this.subscriptionsPage1.TabIndex = 74;
			this.subscriptionsPage1.Visible = false;
			// 
			// groupsPage1
			// 
			this.groupsPage1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.groupsPage1.Appearance.BackColor = System.Drawing.Color.White;
			this.groupsPage1.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.groupsPage1.Appearance.Options.UseBackColor = true;
			this.groupsPage1.Appearance.Options.UseFont = true;
			this.groupsPage1.Enabled = false;
			this.groupsPage1.Location = new System.Drawing.Point(141, 9);
			this.groupsPage1.Name = "groupsPage1";
			this.groupsPage1.Size = new System.Drawing.Size(470, 403);
			this.groupsPage1.TabIndex = 72;
			this.groupsPage1.Visible = false;
			// 
			// panelControlBackground
			// 
			this.panelControlBackground.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panelControlBackground.Appearance.Options.UseBackColor = true;
			this.panelControlBackground.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControlBackground.Controls.Add(this.tagsStatusPanel1);
			this.panelControlBackground.Controls.Add(this.simpleButtonHelp);
			this.panelControlBackground.Controls.Add(this.subscriptionsStatusPanel1);
			this.panelControlBackground.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControlBackground.Location = new System.Drawing.Point(0, 0);
			this.panelControlBackground.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.panelControlBackground.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelControlBackground.Name = "panelControlBackground";
			this.panelControlBackground.Size = new System.Drawing.Size(617, 446);
			this.panelControlBackground.TabIndex = 83;
			// 
			// TeamFeedConfig
			// 
			this.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.Appearance.Options.UseFont = true;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.simpleButtonCancel);
			this.Controls.Add(this.simpleButtonOK);
			this.Controls.Add(this.panelControlNav);
			this.Controls.Add(this.groupsPage1);
			this.Controls.Add(this.panelControlBackground);
			this.Controls.Add(this.teamFeedSettings1);
			this.Controls.Add(this.subscriptionsPage1);
			this.Name = "TeamFeedConfig";
			this.Size = new System.Drawing.Size(617, 446);
			((System.ComponentModel.ISupportInitialize)(this.panelNavGroups)).EndInit();
			this.panelNavGroups.ResumeLayout(false);
			this.panelNavGroups.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelNavSettings)).EndInit();
			this.panelNavSettings.ResumeLayout(false);
			this.panelNavSettings.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControlNav)).EndInit();
			this.panelControlNav.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelNavSubs)).EndInit();
			this.panelNavSubs.ResumeLayout(false);
			this.panelNavSubs.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControlBackground)).EndInit();
			this.panelControlBackground.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
		private Dorsaren.Forms.Config.Tags.TagsStatusPanel tagsStatusPanel1;
		private DevExpress.XtraEditors.SimpleButton simpleButtonHelp;
		private Dorsaren.Forms.TeamFeedConfig.Subscriptions.SubscriptionsStatusPanel subscriptionsStatusPanel1;
		private Dorsaren.Forms.TeamFeedConfig.Subscriptions.SubscriptionsPage subscriptionsPage1;
		private DevExpress.XtraEditors.PanelControl panelNavGroups;
		private DevExpress.XtraEditors.LabelControl labelNavGroups;
		private Dorsaren.Forms.TeamFeedConfig.Groups.GroupsPage groupsPage1;
		private DevExpress.XtraEditors.PanelControl panelNavSettings;
		private DevExpress.XtraEditors.LabelControl labelNavSettings;
		private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
		private DevExpress.XtraEditors.PanelControl panelControlNav;
		private DevExpress.XtraEditors.PanelControl panelNavSubs;
		private DevExpress.XtraEditors.LabelControl labelNavSubs;
		private Dorsaren.Forms.TeamFeedConfig.TeamFeedSettings teamFeedSettings1;
		private DevExpress.XtraEditors.PanelControl panelControlBackground;
	}
}
