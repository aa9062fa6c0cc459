using DevExpress.XtraEditors;
using Dorsaren.Properties;
namespace Dorsaren.Forms.Activation
{
    partial class StandardActivationForm
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            this.panelControlBox = new DevExpress.XtraEditors.PanelControl();
            this.linkLabelTermsOfService = new System.Windows.Forms.LinkLabel();
            this.labelThanks = new DevExpress.XtraEditors.LabelControl();
            this.pictureBoxActivateProgress = new System.Windows.Forms.PictureBox();
            this.labelStatus = new DevExpress.XtraEditors.LabelControl();
            this.linkLabelExistingUser = new System.Windows.Forms.LinkLabel();
            this.linkLabelTellMeMore = new System.Windows.Forms.LinkLabel();
            this.cmdActivate = new DevExpress.XtraEditors.SimpleButton();
            this.cmdLater = new DevExpress.XtraEditors.SimpleButton();
            this.panelTitleBackground = new System.Windows.Forms.Panel();
            this.DorsarenLogo = new System.Windows.Forms.PictureBox();
            this.panelControlButtonBar = new DevExpress.XtraEditors.PanelControl();
            this.labelHello = new DevExpress.XtraEditors.LabelControl();
            this.panelControlBackground = new DevExpress.XtraEditors.PanelControl();
            this.simpleButtonHelp = new DevExpress.XtraEditors.SimpleButton();
            this.checkEdit_acceptTerms = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBox)).BeginInit();
            this.panelControlBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxActivateProgress)).BeginInit();
            this.panelTitleBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DorsarenLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtonBar)).BeginInit();
            this.panelControlButtonBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBackground)).BeginInit();
            this.panelControlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_acceptTerms.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControlBox
            // 
            this.panelControlBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControlBox.Appearance.BackColor = System.Drawing.Color.White;
            this.panelControlBox.Appearance.Options.UseBackColor = true;
            this.panelControlBox.CausesValidation = false;
            this.panelControlBox.Controls.Add(this.linkLabelTermsOfService);
            this.panelControlBox.Controls.Add(this.labelThanks);
            this.panelControlBox.Controls.Add(this.pictureBoxActivateProgress);
            this.panelControlBox.Controls.Add(this.labelStatus);
            this.panelControlBox.Controls.Add(this.linkLabelExistingUser);
            this.panelControlBox.Controls.Add(this.linkLabelTellMeMore);
            this.panelControlBox.Location = new System.Drawing.Point(10, 99);
            this.panelControlBox.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControlBox.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControlBox.Name = "panelControlBox";
            this.panelControlBox.Size = new System.Drawing.Size(368, 217);
            this.panelControlBox.TabIndex = 5;
            // 
            // linkLabelTermsOfService
            // 
            this.linkLabelTermsOfService.ActiveLinkColor = System.Drawing.Color.Olive;
            this.linkLabelTermsOfService.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabelTermsOfService.AutoSize = true;
            this.linkLabelTermsOfService.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelTermsOfService.CausesValidation = false;
            this.linkLabelTermsOfService.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.linkLabelTermsOfService.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelTermsOfService.LinkColor = System.Drawing.Color.DodgerBlue;
            this.linkLabelTermsOfService.Location = new System.Drawing.Point(18, 188);
            this.linkLabelTermsOfService.Name = "linkLabelTermsOfService";
            this.linkLabelTermsOfService.Size = new System.Drawing.Size(152, 13);
            this.linkLabelTermsOfService.TabIndex = 99;
            this.linkLabelTermsOfService.TabStop = true;
            this.linkLabelTermsOfService.Text = "TeamFeed Terms of Service...";
            this.linkLabelTermsOfService.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelTermsOfService_LinkClicked);
            // 
            // labelThanks
            // 
            this.labelThanks.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelThanks.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.labelThanks.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelThanks.Appearance.Options.UseFont = true;
            this.labelThanks.Appearance.Options.UseForeColor = true;
            this.labelThanks.AutoEllipsis = true;
            this.labelThanks.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelThanks.Location = new System.Drawing.Point(17, 8);
            this.labelThanks.Name = "labelThanks";
            this.labelThanks.Size = new System.Drawing.Size(344, 16);
            this.labelThanks.TabIndex = 98;
            this.labelThanks.Text = "Thank you for choosing TeamFeed!";
            // 
            // pictureBoxActivateProgress
            // 
            this.pictureBoxActivateProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxActivateProgress.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxActivateProgress.Image = global::Dorsaren.Properties.Resources.Loading;
            this.pictureBoxActivateProgress.Location = new System.Drawing.Point(133, 41);
            this.pictureBoxActivateProgress.Name = "pictureBoxActivateProgress";
            this.pictureBoxActivateProgress.Size = new System.Drawing.Size(71, 7);
            this.pictureBoxActivateProgress.TabIndex = 36;
            this.pictureBoxActivateProgress.TabStop = false;
            this.pictureBoxActivateProgress.Visible = false;
            // 
            // labelStatus
            // 
            this.labelStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStatus.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelStatus.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelStatus.Appearance.Options.UseFont = true;
            this.labelStatus.Appearance.Options.UseForeColor = true;
            this.labelStatus.Appearance.Options.UseTextOptions = true;
            this.labelStatus.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelStatus.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelStatus.AutoEllipsis = true;
            this.labelStatus.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelStatus.Location = new System.Drawing.Point(18, 32);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(337, 114);
            this.labelStatus.TabIndex = 40;
            // 
            // linkLabelExistingUser
            // 
            this.linkLabelExistingUser.ActiveLinkColor = System.Drawing.Color.Olive;
            this.linkLabelExistingUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabelExistingUser.AutoSize = true;
            this.linkLabelExistingUser.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelExistingUser.CausesValidation = false;
            this.linkLabelExistingUser.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.linkLabelExistingUser.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelExistingUser.LinkColor = System.Drawing.Color.DodgerBlue;
            this.linkLabelExistingUser.Location = new System.Drawing.Point(19, 168);
            this.linkLabelExistingUser.Name = "linkLabelExistingUser";
            this.linkLabelExistingUser.Size = new System.Drawing.Size(295, 13);
            this.linkLabelExistingUser.TabIndex = 97;
            this.linkLabelExistingUser.TabStop = true;
            this.linkLabelExistingUser.Text = "I already have an account using a different email address...";
            this.linkLabelExistingUser.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelExistingUser_LinkClicked);
            // 
            // linkLabelTellMeMore
            // 
            this.linkLabelTellMeMore.ActiveLinkColor = System.Drawing.Color.Olive;
            this.linkLabelTellMeMore.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabelTellMeMore.AutoSize = true;
            this.linkLabelTellMeMore.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelTellMeMore.DisabledLinkColor = System.Drawing.Color.LightGray;
            this.linkLabelTellMeMore.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.linkLabelTellMeMore.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelTellMeMore.LinkColor = System.Drawing.Color.DodgerBlue;
            this.linkLabelTellMeMore.Location = new System.Drawing.Point(18, 149);
            this.linkLabelTellMeMore.Name = "linkLabelTellMeMore";
            this.linkLabelTellMeMore.Size = new System.Drawing.Size(133, 13);
            this.linkLabelTellMeMore.TabIndex = 92;
            this.linkLabelTellMeMore.TabStop = true;
            this.linkLabelTellMeMore.Text = "Tell me what this means...";
            this.linkLabelTellMeMore.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelTellMeMore_LinkClicked);
            // 
            // cmdActivate
            // 
            this.cmdActivate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdActivate.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cmdActivate.Appearance.Options.UseFont = true;
            this.cmdActivate.Location = new System.Drawing.Point(216, 235);
            this.cmdActivate.Name = "cmdActivate";
            this.cmdActivate.Size = new System.Drawing.Size(100, 22);
            this.cmdActivate.TabIndex = 8;
            this.cmdActivate.Text = "Create Account";
            this.cmdActivate.Click += new System.EventHandler(this.cmdActivate_Click);
            // 
            // cmdLater
            // 
            this.cmdLater.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdLater.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cmdLater.Appearance.Options.UseFont = true;
            this.cmdLater.CausesValidation = false;
            this.cmdLater.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdLater.Location = new System.Drawing.Point(322, 235);
            this.cmdLater.Name = "cmdLater";
            this.cmdLater.Size = new System.Drawing.Size(58, 22);
            this.cmdLater.TabIndex = 6;
            this.cmdLater.Text = "Later";
            this.cmdLater.Click += new System.EventHandler(this.cmdLater_Click);
            // 
            // panelTitleBackground
            // 
            this.panelTitleBackground.BackColor = System.Drawing.Color.White;
            this.panelTitleBackground.Controls.Add(this.DorsarenLogo);
            this.panelTitleBackground.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTitleBackground.Location = new System.Drawing.Point(0, 0);
            this.panelTitleBackground.Name = "panelTitleBackground";
            this.panelTitleBackground.Size = new System.Drawing.Size(387, 61);
            this.panelTitleBackground.TabIndex = 9;
            // 
            // DorsarenLogo
            // 
            this.DorsarenLogo.Image = global::Dorsaren.Properties.Resources.TeamFeed311x47;
            this.DorsarenLogo.Location = new System.Drawing.Point(9, 9);
            this.DorsarenLogo.Name = "DorsarenLogo";
            this.DorsarenLogo.Size = new System.Drawing.Size(373, 44);
            this.DorsarenLogo.TabIndex = 69;
            this.DorsarenLogo.TabStop = false;
            // 
            // panelControlButtonBar
            // 
            this.panelControlButtonBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControlButtonBar.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(242)))), ((int)(((byte)(255)))));
            this.panelControlButtonBar.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(211)))), ((int)(((byte)(255)))));
            this.panelControlButtonBar.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(147)))), ((int)(((byte)(185)))));
            this.panelControlButtonBar.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.panelControlButtonBar.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelControlButtonBar.Appearance.Options.UseBackColor = true;
            this.panelControlButtonBar.Appearance.Options.UseBorderColor = true;
            this.panelControlButtonBar.Appearance.Options.UseForeColor = true;
            this.panelControlButtonBar.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelControlButtonBar.Controls.Add(this.labelHello);
            this.panelControlButtonBar.Location = new System.Drawing.Point(-1, 60);
            this.panelControlButtonBar.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControlButtonBar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControlButtonBar.Name = "panelControlButtonBar";
            this.panelControlButtonBar.Size = new System.Drawing.Size(391, 27);
            this.panelControlButtonBar.TabIndex = 1;
            // 
            // labelHello
            // 
            this.labelHello.Appearance.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.labelHello.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.labelHello.Appearance.Options.UseFont = true;
            this.labelHello.Appearance.Options.UseForeColor = true;
            this.labelHello.Location = new System.Drawing.Point(10, 6);
            this.labelHello.Name = "labelHello";
            this.labelHello.Size = new System.Drawing.Size(233, 18);
            this.labelHello.TabIndex = 2;
            this.labelHello.Text = "Create a free TeamFeed Account";
            // 
            // panelControlBackground
            // 
            this.panelControlBackground.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControlBackground.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelControlBackground.Appearance.BackColor2 = System.Drawing.Color.Gainsboro;
            this.panelControlBackground.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelControlBackground.Appearance.Options.UseBackColor = true;
            this.panelControlBackground.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlBackground.CausesValidation = false;
            this.panelControlBackground.Controls.Add(this.simpleButtonHelp);
            this.panelControlBackground.Controls.Add(this.checkEdit_acceptTerms);
            this.panelControlBackground.Controls.Add(this.cmdLater);
            this.panelControlBackground.Controls.Add(this.cmdActivate);
            this.panelControlBackground.Location = new System.Drawing.Point(-1, 88);
            this.panelControlBackground.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControlBackground.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControlBackground.Name = "panelControlBackground";
            this.panelControlBackground.Size = new System.Drawing.Size(390, 265);
            this.panelControlBackground.TabIndex = 89;
            // 
            // simpleButtonHelp
            // 
            this.simpleButtonHelp.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.simpleButtonHelp.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.simpleButtonHelp.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.simpleButtonHelp.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(82)))), ((int)(((byte)(50)))));
            this.simpleButtonHelp.Appearance.Options.UseBackColor = true;
            this.simpleButtonHelp.Appearance.Options.UseFont = true;
            this.simpleButtonHelp.Appearance.Options.UseForeColor = true;
            this.simpleButtonHelp.Image = global::Dorsaren.Properties.Resources.HelpButton16x16;
            this.simpleButtonHelp.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.simpleButtonHelp.Location = new System.Drawing.Point(11, 235);
            this.simpleButtonHelp.Name = "simpleButtonHelp";
            this.simpleButtonHelp.Size = new System.Drawing.Size(24, 22);
            toolTipItem1.Text = "Help";
            superToolTip1.Items.Add(toolTipItem1);
            this.simpleButtonHelp.SuperTip = superToolTip1;
            this.simpleButtonHelp.TabIndex = 10;
            this.simpleButtonHelp.Click += new System.EventHandler(this.simpleButtonHelp_Click);
            // 
            // checkEdit_acceptTerms
            // 
            this.checkEdit_acceptTerms.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkEdit_acceptTerms.Location = new System.Drawing.Point(42, 236);
            this.checkEdit_acceptTerms.Name = "checkEdit_acceptTerms";
            this.checkEdit_acceptTerms.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.checkEdit_acceptTerms.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.checkEdit_acceptTerms.Properties.Appearance.Options.UseFont = true;
            this.checkEdit_acceptTerms.Properties.Appearance.Options.UseForeColor = true;
            this.checkEdit_acceptTerms.Properties.Caption = "I accept the Terms of Service";
            this.checkEdit_acceptTerms.Size = new System.Drawing.Size(169, 19);
            this.checkEdit_acceptTerms.TabIndex = 9;
            this.checkEdit_acceptTerms.Validating += new System.ComponentModel.CancelEventHandler(this.checkEdit_acceptTerms_Validating);
            // 
            // StandardActivationForm
            // 
            this.AcceptButton = this.cmdActivate;
            this.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.cmdLater;
            this.ClientSize = new System.Drawing.Size(387, 351);
            this.Controls.Add(this.panelControlButtonBar);
            this.Controls.Add(this.panelControlBox);
            this.Controls.Add(this.panelTitleBackground);
            this.Controls.Add(this.panelControlBackground);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StandardActivationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TeamFeed Account";
            this.Load += new System.EventHandler(this.ActivationForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBox)).EndInit();
            this.panelControlBox.ResumeLayout(false);
            this.panelControlBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxActivateProgress)).EndInit();
            this.panelTitleBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DorsarenLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtonBar)).EndInit();
            this.panelControlButtonBar.ResumeLayout(false);
            this.panelControlButtonBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBackground)).EndInit();
            this.panelControlBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_acceptTerms.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.PanelControl panelControlBox;
        private DevExpress.XtraEditors.SimpleButton cmdLater;
        private DevExpress.XtraEditors.SimpleButton cmdActivate;
        private DevExpress.XtraEditors.LabelControl labelStatus;
        private System.Windows.Forms.PictureBox pictureBoxActivateProgress;
        private System.Windows.Forms.LinkLabel linkLabelTellMeMore;
        private System.Windows.Forms.Panel panelTitleBackground;
        private System.Windows.Forms.PictureBox DorsarenLogo;
        private DevExpress.XtraEditors.PanelControl panelControlButtonBar;
        private DevExpress.XtraEditors.LabelControl labelHello;
        private DevExpress.XtraEditors.PanelControl panelControlBackground;
        private System.Windows.Forms.LinkLabel linkLabelExistingUser;
        private DevExpress.XtraEditors.LabelControl labelThanks;
        private System.Windows.Forms.LinkLabel linkLabelTermsOfService;
        private DevExpress.XtraEditors.CheckEdit checkEdit_acceptTerms;
        private DevExpress.XtraEditors.SimpleButton simpleButtonHelp;
    }
}
