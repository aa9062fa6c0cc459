using DevExpress.Utils;
using DevExpress.XtraEditors;
using Dorsaren.Domain;

namespace Dorsaren.Forms
{
	partial class ActivationForm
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivationForm));
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem1 = new DevExpress.Utils.ToolTipSeparatorItem();
			this.panelControlFrame = new DevExpress.XtraEditors.PanelControl();
			this.pictureBoxActivateProgress = new System.Windows.Forms.PictureBox();
			this.labelStatus = new DevExpress.XtraEditors.LabelControl();
			this.linkLabelInfo = new System.Windows.Forms.LinkLabel();
			this.labelGettingStarted = new DevExpress.XtraEditors.LabelControl();
			this.linkLabelBuy = new System.Windows.Forms.LinkLabel();
			this.activationCode = new DevExpress.XtraEditors.TextEdit();
			this.lblHumanVersion = new System.Windows.Forms.Label();
			this.cmdActivate = new DevExpress.XtraEditors.SimpleButton();
			this.labelLicenseVersion = new System.Windows.Forms.Label();
			this.cmdCancel = new DevExpress.XtraEditors.SimpleButton();
			this.DorsarenLogo = new System.Windows.Forms.PictureBox();
			this.panelControlTitleBar = new DevExpress.XtraEditors.PanelControl();
			this.labelHello = new DevExpress.XtraEditors.LabelControl();
			this.panelButtonsBackground = new DevExpress.XtraEditors.PanelControl();
			this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
			this.panelControlHeader = new DevExpress.XtraEditors.PanelControl();
			((System.ComponentModel.ISupportInitialize)(this.panelControlFrame)).BeginInit();
			this.panelControlFrame.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxActivateProgress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.activationCode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DorsarenLogo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControlTitleBar)).BeginInit();
			this.panelControlTitleBar.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelButtonsBackground)).BeginInit();
			this.panelButtonsBackground.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControlHeader)).BeginInit();
			this.panelControlHeader.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelControlFrame
			// 
			this.panelControlFrame.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelControlFrame.Appearance.BackColor = System.Drawing.Color.White;
			this.panelControlFrame.Appearance.BorderColor = System.Drawing.Color.DimGray;
			this.panelControlFrame.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.panelControlFrame.Appearance.Options.UseBackColor = true;
			this.panelControlFrame.Appearance.Options.UseBorderColor = true;
			this.panelControlFrame.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControlFrame.CausesValidation = false;
			this.panelControlFrame.Controls.Add(this.pictureBoxActivateProgress);
			this.panelControlFrame.Controls.Add(this.labelStatus);
			this.panelControlFrame.Controls.Add(this.linkLabelInfo);
			this.panelControlFrame.Controls.Add(this.labelGettingStarted);
			this.panelControlFrame.Controls.Add(this.linkLabelBuy);
			this.panelControlFrame.Controls.Add(this.activationCode);
			this.panelControlFrame.Controls.Add(this.lblHumanVersion);
			this.panelControlFrame.Location = new System.Drawing.Point(-2, 86);
			this.panelControlFrame.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.panelControlFrame.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelControlFrame.Name = "panelControlFrame";
			this.panelControlFrame.Size = new System.Drawing.Size(403, 182);
			this.panelControlFrame.TabIndex = 5;
			// 
			// pictureBoxActivateProgress
			// 
			this.pictureBoxActivateProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBoxActivateProgress.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxActivateProgress.Image = global::Dorsaren.Properties.Resources.Loading;
			this.pictureBoxActivateProgress.Location = new System.Drawing.Point(25, 95);
			this.pictureBoxActivateProgress.Name = "pictureBoxActivateProgress";
			this.pictureBoxActivateProgress.Size = new System.Drawing.Size(71, 7);
			this.pictureBoxActivateProgress.TabIndex = 36;
			this.pictureBoxActivateProgress.TabStop = false;
			this.pictureBoxActivateProgress.Visible = false;
			// 
			// labelStatus
			// 
			this.labelStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelStatus.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.labelStatus.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.labelStatus.Appearance.Options.UseFont = true;
			this.labelStatus.Appearance.Options.UseForeColor = true;
			this.labelStatus.Appearance.Options.UseTextOptions = true;
			this.labelStatus.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.labelStatus.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.labelStatus.AutoEllipsis = true;
			this.labelStatus.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelStatus.Location = new System.Drawing.Point(23, 78);
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.Size = new System.Drawing.Size(353, 49);
			this.labelStatus.TabIndex = 40;
			this.labelStatus.Text = "A License Key is emailed to you when you purchase a Dorsaren 3 for Outlook Profe" +
				"ssional license.  Please copy and paste it in.";
			// 
			// linkLabelInfo
			// 
			this.linkLabelInfo.ActiveLinkColor = System.Drawing.Color.Olive;
			this.linkLabelInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.linkLabelInfo.AutoSize = true;
			this.linkLabelInfo.BackColor = System.Drawing.Color.Transparent;
			this.linkLabelInfo.CausesValidation = false;
			this.linkLabelInfo.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.linkLabelInfo.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkLabelInfo.LinkColor = System.Drawing.Color.DodgerBlue;
			this.linkLabelInfo.Location = new System.Drawing.Point(24, 154);
			this.linkLabelInfo.Name = "linkLabelInfo";
			this.linkLabelInfo.Size = new System.Drawing.Size(270, 13);
			toolTipTitleItem1.Text = "Dorsaren Professional Edition Features:";
			toolTipItem1.LeftIndent = 6;
			toolTipItem1.Text = resources.GetString("toolTipItem1.Text");
			toolTipTitleItem2.Appearance.Image = global::Dorsaren.Properties.Resources.DorsarenLogoToolbar16x16;
			toolTipTitleItem2.Appearance.Options.UseImage = true;
			toolTipTitleItem2.Image = global::Dorsaren.Properties.Resources.DorsarenLogoToolbar16x16;
			toolTipTitleItem2.LeftIndent = 6;
			toolTipTitleItem2.Text = "Click to learn more...";
			superToolTip1.Items.Add(toolTipTitleItem1);
			superToolTip1.Items.Add(toolTipItem1);
			superToolTip1.Items.Add(toolTipSeparatorItem1);
			superToolTip1.Items.Add(toolTipTitleItem2);
			this.toolTipController.SetSuperTip(this.linkLabelInfo, superToolTip1);
			this.linkLabelInfo.TabIndex = 97;
			this.linkLabelInfo.TabStop = true;
			this.linkLabelInfo.Text = "Learn more about the different versions of Dorsaren...";
			this.toolTipController.SetToolTipIconType(this.linkLabelInfo, DevExpress.Utils.ToolTipIconType.Information);
			this.linkLabelInfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelInfo_LinkClicked);
			// 
			// labelGettingStarted
			// 
			this.labelGettingStarted.Appearance.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.labelGettingStarted.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
			this.labelGettingStarted.Appearance.Options.UseFont = true;
			this.labelGettingStarted.Appearance.Options.UseForeColor = true;
			this.labelGettingStarted.Location = new System.Drawing.Point(23, 12);
			this.labelGettingStarted.Name = "labelGettingStarted";
			this.labelGettingStarted.Size = new System.Drawing.Size(116, 19);
			this.labelGettingStarted.TabIndex = 95;
			this.labelGettingStarted.Text = "How to Upgrade";
			// 
			// linkLabelBuy
			// 
			this.linkLabelBuy.ActiveLinkColor = System.Drawing.Color.Olive;
			this.linkLabelBuy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.linkLabelBuy.AutoSize = true;
			this.linkLabelBuy.BackColor = System.Drawing.Color.Transparent;
			this.linkLabelBuy.CausesValidation = false;
			this.linkLabelBuy.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.linkLabelBuy.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkLabelBuy.LinkColor = System.Drawing.Color.DodgerBlue;
			this.linkLabelBuy.Location = new System.Drawing.Point(24, 134);
			this.linkLabelBuy.Name = "linkLabelBuy";
			this.linkLabelBuy.Size = new System.Drawing.Size(265, 13);
			this.linkLabelBuy.TabIndex = 92;
			this.linkLabelBuy.TabStop = true;
			this.linkLabelBuy.Text = "Click here to purchase a Professional Edition license...";
			this.linkLabelBuy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelBuy_LinkClicked);
			// 
			// activationCode
			// 
			this.activationCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.activationCode.Location = new System.Drawing.Point(23, 54);
			this.activationCode.Name = "activationCode";
			this.activationCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.activationCode.Properties.Appearance.Options.UseFont = true;
			this.activationCode.Size = new System.Drawing.Size(351, 20);
			this.activationCode.TabIndex = 39;
			this.activationCode.Validating += new System.ComponentModel.CancelEventHandler(this.activationCode_Validating);
			// 
			// lblHumanVersion
			// 
			this.lblHumanVersion.AutoSize = true;
			this.lblHumanVersion.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.lblHumanVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
			this.lblHumanVersion.Location = new System.Drawing.Point(21, 36);
			this.lblHumanVersion.Name = "lblHumanVersion";
			this.lblHumanVersion.Size = new System.Drawing.Size(263, 13);
			this.lblHumanVersion.TabIndex = 4;
			this.lblHumanVersion.Text = "Please enter your license key and then click Upgrade:";
			this.lblHumanVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmdActivate
			// 
			this.cmdActivate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdActivate.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.cmdActivate.Appearance.Options.UseFont = true;
			this.cmdActivate.Location = new System.Drawing.Point(248, 189);
			this.cmdActivate.Name = "cmdActivate";
			this.cmdActivate.Size = new System.Drawing.Size(67, 22);
			this.cmdActivate.TabIndex = 8;
			this.cmdActivate.Text = "Upgrade";
			this.cmdActivate.Click += new System.EventHandler(this.cmdActivate_Click);
			// 
			// labelLicenseVersion
			// 
			this.labelLicenseVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelLicenseVersion.AutoEllipsis = true;
			this.labelLicenseVersion.BackColor = System.Drawing.Color.Transparent;
			this.labelLicenseVersion.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.labelLicenseVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.labelLicenseVersion.Location = new System.Drawing.Point(10, 189);
			this.labelLicenseVersion.Name = "labelLicenseVersion";
			this.labelLicenseVersion.Size = new System.Drawing.Size(235, 21);
			this.labelLicenseVersion.TabIndex = 40;
			this.labelLicenseVersion.Text = "Standard Edition";
			this.labelLicenseVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCancel.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.cmdCancel.Appearance.Options.UseFont = true;
			this.cmdCancel.CausesValidation = false;
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(322, 189);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(67, 22);
			this.cmdCancel.TabIndex = 6;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// DorsarenLogo
			// 
			this.DorsarenLogo.BackColor = System.Drawing.Color.Transparent;
			this.DorsarenLogo.Image = global::Dorsaren.Properties.Resources.DorsarenTransBg214x44;
			this.DorsarenLogo.Location = new System.Drawing.Point(10, 10);
			this.DorsarenLogo.Name = "DorsarenLogo";
			this.DorsarenLogo.Size = new System.Drawing.Size(216, 44);
			this.DorsarenLogo.TabIndex = 69;
			this.DorsarenLogo.TabStop = false;
			// 
			// panelControlTitleBar
			// 
			this.panelControlTitleBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelControlTitleBar.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(150)))));
			this.panelControlTitleBar.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(220)))), ((int)(((byte)(50)))));
			this.panelControlTitleBar.Appearance.BorderColor = System.Drawing.Color.DarkGray;
			this.panelControlTitleBar.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.panelControlTitleBar.Appearance.Options.UseBackColor = true;
			this.panelControlTitleBar.Appearance.Options.UseBorderColor = true;
			this.panelControlTitleBar.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControlTitleBar.Controls.Add(this.labelHello);
			this.panelControlTitleBar.Location = new System.Drawing.Point(-1, 60);
			this.panelControlTitleBar.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.panelControlTitleBar.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelControlTitleBar.Name = "panelControlTitleBar";
			this.panelControlTitleBar.Size = new System.Drawing.Size(401, 27);
			this.panelControlTitleBar.TabIndex = 1;
			// 
			// labelHello
			// 
			this.labelHello.Appearance.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.labelHello.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
			this.labelHello.Appearance.Options.UseFont = true;
			this.labelHello.Appearance.Options.UseForeColor = true;
			this.labelHello.Location = new System.Drawing.Point(10, 5);
			this.labelHello.Name = "labelHello";
			this.labelHello.Size = new System.Drawing.Size(172, 17);
			this.labelHello.TabIndex = 2;
			this.labelHello.Text = "Professional Edition Upgrade";
			// 
			// panelButtonsBackground
			// 
			this.panelButtonsBackground.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelButtonsBackground.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panelButtonsBackground.Appearance.Options.UseBackColor = true;
			this.panelButtonsBackground.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
			this.panelButtonsBackground.CausesValidation = false;
			this.panelButtonsBackground.Controls.Add(this.cmdCancel);
			this.panelButtonsBackground.Controls.Add(this.labelLicenseVersion);
			this.panelButtonsBackground.Controls.Add(this.cmdActivate);
			this.panelButtonsBackground.Location = new System.Drawing.Point(-1, 87);
			this.panelButtonsBackground.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.panelButtonsBackground.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelButtonsBackground.Name = "panelButtonsBackground";
			this.panelButtonsBackground.Size = new System.Drawing.Size(400, 221);
			this.panelButtonsBackground.TabIndex = 89;
			// 
			// toolTipController
			// 
			this.toolTipController.AutoPopDelay = 30000;
			this.toolTipController.InitialDelay = 300;
			// 
			// panelControlHeader
			// 
			this.panelControlHeader.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panelControlHeader.Appearance.BackColor2 = System.Drawing.Color.White;
			this.panelControlHeader.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.panelControlHeader.Appearance.Options.UseBackColor = true;
			this.panelControlHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
			this.panelControlHeader.Controls.Add(this.DorsarenLogo);
			this.panelControlHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControlHeader.Location = new System.Drawing.Point(0, 0);
			this.panelControlHeader.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.panelControlHeader.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelControlHeader.Name = "panelControlHeader";
			this.panelControlHeader.Size = new System.Drawing.Size(397, 61);
			this.panelControlHeader.TabIndex = 107;
			// 
			// ActivationForm
			// 
			this.AcceptButton = this.cmdActivate;
			this.Appearance.BackColor = System.Drawing.SystemColors.Control;
			this.Appearance.Options.UseBackColor = true;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(397, 306);
			this.Controls.Add(this.panelControlTitleBar);
			this.Controls.Add(this.panelControlFrame);
			this.Controls.Add(this.panelButtonsBackground);
			this.Controls.Add(this.panelControlHeader);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ActivationForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Upgrade Dorsaren";
			this.Load += new System.EventHandler(this.ActivationForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.panelControlFrame)).EndInit();
			this.panelControlFrame.ResumeLayout(false);
			this.panelControlFrame.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxActivateProgress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.activationCode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DorsarenLogo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControlTitleBar)).EndInit();
			this.panelControlTitleBar.ResumeLayout(false);
			this.panelControlTitleBar.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelButtonsBackground)).EndInit();
			this.panelButtonsBackground.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControlHeader)).EndInit();
			this.panelControlHeader.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private DevExpress.XtraEditors.PanelControl panelControlFrame;
		private DevExpress.XtraEditors.SimpleButton cmdCancel;
		private DevExpress.XtraEditors.SimpleButton cmdActivate;
		private DevExpress.XtraEditors.TextEdit activationCode;
		private System.Windows.Forms.Label lblHumanVersion;
		private LabelControl labelStatus;
		private System.Windows.Forms.PictureBox pictureBoxActivateProgress;
		private System.Windows.Forms.LinkLabel linkLabelBuy;
		private System.Windows.Forms.Label labelLicenseVersion;
		private System.Windows.Forms.PictureBox DorsarenLogo;
		private DevExpress.XtraEditors.PanelControl panelControlTitleBar;
		private DevExpress.XtraEditors.LabelControl labelHello;
		private DevExpress.XtraEditors.PanelControl panelButtonsBackground;
		private LabelControl labelGettingStarted;
		private System.Windows.Forms.LinkLabel linkLabelInfo;
		private DevExpress.Utils.ToolTipController toolTipController;
		private DevExpress.XtraEditors.PanelControl panelControlHeader;
	}
}
