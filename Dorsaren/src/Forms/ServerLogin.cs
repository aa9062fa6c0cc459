/*
 * A user control that collects a user name, password, an automatic sign-in choice and server and
 * proxy settings, and uses them to sign the add-in's ServerConnection in or out. Sign-in validates
 * the input, loads the settings into the connection, caches the user configuration and then starts
 * an asynchronous verification. The verification callback records the outcome and raises
 * ServerLoginClosed when it succeeds. On load the fields are filled from the current connection or
 * from cached values, and the advanced panel is shown or hidden; either change raises
 * ResizeForAdvancedPanel so the host can resize by the panel's height. SignIn, the callback and
 * the parent form's closing handler share the signingIn flag and verifyConnectionService, so a
 * verification still pending when the form closes can be cancelled.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using log4net;
using Dorsaren;
using Dorsaren.Domain;
using Dorsaren.Domain.User;
using Dorsaren.Forms;
using Dorsaren.Model.Config;
using Dorsaren.Model.Config.Sync;

namespace Dorsaren.Forms
{
	/// <summary>
	/// The host must subscribe to ResizeForAdvancedPanel before Load runs, because
	/// ShowAdvancedPanel and HideAdvancedPanel invoke that event directly.
	/// </summary>
	public class ServerLogin : System.Windows.Forms.UserControl
	{
		#region Private member variables
		/// <summary>
		/// Logger keyed to the declaring type; here it records only failures when cancelling a
		/// pending verification.
		/// </summary>
		private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        	private System.ComponentModel.Container components = null;
		private DevExpress.XtraEditors.LabelControl labelTitle;
		private DevExpress.XtraEditors.PanelControl panelControlButtonBar;
		private System.Windows.Forms.Panel panelTitleBackground;
		private System.Windows.Forms.PictureBox DorsarenLogo;
		private DevExpress.XtraEditors.PanelControl panelAdvanced;
		private DevExpress.XtraEditors.TextEdit textUserName;
		private DevExpress.XtraEditors.LabelControl labelUserName;
		private DevExpress.XtraEditors.LabelControl labelInstructions;
		private DevExpress.XtraEditors.LabelControl labelPW;
		private DevExpress.XtraEditors.TextEdit textPassword;
		private DevExpress.XtraEditors.SimpleButton buttonSignIn;
		private DevExpress.XtraEditors.SimpleButton buttonCancel;
		private DevExpress.XtraEditors.SimpleButton simpleExpando;
		private DevExpress.XtraEditors.CheckEdit checkEditAutoSignIn;
		private System.Windows.Forms.LinkLabel linkLabelForgotPW;
		private DevExpress.XtraEditors.LabelControl labelStatus;
		private DevExpress.XtraEditors.PanelControl panelButtonsBackground;
		private DevExpress.XtraEditors.LabelControl labelReason;
		private DevExpress.XtraEditors.LabelControl labelStatusDescription;
		private DevExpress.XtraEditors.LabelControl labelReasonDescription;
		private DevExpress.XtraEditors.SimpleButton buttonSignOut;
		private System.Windows.Forms.LinkLabel linkLabelCreateAccount;
		/// <summary>
		/// Holds the server address and proxy fields. Its Model is read on sign-in and on Close,
		/// and is replaced in Load.
		/// </summary>
		private ServerSettings serverSettings1;
		private DevExpress.Utils.ToolTipController toolTipController;
		private Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonHelp;
		private DevExpress.XtraEditors.PanelControl panelControlHeader;
		/// <summary>
		/// Application-wide configuration singleton, fetched once in the constructor; it stores the
		/// cached user configuration and the last user name.
		/// </summary>
		private readonly ApplicationConfiguration configuration;
		/// <summary>
		/// Null when the current add-in instance is not an AddinModule; SignIn, Load and
		/// UpdateSignInStatusAndReason then return early.
		/// </summary>
		private readonly AddinModule addin;
		/// <summary>
		/// True from the start of an asynchronous verification until its callback runs; the
		/// form-closing handler uses it to decide whether there is work to cancel.
		/// </summary>
		private bool signingIn;
		/// <summary>
		/// A new instance is created for each sign-in attempt and set back to null after a cancel.
		/// </summary>
		private VerifyConnectionService verifyConnectionService = null;
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The container only holds components built in InitializeComponent, such as the
			// tooltip controller.
			if(disposing && components != null) 
				components.Dispose();
			
			base.Dispose(disposing);
		}

		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServerLogin));
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem1 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            this.labelTitle = new DevExpress.XtraEditors.LabelControl();
            this.panelControlButtonBar = new DevExpress.XtraEditors.PanelControl();
            this.dorsarenSimpleButtonHelp = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
            this.linkLabelCreateAccount = new System.Windows.Forms.LinkLabel();
            this.panelTitleBackground = new System.Windows.Forms.Panel();
            this.DorsarenLogo = new System.Windows.Forms.PictureBox();
            this.panelAdvanced = new DevExpress.XtraEditors.PanelControl();
            this.serverSettings1 = new ServerSettings();
            this.textUserName = new DevExpress.XtraEditors.TextEdit();
            this.labelUserName = new DevExpress.XtraEditors.LabelControl();
            this.labelInstructions = new DevExpress.XtraEditors.LabelControl();
            this.labelPW = new DevExpress.XtraEditors.LabelControl();
            this.textPassword = new DevExpress.XtraEditors.TextEdit();
            this.buttonSignIn = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.simpleExpando = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditAutoSignIn = new DevExpress.XtraEditors.CheckEdit();
            this.linkLabelForgotPW = new System.Windows.Forms.LinkLabel();
            this.labelStatus = new DevExpress.XtraEditors.LabelControl();
            this.panelButtonsBackground = new DevExpress.XtraEditors.PanelControl();
            this.buttonSignOut = new DevExpress.XtraEditors.SimpleButton();
            this.labelReason = new DevExpress.XtraEditors.LabelControl();
            this.labelStatusDescription = new DevExpress.XtraEditors.LabelControl();
            this.labelReasonDescription = new DevExpress.XtraEditors.LabelControl();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.panelControlHeader = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtonBar)).BeginInit();
            this.panelControlButtonBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DorsarenLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelAdvanced)).BeginInit();
            this.panelAdvanced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAutoSignIn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelButtonsBackground)).BeginInit();
            this.panelButtonsBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlHeader)).BeginInit();
            this.panelControlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.Appearance.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelTitle.Appearance.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(32)), ((System.Byte)(32)), ((System.Byte)(32)));
            this.labelTitle.Appearance.Options.UseFont = true;
            this.labelTitle.Appearance.Options.UseForeColor = true;
            this.labelTitle.Location = new System.Drawing.Point(10, 5);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(48, 16);
            this.labelTitle.TabIndex = 2;
            this.labelTitle.Text = "Sign In";
            // 
            // panelControlButtonBar
            // 
            this.panelControlButtonBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControlButtonBar.Appearance.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(150)));
            this.panelControlButtonBar.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(210)), ((System.Byte)(220)), ((System.Byte)(50)));
            this.panelControlButtonBar.Appearance.BorderColor = System.Drawing.Color.Silver;
            this.panelControlButtonBar.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.panelControlButtonBar.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelControlButtonBar.Appearance.Options.UseBackColor = true;
            this.panelControlButtonBar.Appearance.Options.UseBorderColor = true;
            this.panelControlButtonBar.Appearance.Options.UseFont = true;
            this.panelControlButtonBar.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelControlButtonBar.Controls.Add(this.dorsarenSimpleButtonHelp);
            this.panelControlButtonBar.Controls.Add(this.linkLabelCreateAccount);
            this.panelControlButtonBar.Controls.Add(this.labelTitle);
            this.panelControlButtonBar.Location = new System.Drawing.Point(-1, 61);
            this.panelControlButtonBar.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControlButtonBar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControlButtonBar.Name = "panelControlButtonBar";
            this.panelControlButtonBar.Size = new System.Drawing.Size(361, 26);
            this.panelControlButtonBar.TabIndex = 1;
            // 
            // dorsarenSimpleButtonHelp
            // 
            this.dorsarenSimpleButtonHelp.AllowFocus = false;
            this.dorsarenSimpleButtonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dorsarenSimpleButtonHelp.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.dorsarenSimpleButtonHelp.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dorsarenSimpleButtonHelp.Appearance.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(92)), ((System.Byte)(82)), ((System.Byte)(50)));
            this.dorsarenSimpleButtonHelp.Appearance.Options.UseBackColor = true;
            this.dorsarenSimpleButtonHelp.Appearance.Options.UseFont = true;
            this.dorsarenSimpleButtonHelp.Appearance.Options.UseForeColor = true;
            this.dorsarenSimpleButtonHelp.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.dorsarenSimpleButtonHelp.Image = Dorsaren.Properties.Resources.HelpButton16x16;
            this.dorsarenSimpleButtonHelp.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.dorsarenSimpleButtonHelp.Location = new System.Drawing.Point(335, 2);
            this.dorsarenSimpleButtonHelp.Name = "dorsarenSimpleButtonHelp";
            this.dorsarenSimpleButtonHelp.Size = new System.Drawing.Size(24, 22);
            toolTipItem1.Text = "Get help with signing in and out of TeamFeed";
            superToolTip1.Items.Add(toolTipItem1);
            this.dorsarenSimpleButtonHelp.SuperTip = superToolTip1;
            this.dorsarenSimpleButtonHelp.TabIndex = 92;
            this.dorsarenSimpleButtonHelp.Click += new System.EventHandler(this.simpleButtonHelp_Click);
            // 
            // linkLabelCreateAccount
            // 
            this.linkLabelCreateAccount.ActiveLinkColor = System.Drawing.Color.Olive;
            this.linkLabelCreateAccount.AutoSize = true;
            this.linkLabelCreateAccount.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelCreateAccount.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.linkLabelCreateAccount.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelCreateAccount.LinkColor = System.Drawing.Color.DodgerBlue;
            this.linkLabelCreateAccount.Location = new System.Drawing.Point(237, 6);
            this.linkLabelCreateAccount.Name = "linkLabelCreateAccount";
            this.linkLabelCreateAccount.Size = new System.Drawing.Size(94, 13);
            this.linkLabelCreateAccount.TabIndex = 91;
            this.linkLabelCreateAccount.TabStop = true;
            this.linkLabelCreateAccount.Text = "Need an Account?";
            this.linkLabelCreateAccount.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCreateAccount_LinkClicked);
            // 
            // panelTitleBackground
            // 
            this.panelTitleBackground.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelTitleBackground.BackColor = System.Drawing.Color.White;
            this.panelTitleBackground.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.panelTitleBackground.Location = new System.Drawing.Point(119, 210);
            this.panelTitleBackground.Name = "panelTitleBackground";
            this.panelTitleBackground.Size = new System.Drawing.Size(359, 60);
            this.panelTitleBackground.TabIndex = 0;
            // 
            // DorsarenLogo
            // 
            this.DorsarenLogo.BackColor = System.Drawing.Color.Transparent;
            this.DorsarenLogo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DorsarenLogo.Image = Dorsaren.Properties.Resources.TeamFeedLogo180x27;
            this.DorsarenLogo.Location = new System.Drawing.Point(9, 17);
            this.DorsarenLogo.Name = "DorsarenLogo";
            this.DorsarenLogo.Size = new System.Drawing.Size(206, 30);
            toolTipTitleItem1.Text = "About TeamFeed";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = resources.GetString("toolTipItem2.Text");
            toolTipTitleItem2.Appearance.Image = Dorsaren.Properties.Resources.teamFeedWhtBg16x16;
            toolTipTitleItem2.Appearance.Options.UseImage = true;
            toolTipTitleItem2.Image = Dorsaren.Properties.Resources.teamFeedWhtBg16x16;
            toolTipTitleItem2.LeftIndent = 6;
            toolTipTitleItem2.Text = "Click to learn more...";
            superToolTip2.Items.Add(toolTipTitleItem1);
            superToolTip2.Items.Add(toolTipItem2);
            superToolTip2.Items.Add(toolTipSeparatorItem1);
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.toolTipController.SetSuperTip(this.DorsarenLogo, superToolTip2);
            this.DorsarenLogo.TabIndex = 69;
            this.DorsarenLogo.TabStop = false;
            this.DorsarenLogo.Click += new System.EventHandler(this.DorsarenLogo_Click);
            // 
            // panelAdvanced
            // 
            this.panelAdvanced.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelAdvanced.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelAdvanced.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.panelAdvanced.Appearance.Options.UseBackColor = true;
            this.panelAdvanced.Appearance.Options.UseFont = true;
            this.panelAdvanced.Controls.Add(this.serverSettings1);
            this.panelAdvanced.Location = new System.Drawing.Point(12, 263);
            this.panelAdvanced.LookAndFeel.SkinName = "Office 2007 Black";
            this.panelAdvanced.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelAdvanced.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelAdvanced.Name = "panelAdvanced";
            this.panelAdvanced.Size = new System.Drawing.Size(336, 217);
            this.panelAdvanced.TabIndex = 71;
            // 
            // serverSettings1
            // 
            this.serverSettings1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.serverSettings1.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.serverSettings1.BackColor = System.Drawing.Color.Transparent;
            this.serverSettings1.Location = new System.Drawing.Point(3, 3);
            this.serverSettings1.Name = "serverSettings1";
            this.serverSettings1.Size = new System.Drawing.Size(329, 210);
            this.serverSettings1.TabIndex = 0;
            // 
            // textUserName
            // 
            this.textUserName.Location = new System.Drawing.Point(12, 148);
            this.textUserName.Name = "textUserName";
            this.textUserName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.textUserName.Properties.Appearance.Options.UseFont = true;
            this.textUserName.Size = new System.Drawing.Size(164, 20);
            this.textUserName.TabIndex = 6;
            // 
            // labelUserName
            // 
            this.labelUserName.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelUserName.Appearance.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(32)), ((System.Byte)(32)), ((System.Byte)(32)));
            this.labelUserName.Appearance.Options.UseFont = true;
            this.labelUserName.Appearance.Options.UseForeColor = true;
            this.labelUserName.AutoEllipsis = true;
            this.labelUserName.Location = new System.Drawing.Point(14, 132);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Size = new System.Drawing.Size(131, 13);
            this.labelUserName.TabIndex = 0;
            this.labelUserName.Text = "User Name  (email address)";
            // 
            // labelInstructions
            // 
            this.labelInstructions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelInstructions.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelInstructions.Appearance.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
            this.labelInstructions.Appearance.Options.UseFont = true;
            this.labelInstructions.Appearance.Options.UseForeColor = true;
            this.labelInstructions.AutoEllipsis = true;
            this.labelInstructions.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelInstructions.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelInstructions.Location = new System.Drawing.Point(13, 96);
            this.labelInstructions.Name = "labelInstructions";
            this.labelInstructions.Size = new System.Drawing.Size(342, 26);
            this.labelInstructions.TabIndex = 4;
            this.labelInstructions.Text = "Sign in to your TeamFeed account to use roaming configuration and access your te" +
                "am emails";
            this.labelInstructions.ToolTip = "Click to learn more...";
            this.labelInstructions.Click += new System.EventHandler(this.labelInstructions_Click);
            // 
            // labelPW
            // 
            this.labelPW.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelPW.Appearance.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(32)), ((System.Byte)(32)), ((System.Byte)(32)));
            this.labelPW.Appearance.Options.UseFont = true;
            this.labelPW.Appearance.Options.UseForeColor = true;
            this.labelPW.AutoEllipsis = true;
            this.labelPW.Location = new System.Drawing.Point(186, 132);
            this.labelPW.Name = "labelPW";
            this.labelPW.Size = new System.Drawing.Size(46, 13);
            this.labelPW.TabIndex = 7;
            this.labelPW.Text = "Password";
            // 
            // textPassword
            // 
            this.textPassword.Location = new System.Drawing.Point(184, 148);
            this.textPassword.Name = "textPassword";
            this.textPassword.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.textPassword.Properties.Appearance.Options.UseFont = true;
            this.textPassword.Properties.PasswordChar = '*';
            this.textPassword.Size = new System.Drawing.Size(165, 20);
            this.textPassword.TabIndex = 8;
            this.textPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textPassword_KeyDown);
            // 
            // buttonSignIn
            // 
            this.buttonSignIn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSignIn.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.buttonSignIn.Appearance.Options.UseFont = true;
            this.buttonSignIn.Location = new System.Drawing.Point(200, 7);
            this.buttonSignIn.Name = "buttonSignIn";
            this.buttonSignIn.Size = new System.Drawing.Size(73, 21);
            this.buttonSignIn.TabIndex = 18;
            this.buttonSignIn.Text = "Sign In";
            this.buttonSignIn.Click += new System.EventHandler(this.buttonSignIn_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.buttonCancel.Appearance.Options.UseFont = true;
            this.buttonCancel.Location = new System.Drawing.Point(279, 7);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(73, 21);
            this.buttonCancel.TabIndex = 19;
            this.buttonCancel.Text = "Close";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // simpleExpando
            // 
            this.simpleExpando.AllowFocus = false;
            this.simpleExpando.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.simpleExpando.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.simpleExpando.Appearance.Options.UseBackColor = true;
            this.simpleExpando.Appearance.Options.UseFont = true;
            this.simpleExpando.Image = ((System.Drawing.Image)(resources.GetObject("simpleExpando.Image")));
            this.simpleExpando.Location = new System.Drawing.Point(12, 240);
            this.simpleExpando.Name = "simpleExpando";
            this.simpleExpando.Size = new System.Drawing.Size(87, 24);
            this.simpleExpando.TabIndex = 11;
            this.simpleExpando.Text = "Advanced";
            this.simpleExpando.ToolTip = "Specify the Dorsaren Server";
            this.simpleExpando.Click += new System.EventHandler(this.simpleExpando_Click);
            // 
            // checkEditAutoSignIn
            // 
            this.checkEditAutoSignIn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkEditAutoSignIn.EditValue = true;
            this.checkEditAutoSignIn.Location = new System.Drawing.Point(11, 8);
            this.checkEditAutoSignIn.Name = "checkEditAutoSignIn";
            this.checkEditAutoSignIn.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.checkEditAutoSignIn.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(32)), ((System.Byte)(32)), ((System.Byte)(32)));
            this.checkEditAutoSignIn.Properties.Appearance.Options.UseFont = true;
            this.checkEditAutoSignIn.Properties.Appearance.Options.UseForeColor = true;
            this.checkEditAutoSignIn.Properties.Caption = "Sign in automatically";
            this.checkEditAutoSignIn.Size = new System.Drawing.Size(179, 19);
            this.checkEditAutoSignIn.TabIndex = 10;
            this.checkEditAutoSignIn.CheckedChanged += new System.EventHandler(this.checkEditAutoSignIn_CheckedChanged);
            // 
            // linkLabelForgotPW
            // 
            this.linkLabelForgotPW.AutoSize = true;
            this.linkLabelForgotPW.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelForgotPW.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.linkLabelForgotPW.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelForgotPW.LinkColor = System.Drawing.Color.DodgerBlue;
            this.linkLabelForgotPW.Location = new System.Drawing.Point(235, 132);
            this.linkLabelForgotPW.Name = "linkLabelForgotPW";
            this.linkLabelForgotPW.Size = new System.Drawing.Size(99, 13);
            this.linkLabelForgotPW.TabIndex = 9;
            this.linkLabelForgotPW.TabStop = true;
            this.linkLabelForgotPW.Text = "(forgot password?)";
            this.linkLabelForgotPW.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelForgotPW_LinkClicked);
            // 
            // labelStatus
            // 
            this.labelStatus.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelStatus.Appearance.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(32)), ((System.Byte)(32)), ((System.Byte)(32)));
            this.labelStatus.Appearance.Options.UseFont = true;
            this.labelStatus.Appearance.Options.UseForeColor = true;
            this.labelStatus.AutoEllipsis = true;
            this.labelStatus.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelStatus.Location = new System.Drawing.Point(14, 176);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(35, 13);
            this.labelStatus.TabIndex = 17;
            this.labelStatus.Text = "Status:";
            // 
            // panelButtonsBackground
            // 
            this.panelButtonsBackground.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelButtonsBackground.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelButtonsBackground.Appearance.BackColor2 = System.Drawing.Color.Gainsboro;
            this.panelButtonsBackground.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.panelButtonsBackground.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelButtonsBackground.Appearance.Options.UseBackColor = true;
            this.panelButtonsBackground.Appearance.Options.UseFont = true;
            this.panelButtonsBackground.Controls.Add(this.checkEditAutoSignIn);
            this.panelButtonsBackground.Controls.Add(this.buttonCancel);
            this.panelButtonsBackground.Controls.Add(this.buttonSignIn);
            this.panelButtonsBackground.Controls.Add(this.buttonSignOut);
            this.panelButtonsBackground.Location = new System.Drawing.Point(-1, 490);
            this.panelButtonsBackground.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelButtonsBackground.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelButtonsBackground.Name = "panelButtonsBackground";
            this.panelButtonsBackground.Size = new System.Drawing.Size(362, 35);
            this.panelButtonsBackground.TabIndex = 87;
            // 
            // buttonSignOut
            // 
            this.buttonSignOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSignOut.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.buttonSignOut.Appearance.Options.UseFont = true;
            this.buttonSignOut.Location = new System.Drawing.Point(200, 7);
            this.buttonSignOut.Name = "buttonSignOut";
            this.buttonSignOut.Size = new System.Drawing.Size(73, 21);
            this.buttonSignOut.TabIndex = 20;
            this.buttonSignOut.Text = "Sign Out";
            this.buttonSignOut.Click += new System.EventHandler(this.buttonSignOut_Click);
            // 
            // labelReason
            // 
            this.labelReason.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelReason.Appearance.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(32)), ((System.Byte)(32)), ((System.Byte)(32)));
            this.labelReason.Appearance.Options.UseFont = true;
            this.labelReason.Appearance.Options.UseForeColor = true;
            this.labelReason.AutoEllipsis = true;
            this.labelReason.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelReason.Location = new System.Drawing.Point(14, 191);
            this.labelReason.Name = "labelReason";
            this.labelReason.Size = new System.Drawing.Size(40, 13);
            this.labelReason.TabIndex = 88;
            this.labelReason.Text = "Reason:";
            // 
            // labelStatusDescription
            // 
            this.labelStatusDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStatusDescription.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelStatusDescription.Appearance.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
            this.labelStatusDescription.Appearance.Options.UseFont = true;
            this.labelStatusDescription.Appearance.Options.UseForeColor = true;
            this.labelStatusDescription.AutoEllipsis = true;
            this.labelStatusDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelStatusDescription.Location = new System.Drawing.Point(62, 176);
            this.labelStatusDescription.Name = "labelStatusDescription";
            this.labelStatusDescription.Size = new System.Drawing.Size(285, 13);
            this.labelStatusDescription.TabIndex = 89;
            this.labelStatusDescription.Text = "Not specified";
            // 
            // labelReasonDescription
            // 
            this.labelReasonDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelReasonDescription.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelReasonDescription.Appearance.ForeColor = System.Drawing.Color.Firebrick;
            this.labelReasonDescription.Appearance.Options.UseFont = true;
            this.labelReasonDescription.Appearance.Options.UseForeColor = true;
            this.labelReasonDescription.AutoEllipsis = true;
            this.labelReasonDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelReasonDescription.Location = new System.Drawing.Point(62, 191);
            this.labelReasonDescription.Name = "labelReasonDescription";
            this.labelReasonDescription.Size = new System.Drawing.Size(285, 13);
            this.labelReasonDescription.TabIndex = 90;
            this.labelReasonDescription.Text = "Not specified";
            // 
            // toolTipController
            // 
            this.toolTipController.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.toolTipController.Appearance.BackColor2 = System.Drawing.Color.LightGray;
            this.toolTipController.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.toolTipController.Appearance.Options.UseBackColor = true;
            this.toolTipController.Appearance.Options.UseTextOptions = true;
            this.toolTipController.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.toolTipController.AppearanceTitle.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.toolTipController.AppearanceTitle.Options.UseFont = true;
            this.toolTipController.AutoPopDelay = 30000;
            this.toolTipController.InitialDelay = 100;
            this.toolTipController.ReshowDelay = 10;
            // 
            // panelControlHeader
            // 
            this.panelControlHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControlHeader.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelControlHeader.Appearance.BackColor2 = System.Drawing.Color.White;
            this.panelControlHeader.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelControlHeader.Appearance.Options.UseBackColor = true;
            this.panelControlHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlHeader.Controls.Add(this.DorsarenLogo);
            this.panelControlHeader.Location = new System.Drawing.Point(0, 0);
            this.panelControlHeader.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControlHeader.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControlHeader.Name = "panelControlHeader";
            this.panelControlHeader.Size = new System.Drawing.Size(359, 62);
            this.panelControlHeader.TabIndex = 106;
            // 
            // ServerLogin
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panelControlButtonBar);
            this.Controls.Add(this.labelInstructions);
            this.Controls.Add(this.labelStatusDescription);
            this.Controls.Add(this.labelReason);
            this.Controls.Add(this.textPassword);
            this.Controls.Add(this.panelButtonsBackground);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.linkLabelForgotPW);
            this.Controls.Add(this.labelPW);
            this.Controls.Add(this.labelUserName);
            this.Controls.Add(this.textUserName);
            this.Controls.Add(this.panelAdvanced);
            this.Controls.Add(this.simpleExpando);
            this.Controls.Add(this.labelReasonDescription);
            this.Controls.Add(this.panelTitleBackground);
            this.Controls.Add(this.panelControlHeader);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ServerLogin";
            this.Size = new System.Drawing.Size(359, 523);
            this.Load += new System.EventHandler(this.ServerLogin_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtonBar)).EndInit();
            this.panelControlButtonBar.ResumeLayout(false);
            this.panelControlButtonBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DorsarenLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelAdvanced)).EndInit();
            this.panelAdvanced.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAutoSignIn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelButtonsBackground)).EndInit();
            this.panelButtonsBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlHeader)).EndInit();
            this.panelControlHeader.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        #region ServerLoginClosed event
        /// <summary>
        /// Raised with ok after a verified sign-in and with close from the Close button.
        /// </summary>
        public delegate void ServerLoginClosedHandler(ServerLoginClosedEventArgs e);
        public event ServerLoginClosedHandler ServerLoginClosed;
        #endregion

        #region ResizeForAdvancedPanel event
        /// <summary>
        /// heightAdj is positive when the advanced panel opens and negative when it closes; its
        /// size is the panel height, for example 217 or -217 with the designer size.
        /// </summary>
        public delegate void ResizeForAdvancedPanelHandler(int heightAdj);
        public event ResizeForAdvancedPanelHandler ResizeForAdvancedPanel;
        #endregion

        public ServerLogin()
		{
			InitializeComponent();
            			
			// The colour scheme is applied after InitializeComponent, because the panels it styles
			// must exist first.
			ColorScheme.ApplyColorToGradientHeaderPanel(this.panelControlHeader);
			ColorScheme.ApplyColorToGradientPanel(this.panelControlButtonBar, false);
			labelTitle.ForeColor = ColorScheme.GetForeColor(true);
            
			//
			// Set up the private member variables.
			//
			configuration = ApplicationConfiguration.GetInstance();
			// The "as" cast yields null instead of throwing when the instance has a different
			// type.
			addin = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
		}

		/// <summary>
		/// Toggles the panel based on its current visibility, so each click reverses the previous
		/// one.
		/// </summary>
		private void simpleExpando_Click(object sender, System.EventArgs e)
		{
			if (panelAdvanced.Visible)
			{
				HideAdvancedPanel();
			}
			else
			{
				ShowAdvancedPanel();
			}
		}

		private void ShowAdvancedPanel()
		{
			panelAdvanced.Visible = true;
			simpleExpando.Image = Dorsaren.Properties.Resources.NewNavBarUpButton;
			// Passing the positive height tells the host to grow by the space the panel now takes.
			this.ResizeForAdvancedPanel.Invoke(panelAdvanced.Height);
		}

		private void HideAdvancedPanel()
		{
			panelAdvanced.Visible = false;
			simpleExpando.Image = Dorsaren.Properties.Resources.NewNavBarDownButton;
			// Passing the same height negated lets the host shrink back by exactly the amount it
			// grew.
			this.ResizeForAdvancedPanel.Invoke(-panelAdvanced.Height);
		}

		private void buttonSignIn_Click(object sender, System.EventArgs e)
		{
			SignIn();
		}

		private void SignIn()
		{
			// Without the add-in or the configuration there is no connection to sign in; the click
			// is ignored and no message is shown.
			if (addin == null || configuration == null)
			{
				return;
			}

			// Validate user input.  If valid, continue on with the sign-in procedure.
			if (Valid())
			{
				// Set before verification starts so that closing the parent form while it runs can
				// cancel it.
				signingIn = true;
				
				// Update the status and reason controls.
                labelStatusDescription.Text = Dorsaren.Properties.Resources.Login_SigningIn;
                labelStatusDescription.ForeColor = Color.Green;
				labelReason.Hide();
				labelReasonDescription.Hide();
				// Hiding Sign In also stops the Enter key in the password box from starting a
				// second attempt, because textPassword_KeyDown checks this button's visibility.
				// The Close button is relabelled as Cancel while the attempt runs.
				buttonSignIn.Visible = false;
				buttonCancel.Text = Dorsaren.Properties.Resources.Login_ButtonCaptionCancel;

                ServerSettingsModel model = serverSettings1.Model;
				int nProxyPort;
				// TryParse leaves nProxyPort at 0 for an empty or non-numeric entry, so "" gives 0
				// and "8080" gives 8080.
				int.TryParse(model.ProxyPort, out nProxyPort);

				ServerConnection serverConnection = addin.ServerConnection;
				// Earlier login state is cleared before the new server and credential settings are
				// loaded into the connection.
				serverConnection.ClearLoginState();
                // Valid has already built a Uri from this same address, so a malformed address
                // never reaches this call. The current UserAccountVerified value is passed through
                // unchanged.
                serverConnection.LoadServerConfiguration(
    				new Uri(model.ServerAddress),
	    			textUserName.Text,
		    		textPassword.Text,
			    	checkEditAutoSignIn.Checked,
			    	serverConnection.UserAccountVerified,
			    	model.ProxyConfigOption,
			    	model.ProxyAddress,
			    	nProxyPort,
			    	model.ProxyUserName,
			    	model.ProxyPassword);
				
				
				// Cache configuration so that we can perform asynchronous operation.
				configuration.CacheUserConfig(serverConnection);
				
				// Verify the connection asynchronously and call AsyncVerifyConnectionCallback
				// when finished.
				verifyConnectionService = new VerifyConnectionService();
				verifyConnectionService.WebServices = this.addin.WebServices;
				verifyConnectionService.AsyncCallback = new VerifyConnectionCallback(AsyncVerifyConnectionCallback);
				// Returns before verification finishes; the result arrives later through
				// AsyncVerifyConnectionCallback.
				verifyConnectionService.VerifyConnection();
			}
		}

		/// <summary>
		/// Handle the outcome of the asynchronous connection verification.
		/// </summary>
		/// <param name="verified">true if successful, false otherwise</param>
		private void AsyncVerifyConnectionCallback(bool verified)
		{
			// Cleared first so the closing handler no longer tries to cancel a verification that
			// has already ended.
			signingIn = false;
			
			if (!verified)
			{

				// The status labels are refreshed from ServerConnection.Status before SignInStatus
				// is marked Failed.
				UpdateSignInStatusAndReason();
				addin.ServerConnection.SignInStatus = ServerConnection.SignedInFlag.Failed;
				return;
			}
			else
			{
				addin.ServerConnection.SignInStatus = ServerConnection.SignedInFlag.SignedIn;
				// Marking the account as verified makes GetReasonDescription stop reporting the
				// not-verified reason on a successful connection.
				addin.ServerConnection.UserAccountVerified = true;
				
				// Notify that login is complete.
				OnServerLoginClosed(ServerLoginClosedEventArgs.LoginCompletionStatus.ok);

				// This runs after OnServerLoginClosed, so the connection's Uid overwrites any
				// cached name that method may have just cleared.
				ApplicationConfiguration config = ApplicationConfiguration.GetInstance();
				config.CachedTeamFeedUsername = addin.ServerConnection.Uid;
			}
		}

		/// <summary>
		/// Verify that the information the user has entered is valid enough to attempt
		/// a connection to the server.  There should not be an attempt to validate the
		/// information here since the server connection has yet to occur. Check for
		/// validation issues.
		/// </summary>
		/// <returns>true if valid, false otherwise</returns>
		private bool Valid()
		{
			// Runs Validating on the selectable child controls, including the ServerSettings
			// control, before any field is checked here.
			if (!this.ValidateChildren(ValidationConstraints.Selectable))
			{
				return false;
			}

			try
			{
                ServerSettingsModel model = serverSettings1.Model;
				// The Uri is built only to test that the address parses; a UriFormatException
				// becomes the invalid-address message.
				Uri uri = new Uri(model.ServerAddress);
			}
			catch (System.UriFormatException)
			{
				ShowError(Dorsaren.Properties.Resources.EM_Login_InvalidUri);
				return false;
			}

			// The checks run in order and stop at the first failure, so only one reason is shown
			// at a time.
			if (string.IsNullOrEmpty(textUserName.Text))
			{
				ShowError(Dorsaren.Properties.Resources.EM_Login_InvalidUserName);
				return false;
			}

			if (string.IsNullOrEmpty(textPassword.Text))
			{
				ShowError(Dorsaren.Properties.Resources.EM_Login_InvalidPassword);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Shows the reason labels with the message and leaves the status text as it was.
		/// </summary>
		private void ShowError(string message)
		{
			labelReason.Show();
			labelReasonDescription.Show();
			labelReasonDescription.Text = message;
		}

		/// <summary>
		/// The same button acts as Close or as Cancel depending on its caption. It saves the proxy
		/// settings but not the credentials, then raises ServerLoginClosed with close.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// If a child control fails validation, the control stays open and nothing is saved.
			if (!this.ValidateChildren(ValidationConstraints.Selectable))
			{
				return;
			}

			ServerConnection serverConnection = addin.ServerConnection;
            ServerSettingsModel model = serverSettings1.Model;
            int nProxyPort;
            // As in SignIn, an empty or unparsable port becomes 0.
            int.TryParse(model.ProxyPort, out nProxyPort);
            serverConnection.LoadProxyConfiguration(
								model.ProxyConfigOption,
								model.ProxyAddress,
								nProxyPort,
								model.ProxyUserName,
								model.ProxyPassword);
			configuration.CacheUserConfig(serverConnection);

			OnServerLoginClosed(ServerLoginClosedEventArgs.LoginCompletionStatus.close);
		}

		/// <summary>
		/// Notify architecture that the ServerLogin control has completed and provide
		/// information on whether the operation completed normally (e.g. OK) or with
		/// a close request.
		/// </summary>
		/// <param name="status"></param>
		private void OnServerLoginClosed(ServerLoginClosedEventArgs.LoginCompletionStatus status)
		{
			// The event is raised only when it has subscribers.
			if (ServerLoginClosed != null) {
				ServerLoginClosed(new ServerLoginClosedEventArgs(status));				
			}
			
			// Closing with an empty user name also clears the cached name, so the next Load will
			// not fill it back in.
			if (string.IsNullOrEmpty(textUserName.Text))
			{
				ApplicationConfiguration config = ApplicationConfiguration.GetInstance();
				config.CachedTeamFeedUsername = string.Empty;
			}
		}

		private void ServerLogin_Load(object sender, System.EventArgs e)
		{
			if (addin == null)
			{
				return;
			}

            // A null ServerAddr means no server is configured; the fields stay blank and the
            // advanced panel opens further down.
            if (addin.ServerConnection.ServerAddr != null)
            {
                // When no user id is set but automatic sign-in is on, the cached connection is
                // loaded first so that its values fill the fields.
                if (string.IsNullOrEmpty(addin.ServerConnection.Uid) && addin.ServerConnection.AutomaticSignIn)
                {
                    configuration.LoadCachedServerConnection(addin.ServerConnection);
                }
				textUserName.Text = addin.ServerConnection.Uid;
                textPassword.Text = addin.ServerConnection.Pwd;
                checkEditAutoSignIn.Checked = addin.ServerConnection.AutomaticSignIn;

                ServerSettingsModel model = new ServerSettingsModel();
                model.ServerAddress = addin.ServerConnection.ServerAddr.AbsoluteUri;
                model.ProxyAddress = addin.ServerConnection.ProxyAddr;
                // The port is stored as text here; SignIn and the Close button parse it back with
                // TryParse.
                model.ProxyPort = addin.ServerConnection.ProxyPort.ToString();
                model.ProxyUserName = addin.ServerConnection.ProxyUser;
                model.ProxyPassword = addin.ServerConnection.ProxyPwd;
                model.ProxyConfigOption = addin.ServerConnection.ProxyOpt;
                serverSettings1.Model = model;
            }

			// Falls back to the cached user name when the connection supplied none.
			if (string.IsNullOrEmpty(textUserName.Text))
			{
				ApplicationConfiguration config = ApplicationConfiguration.GetInstance();
				textUserName.Text = config.CachedTeamFeedUsername;
			}

            UpdateSignInStatusAndReason();
						
            // The advanced panel opens only when no server address exists, so the user can enter
            // one.
            if (addin.ServerConnection.ServerAddr == null)
			{
				ShowAdvancedPanel();
			}
			else
			{
				HideAdvancedPanel();
			}

			// ParentForm can be null if the control has no parent form yet when it loads; in that
			// case no closing handler is attached.
			if (this.ParentForm != null)
			{
				this.ParentForm.FormClosing += new FormClosingEventHandler(this.ParentForm_FormClosing);
			}
		}

		private void ParentForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Only a verification that is still running is cancelled; an exception from Cancel is
			// logged and closing continues.
			if (signingIn && verifyConnectionService != null)
			{
				try
				{
					verifyConnectionService.Cancel();
					verifyConnectionService = null;
				}
				catch (Exception ex)
				{
                    log.Error("Error cancelling connection verification", ex);	
				}
			}

			// Successful login is needed for Sync features
			AddinModule addin = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
			// Whatever the outcome, closing resets the connection status to None and marks sync as
			// not synchronized.
			addin.ServerConnection.Status = ServerConnection.ConnectionStatus.None;
			addin.SyncConfigModel.CurrentSyncState = SyncConfigModel.SyncState.notSynchronized;
		}

		private void UpdateSignInStatusAndReason()
		{
			if (addin == null || configuration == null)
			{
				return;
			}

			// The status is read once and then used to choose the reason text below.
			ServerConnection.ConnectionStatus connectionStatus = addin.ServerConnection.Status;
			// When signed in, Sign Out replaces Sign In. Otherwise Sign In returns and the Cancel
			// caption reverts to Close.
			if (addin.ServerConnection.SignedIn)
			{
				labelStatusDescription.Text = Dorsaren.Properties.Resources.Login_SignedIn;
				labelStatusDescription.ForeColor = Color.Green;
				buttonSignOut.Show();
				buttonSignIn.Hide();
			}
			else
			{
				labelStatusDescription.Text = Dorsaren.Properties.Resources.Login_NotSignedIn;
				labelStatusDescription.ForeColor = Color.Firebrick;
				buttonSignOut.Hide();
				buttonSignIn.Show();
				buttonCancel.Text = Dorsaren.Properties.Resources.Login_ButtonCaptionClose;
			}

			// Any status other than Success shows a reason; Success hides both reason labels.
			if (connectionStatus != ServerConnection.ConnectionStatus.Success)
			{
				labelReasonDescription.Text = GetReasonDescription(connectionStatus);
				labelReason.Show();
				labelReasonDescription.Show();
			}
			else
			{
				labelReason.Hide();
				labelReasonDescription.Hide();
			}
		}

		/// <summary>
		/// Return a description of why the connection status is showing the way it
		/// is; that is, why did it succeeded or not.
		/// </summary>
		/// <param name="connectionStatus"></param>
		/// <returns></returns>
		private string GetReasonDescription(ServerConnection.ConnectionStatus connectionStatus)
		{
			// This default is returned for any failed status the switch does not list, such as
			// None.
			string reason = Dorsaren.Properties.Resources.Login_Reason_None;

			if (connectionStatus != ServerConnection.ConnectionStatus.Success)
			{
				switch (connectionStatus)
				{
					case ServerConnection.ConnectionStatus.UserAuthorizationFailed:
						reason = Dorsaren.Properties.Resources.Login_Reason_InvalidUser;
						break;
					case ServerConnection.ConnectionStatus.ServerError:
						reason = Dorsaren.Properties.Resources.Login_Reason_ServerError;
						break;
					case ServerConnection.ConnectionStatus.DorsarenServerError:
						reason = Dorsaren.Properties.Resources.Login_Reason_DorsarenServerError;
						break;
					case ServerConnection.ConnectionStatus.ServerNotFound:
						reason = Dorsaren.Properties.Resources.Login_Reason_ServerNotFound;
						break;
					case ServerConnection.ConnectionStatus.Forbidden:
						reason = Dorsaren.Properties.Resources.Login_Reason_Forbidden;
						break;
					case ServerConnection.ConnectionStatus.NotFound:
						reason = Dorsaren.Properties.Resources.Login_Reason_NotFound;
						break;
					case ServerConnection.ConnectionStatus.ProxyAuthenticationRequired:
						reason = Dorsaren.Properties.Resources.Login_Reason_ProxyAuthenticationRequired;
						break;
				}
			}
			else
			{
				if (!addin.ServerConnection.UserAccountVerified)
				{
					reason = Dorsaren.Properties.Resources.Login_Reason_NotVerified;
				}
				else
				{
					// Special case
					reason = string.Empty;
				}
			}
			return reason;
		}
		
		private void buttonSignOut_Click(object sender, System.EventArgs e)
		{
			if (addin == null)
			{
				return;
			}

			// A changed automatic sign-in choice is saved to the cached configuration before
			// signing out, so it persists.
			if (checkEditAutoSignIn.Checked != addin.ServerConnection.AutomaticSignIn)
			{
				addin.ServerConnection.AutomaticSignIn = checkEditAutoSignIn.Checked;
				configuration.CacheUserConfig(addin.ServerConnection);
			}

			addin.ServerConnection.SignOut();
			UpdateSignInStatusAndReason();

			// Refreshes the explorer command bar so it shows the signed-out state.
			addin.ExplorerCommandBarHandler.RefreshExplorerCommandBar();
		}

		private void checkEditAutoSignIn_CheckedChanged(object sender, System.EventArgs e)
		{
			// Acts only while signed in, that is, while Sign Out is visible. Unchecking clears the
			// password and turns automatic sign-in off at once; checking the box has no effect
			// until the next sign-in.
			if (buttonSignOut.Visible)
			{
				if (!checkEditAutoSignIn.Checked)
				{
					textPassword.Text = string.Empty;
					addin.ServerConnection.AutomaticSignIn = checkEditAutoSignIn.Checked;
				}
			}
			return;
		}

		private void simpleButtonHelp_Click(object sender, System.EventArgs e)
		{
            HelpSystem.HelpTopicView("Sign_In_and_Out_of_TeamFeed");
		}

		/// <summary>
		/// Launch the forgot password link, adding the RecoverPassword.aspx part
		/// to the server address.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void linkLabelForgotPW_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Uses the configured server address, or the default one when none is set. An address
			// ending in "/app" becomes ".../app/login/RecoverPassword.aspx".
			string urlString = string.Empty;
			if (addin.ServerConnection.ServerAddr != null)
			{
				urlString = addin.ServerConnection.ServerAddr.AbsoluteUri;
			}
			if (string.IsNullOrEmpty(urlString))
			{
				urlString = ServerConnection.DefaultServerAddr;
			}
			// The slash is added only when missing, so the path never gets a double slash.
			if (!urlString.EndsWith("/"))
			{
				urlString = urlString + "/";
			}
			urlString = urlString + "login/RecoverPassword.aspx";
			System.Diagnostics.Process.Start(urlString);		
		}

		private void linkLabelCreateAccount_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Builds the URL the same way as the forgot-password link, but with the
			// Account.mvc/Join path.
			string urlString = string.Empty;
			if (addin.ServerConnection.ServerAddr != null)
			{
				urlString = addin.ServerConnection.ServerAddr.AbsoluteUri;
			}
			if (string.IsNullOrEmpty(urlString))
			{
				urlString = ServerConnection.DefaultServerAddr;
			}
			if (!urlString.EndsWith("/"))
			{
				urlString = urlString + "/";
			}
			urlString = urlString + "Account.mvc/Join";
			System.Diagnostics.Process.Start(urlString);		
		}

		private void textPassword_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter starts sign-in only while the Sign In button is visible, that is, when the
			// user is not signed in and no attempt is running.
			if (e.KeyCode == Keys.Enter && buttonSignIn.Visible)
			{
				SignIn();
			}
		}

		/// <summary>
		/// The logo and the instructions label both open the same product page through the shell.
		/// </summary>
		private void DorsarenLogo_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.product-info.example/ProductAndTeamFeed.html");		
		}

		private void labelInstructions_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.product-info.example/ProductAndTeamFeed.html");		
		}
	}
}
