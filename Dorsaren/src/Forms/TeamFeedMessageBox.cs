/*
 * A custom message box for the add-in. The static Show method builds the form through
 * ConfigureMessageBox, shows it modally, disposes it and returns the dialog result. The chosen
 * icon sets both the window caption and the image. Flags decide which links appear in the bottom
 * row. Each link either opens an address with the shell or closes the box and opens another form,
 * and closing hands focus back to the Outlook owner window.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Security.Principal;
using System.Web;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ADXA = AddinExpress.MSO;
using Dorsaren.Properties;
using Dorsaren.Forms.TeamFeedConfig;

namespace Dorsaren.Forms {
	public class TeamFeedMessageBox : DevExpress.XtraEditors.XtraForm {


		/// <summary>
		/// Read by the FormClosed handler; it starts true, so closing reactivates the owner window.
		/// </summary>
		private bool activateOwner = true;
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.LabelControl labelMessage;
		private FlowLayoutPanel flowLayoutPanelButtons;
		private PanelControl panelTitleBackground;
		private PictureEdit pictureEditTeamFeedLogo;
		private PanelControl panelButtonsBackground;
		private PanelControl panelMessage;
		private SimpleButton buttonOK;
		private DevExpress.XtraEditors.LabelControl labelTitle;
		private PictureEdit pictureMessageIcon;
		private LinkLabel linkLabelTellMeMore;
		private LinkLabel linkLabelSignIn;
		private LinkLabel linkLabelCreateAccount;
		private LinkLabel linkLabelCreateGroup;
		private LinkLabel linkLabelInvite;

		/// <summary>
		/// Constructor only to be invoked from static methods within Class.
		/// </summary>
		private TeamFeedMessageBox(bool modeless) {
			InitializeComponent();
			// Modeless boxes need this handler to close on OK. In a modal box, buttonOK's
			// DialogResult of OK already ends ShowDialog.
			if (modeless) {
				buttonOK.Click += new EventHandler(buttonOK_Click);
			}
		}

		/// <summary>
		/// Address that the Tell me more link passes to Process.Start; ConfigureMessageBox sets it.
		/// </summary>
		public string TellMeMoreLink { get; set; }

		void buttonOK_Click(object sender, EventArgs e) {
			this.Close();
		}

		/// <summary>
		/// Displays a dialog box with the indicated text, caption and icon.
		/// </summary>
		/// <param name="text">The message text for the window.</param>
		/// <param name="caption">The caption on this window.</param>
		/// <param name="icon">Which Windows system icon to display on this form.</param>
		/// <returns>One of the <see cref="System.Windows.Forms.DialogResult"/> values.</returns>
		public static DialogResult Show(string text, string caption,
			MessageBoxIcon icon, string tellMeMoreLink, bool needAccountEnabled, bool createGroupEnabled, bool inviteEnabled) {
			// Show always passes modeless as false, so the box is always modal.
			TeamFeedMessageBox win = ConfigureMessageBox(text, caption, icon, false, tellMeMoreLink, needAccountEnabled, createGroupEnabled, inviteEnabled);
			DialogResult r = win.ShowDialog();
			// A form shown with ShowDialog is only hidden when it closes, so it is disposed here
			// after the result is read.
			win.Dispose();
			return r;
		}

		/// <summary>
		/// Configures the custom message box with the indicated parameters.
		/// </summary>
		/// <param name="text">The message text for the window.</param>
		/// <param name="caption">The caption on this window.</param>
		/// <param name="icon">Which Windows system icon to display on this form.</param>
		/// <returns>The configured TeamFeedMessageBox object.</returns>
		private static TeamFeedMessageBox ConfigureMessageBox(string text, string caption,
			MessageBoxIcon icon, bool modeless, string tellMeMoreLink, bool needAccountEnabled, 
			bool createGroupEnabled, bool inviteEnabled) {
			TeamFeedMessageBox win = new TeamFeedMessageBox(modeless);
			win.labelMessage.Text = text;
			win.labelTitle.Text = caption;
			// The title bar gets a resource string for a known icon and falls back to the caption,
			// while labelTitle always shows the caption.
			win.Text = GetCaption(icon, caption);
			win.pictureMessageIcon.Image = GetIcon(icon);
			win.TellMeMoreLink = tellMeMoreLink;
			// With no image, for example MessageBoxIcon.None, the icon is hidden and the message
			// panel widens from 306 to 324 and moves its left edge from 52 to 18.
			if (win.pictureMessageIcon.Image == null) {
				win.pictureMessageIcon.Visible = false;
				win.panelMessage.Width += 18;
				win.panelMessage.Left = 18;
			}
			// Sign in and create account share one flag. Tell me more has no flag and stays
			// visible.
			win.linkLabelCreateGroup.Visible = createGroupEnabled;
			win.linkLabelCreateAccount.Visible = needAccountEnabled;
			win.linkLabelSignIn.Visible = needAccountEnabled;
			win.linkLabelInvite.Visible = inviteEnabled;

			return win;
		}

		/// <summary>
		/// The enum's aliases share values, so Hand and Stop match Error, Exclamation matches
		/// Warning, and Asterisk matches Information.
		/// </summary>
		private static string GetCaption(MessageBoxIcon icon, string caption) {
			switch (icon) {
				case MessageBoxIcon.Error:
					return Resources.EM_MessageBox_Error;
				case MessageBoxIcon.Warning:
					return Resources.EM_MessageBox_Exclamation;
				case MessageBoxIcon.Information:
					return Resources.EM_MessageBox_Information;
				case MessageBoxIcon.Question:
					return Resources.EM_MessageBox_Question;
				default:
					return caption;
			}
		}

		/// <summary>
		/// Uses the same cases as GetCaption, so a null image here matches the caption fallback
		/// there.
		/// </summary>
		private static Image GetIcon(MessageBoxIcon icon) {
			switch (icon) {
				case MessageBoxIcon.Error:
					return System.Drawing.SystemIcons.Error.ToBitmap();
				case MessageBoxIcon.Warning:
					return System.Drawing.SystemIcons.Exclamation.ToBitmap();
				case MessageBoxIcon.Information:
					return System.Drawing.SystemIcons.Information.ToBitmap();
				case MessageBoxIcon.Question:
					return System.Drawing.SystemIcons.Question.ToBitmap();
				default:
					return null;
			}
		}

		private void TeamFeedProgressForm_FormClosed(object sender, FormClosedEventArgs e) {
			if (activateOwner) {
				OutlookWin32Window win = new OutlookWin32Window();
				win.ActivateOwner(this);
			}
		}

		#region Dispose
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// The links flow right to left, so the first one added, Tell me more, sits rightmost.
		/// Create group and invite start hidden until ConfigureMessageBox sets them.
		/// </summary>
		private void InitializeComponent() {
			this.labelMessage = new DevExpress.XtraEditors.LabelControl();
			this.flowLayoutPanelButtons = new System.Windows.Forms.FlowLayoutPanel();
			this.linkLabelTellMeMore = new System.Windows.Forms.LinkLabel();
			this.linkLabelCreateAccount = new System.Windows.Forms.LinkLabel();
			this.linkLabelSignIn = new System.Windows.Forms.LinkLabel();
			this.linkLabelCreateGroup = new System.Windows.Forms.LinkLabel();
			this.linkLabelInvite = new System.Windows.Forms.LinkLabel();
			this.buttonOK = new DevExpress.XtraEditors.SimpleButton();
			this.panelTitleBackground = new DevExpress.XtraEditors.PanelControl();
			this.pictureEditTeamFeedLogo = new DevExpress.XtraEditors.PictureEdit();
			this.labelTitle = new DevExpress.XtraEditors.LabelControl();
			this.pictureMessageIcon = new DevExpress.XtraEditors.PictureEdit();
			this.panelButtonsBackground = new DevExpress.XtraEditors.PanelControl();
			this.panelMessage = new DevExpress.XtraEditors.PanelControl();
			this.flowLayoutPanelButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelTitleBackground)).BeginInit();
			this.panelTitleBackground.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureEditTeamFeedLogo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureMessageIcon.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelButtonsBackground)).BeginInit();
			this.panelButtonsBackground.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelMessage)).BeginInit();
			this.panelMessage.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelMessage
			// 
			this.labelMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.labelMessage.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.labelMessage.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.labelMessage.Appearance.Options.UseFont = true;
			this.labelMessage.Appearance.Options.UseForeColor = true;
			this.labelMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelMessage.Location = new System.Drawing.Point(0, 0);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new System.Drawing.Size(304, 13);
			this.labelMessage.TabIndex = 65;
			this.labelMessage.Text = "msg";
			// 
			// flowLayoutPanelButtons
			// 
			this.flowLayoutPanelButtons.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.flowLayoutPanelButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.flowLayoutPanelButtons.BackColor = System.Drawing.Color.Transparent;
			this.flowLayoutPanelButtons.Controls.Add(this.linkLabelTellMeMore);
			this.flowLayoutPanelButtons.Controls.Add(this.linkLabelCreateAccount);
			this.flowLayoutPanelButtons.Controls.Add(this.linkLabelSignIn);
			this.flowLayoutPanelButtons.Controls.Add(this.linkLabelCreateGroup);
			this.flowLayoutPanelButtons.Controls.Add(this.linkLabelInvite);
			this.flowLayoutPanelButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			this.flowLayoutPanelButtons.Location = new System.Drawing.Point(-9, 100);
			this.flowLayoutPanelButtons.Margin = new System.Windows.Forms.Padding(0);
			this.flowLayoutPanelButtons.Name = "flowLayoutPanelButtons";
			this.flowLayoutPanelButtons.Size = new System.Drawing.Size(363, 20);
			this.flowLayoutPanelButtons.TabIndex = 67;
			this.flowLayoutPanelButtons.WrapContents = false;
			// 
			// linkLabelTellMeMore
			// 
			this.linkLabelTellMeMore.ActiveLinkColor = System.Drawing.Color.Olive;
			this.linkLabelTellMeMore.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.linkLabelTellMeMore.AutoSize = true;
			this.linkLabelTellMeMore.BackColor = System.Drawing.Color.Transparent;
			this.linkLabelTellMeMore.DisabledLinkColor = System.Drawing.Color.LightGray;
			this.linkLabelTellMeMore.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.linkLabelTellMeMore.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkLabelTellMeMore.LinkColor = System.Drawing.Color.DodgerBlue;
			this.linkLabelTellMeMore.Location = new System.Drawing.Point(281, 0);
			this.linkLabelTellMeMore.Name = "linkLabelTellMeMore";
			this.linkLabelTellMeMore.Size = new System.Drawing.Size(79, 13);
			this.linkLabelTellMeMore.TabIndex = 93;
			this.linkLabelTellMeMore.TabStop = true;
			this.linkLabelTellMeMore.Text = "Tell me more...";
			this.linkLabelTellMeMore.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelTellMeMore_LinkClicked);
			// 
			// linkLabelCreateAccount
			// 
			this.linkLabelCreateAccount.ActiveLinkColor = System.Drawing.Color.Olive;
			this.linkLabelCreateAccount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.linkLabelCreateAccount.AutoSize = true;
			this.linkLabelCreateAccount.BackColor = System.Drawing.Color.Transparent;
			this.linkLabelCreateAccount.DisabledLinkColor = System.Drawing.Color.LightGray;
			this.linkLabelCreateAccount.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.linkLabelCreateAccount.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkLabelCreateAccount.LinkColor = System.Drawing.Color.DodgerBlue;
			this.linkLabelCreateAccount.Location = new System.Drawing.Point(196, 0);
			this.linkLabelCreateAccount.Name = "linkLabelCreateAccount";
			this.linkLabelCreateAccount.Size = new System.Drawing.Size(79, 13);
			this.linkLabelCreateAccount.TabIndex = 95;
			this.linkLabelCreateAccount.TabStop = true;
			this.linkLabelCreateAccount.Text = "Need Account?";
			this.linkLabelCreateAccount.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCreateAccount_LinkClicked);
			// 
			// linkLabelSignIn
			// 
			this.linkLabelSignIn.ActiveLinkColor = System.Drawing.Color.Olive;
			this.linkLabelSignIn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.linkLabelSignIn.AutoSize = true;
			this.linkLabelSignIn.BackColor = System.Drawing.Color.Transparent;
			this.linkLabelSignIn.DisabledLinkColor = System.Drawing.Color.LightGray;
			this.linkLabelSignIn.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.linkLabelSignIn.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkLabelSignIn.LinkColor = System.Drawing.Color.DodgerBlue;
			this.linkLabelSignIn.Location = new System.Drawing.Point(138, 0);
			this.linkLabelSignIn.Name = "linkLabelSignIn";
			this.linkLabelSignIn.Size = new System.Drawing.Size(52, 13);
			this.linkLabelSignIn.TabIndex = 94;
			this.linkLabelSignIn.TabStop = true;
			this.linkLabelSignIn.Text = "Sign In...";
			this.linkLabelSignIn.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSignIn_LinkClicked);
			// 
			// linkLabelCreateGroup
			// 
			this.linkLabelCreateGroup.ActiveLinkColor = System.Drawing.Color.Olive;
			this.linkLabelCreateGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.linkLabelCreateGroup.AutoSize = true;
			this.linkLabelCreateGroup.BackColor = System.Drawing.Color.Transparent;
			this.linkLabelCreateGroup.DisabledLinkColor = System.Drawing.Color.LightGray;
			this.linkLabelCreateGroup.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.linkLabelCreateGroup.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkLabelCreateGroup.LinkColor = System.Drawing.Color.DodgerBlue;
			this.linkLabelCreateGroup.Location = new System.Drawing.Point(48, 0);
			this.linkLabelCreateGroup.Name = "linkLabelCreateGroup";
			this.linkLabelCreateGroup.Size = new System.Drawing.Size(84, 13);
			this.linkLabelCreateGroup.TabIndex = 96;
			this.linkLabelCreateGroup.TabStop = true;
			this.linkLabelCreateGroup.Text = "Create Group...";
			this.linkLabelCreateGroup.Visible = false;
			this.linkLabelCreateGroup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCreateGroup_LinkClicked);
			// 
			// linkLabelInvite
			// 
			this.linkLabelInvite.ActiveLinkColor = System.Drawing.Color.Olive;
			this.linkLabelInvite.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.linkLabelInvite.AutoSize = true;
			this.linkLabelInvite.BackColor = System.Drawing.Color.Transparent;
			this.linkLabelInvite.DisabledLinkColor = System.Drawing.Color.LightGray;
			this.linkLabelInvite.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.linkLabelInvite.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkLabelInvite.LinkColor = System.Drawing.Color.DodgerBlue;
			this.linkLabelInvite.Location = new System.Drawing.Point(-5, 0);
			this.linkLabelInvite.Name = "linkLabelInvite";
			this.linkLabelInvite.Size = new System.Drawing.Size(47, 13);
			this.linkLabelInvite.TabIndex = 97;
			this.linkLabelInvite.TabStop = true;
			this.linkLabelInvite.Text = "Invite...";
			this.linkLabelInvite.Visible = false;
			this.linkLabelInvite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelInvite_LinkClicked);
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(297, 6);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(64, 21);
			this.buttonOK.TabIndex = 7;
			this.buttonOK.Text = "&OK";
			// 
			// panelTitleBackground
			// 
			this.panelTitleBackground.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.panelTitleBackground.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panelTitleBackground.Appearance.BackColor2 = System.Drawing.Color.White;
			this.panelTitleBackground.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.panelTitleBackground.Appearance.Options.UseBackColor = true;
			this.panelTitleBackground.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelTitleBackground.Controls.Add(this.pictureEditTeamFeedLogo);
			this.panelTitleBackground.Controls.Add(this.labelTitle);
			this.panelTitleBackground.Location = new System.Drawing.Point(-2, 0);
			this.panelTitleBackground.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.panelTitleBackground.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelTitleBackground.Name = "panelTitleBackground";
			this.panelTitleBackground.Size = new System.Drawing.Size(369, 44);
			this.panelTitleBackground.TabIndex = 82;
			// 
			// pictureEditTeamFeedLogo
			// 
			this.pictureEditTeamFeedLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureEditTeamFeedLogo.EditValue = global::Dorsaren.Properties.Resources.TeamFeed_Logo_big;
			this.pictureEditTeamFeedLogo.Location = new System.Drawing.Point(288, 9);
			this.pictureEditTeamFeedLogo.Name = "pictureEditTeamFeedLogo";
			this.pictureEditTeamFeedLogo.Properties.AllowFocused = false;
			this.pictureEditTeamFeedLogo.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.pictureEditTeamFeedLogo.Properties.Appearance.Options.UseBackColor = true;
			this.pictureEditTeamFeedLogo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pictureEditTeamFeedLogo.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.pictureEditTeamFeedLogo.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
			this.pictureEditTeamFeedLogo.Properties.ShowMenu = false;
			this.pictureEditTeamFeedLogo.Size = new System.Drawing.Size(72, 29);
			this.pictureEditTeamFeedLogo.TabIndex = 62;
			// 
			// labelTitle
			// 
			this.labelTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.labelTitle.Appearance.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.labelTitle.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.labelTitle.Appearance.Options.UseFont = true;
			this.labelTitle.Appearance.Options.UseForeColor = true;
			this.labelTitle.AutoEllipsis = true;
			this.labelTitle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelTitle.Location = new System.Drawing.Point(14, 12);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(268, 22);
			this.labelTitle.TabIndex = 63;
			this.labelTitle.Text = "Name of Operation";
			// 
			// pictureMessageIcon
			// 
			this.pictureMessageIcon.Location = new System.Drawing.Point(8, 50);
			this.pictureMessageIcon.Name = "pictureMessageIcon";
			this.pictureMessageIcon.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.pictureMessageIcon.Properties.Appearance.ForeColor = System.Drawing.Color.Transparent;
			this.pictureMessageIcon.Properties.Appearance.Options.UseBackColor = true;
			this.pictureMessageIcon.Properties.Appearance.Options.UseForeColor = true;
			this.pictureMessageIcon.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pictureMessageIcon.Size = new System.Drawing.Size(36, 36);
			this.pictureMessageIcon.TabIndex = 64;
			// 
			// panelButtonsBackground
			// 
			this.panelButtonsBackground.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.panelButtonsBackground.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panelButtonsBackground.Appearance.Options.UseBackColor = true;
			this.panelButtonsBackground.Controls.Add(this.buttonOK);
			this.panelButtonsBackground.Location = new System.Drawing.Point(-1, 122);
			this.panelButtonsBackground.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.panelButtonsBackground.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelButtonsBackground.Name = "panelButtonsBackground";
			this.panelButtonsBackground.Size = new System.Drawing.Size(369, 35);
			this.panelButtonsBackground.TabIndex = 88;
			// 
			// panelMessage
			// 
			this.panelMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelMessage.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
			this.panelMessage.Appearance.Options.UseForeColor = true;
			this.panelMessage.AutoSize = true;
			this.panelMessage.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelMessage.Controls.Add(this.labelMessage);
			this.panelMessage.Location = new System.Drawing.Point(52, 51);
			this.panelMessage.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.panelMessage.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelMessage.Name = "panelMessage";
			this.panelMessage.Size = new System.Drawing.Size(306, 35);
			this.panelMessage.TabIndex = 89;
			// 
			// TeamFeedMessageBox
			// 
			this.AcceptButton = this.buttonOK;
			this.Appearance.BackColor = System.Drawing.Color.White;
			this.Appearance.Options.UseBackColor = true;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(364, 155);
			this.Controls.Add(this.flowLayoutPanelButtons);
			this.Controls.Add(this.panelTitleBackground);
			this.Controls.Add(this.panelMessage);
			this.Controls.Add(this.panelButtonsBackground);
			this.Controls.Add(this.pictureMessageIcon);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MinimumSize = new System.Drawing.Size(300, 34);
			this.Name = "TeamFeedMessageBox";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "TeamFeed Information";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TeamFeedProgressForm_FormClosed);
			this.flowLayoutPanelButtons.ResumeLayout(false);
			this.flowLayoutPanelButtons.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelTitleBackground)).EndInit();
			this.panelTitleBackground.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureEditTeamFeedLogo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureMessageIcon.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelButtonsBackground)).EndInit();
			this.panelButtonsBackground.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelMessage)).EndInit();
			this.panelMessage.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void linkLabelTellMeMore_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			string address = this.TellMeMoreLink;
			Process.Start(address);
		}

		private void linkLabelCreateAccount_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			AddinModule instance = ADXA.ADXAddinModule.CurrentInstance as AddinModule;
			// The join page address is built from the current server connection and opened with
			// the shell's default handler.
			string url = instance.ServerConnection.GetTeamFeedUri("Account.mvc/Join");
			Process.Start(url);
		}

		private void linkLabelSignIn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			// The box closes before the login dialog opens, so the login form is not stacked over
			// it.
			this.Close();
			ServerLoginForm serverLoginForm = new ServerLoginForm();
			serverLoginForm.ShowDialog();
			serverLoginForm.Dispose();
		}

		private void linkLabelInvite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			this.Close();
			// Invite and create group both open the Groups page.
			OpenTeamFeedConfigForm(TeamFeedConfig.TeamFeedConfigPage.Groups);
		}

		private void linkLabelCreateGroup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			this.Close();
			OpenTeamFeedConfigForm(TeamFeedConfig.TeamFeedConfigPage.Groups);
		}

		private void OpenTeamFeedConfigForm(TeamFeedConfig.TeamFeedConfigPage selectedPage) {
			AddinModule instance = ADXA.ADXAddinModule.CurrentInstance as AddinModule;

			// Only one config form is kept. If one already exists, this returns without showing it
			// or switching its page.
			if (instance.TeamFeedConfigForm == null) {
				instance.TeamFeedConfigForm = new TeamFeedConfig.TeamFeedConfigForm(instance.WebServices, instance.MasterConfiguration, selectedPage);
			} else
				return;

			OutlookWin32Window win = new OutlookWin32Window();
			// The form is parented to Outlook's active window and given a wait cursor before it is
			// shown.
			win.SetParent(instance.OutlookApp.ActiveWindow(), instance.TeamFeedConfigForm.Handle);
			instance.TeamFeedConfigForm.Cursor = Cursors.WaitCursor;
			instance.TeamFeedConfigForm.Show();
		}
		#endregion

	}
}
