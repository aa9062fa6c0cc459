namespace Dorsaren.Forms.Activation
{
    partial class NoDefaultEmailActivationForm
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
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.linkLabelTermsOfService = new System.Windows.Forms.LinkLabel();
            this.linkLabelExistingUser = new System.Windows.Forms.LinkLabel();
            this.labelThanks = new DevExpress.XtraEditors.LabelControl();
            this.labelVerifyUserName = new DevExpress.XtraEditors.LabelControl();
            this.linkLabelTellMeMore = new System.Windows.Forms.LinkLabel();
            this.pictureBoxActivateProgress = new System.Windows.Forms.PictureBox();
            this.textVerifyUserName = new DevExpress.XtraEditors.TextEdit();
            this.labelUserName = new DevExpress.XtraEditors.LabelControl();
            this.textUserName = new DevExpress.XtraEditors.TextEdit();
            this.labelStatus = new DevExpress.XtraEditors.LabelControl();
            this.cmdActivate = new DevExpress.XtraEditors.SimpleButton();
            this.cmdLater = new DevExpress.XtraEditors.SimpleButton();
            this.panelTitleBackground = new System.Windows.Forms.Panel();
            this.DorsarenLogo = new System.Windows.Forms.PictureBox();
            this.panelControlButtonBar = new DevExpress.XtraEditors.PanelControl();
            this.labelHello = new DevExpress.XtraEditors.LabelControl();
            this.panelControlBackground = new DevExpress.XtraEditors.PanelControl();
            this.simpleButtonHelp = new DevExpress.XtraEditors.SimpleButton();
            this.checkEdit_acceptTerms = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxActivateProgress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textVerifyUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textUserName.Properties)).BeginInit();
            this.panelTitleBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DorsarenLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtonBar)).BeginInit();
            this.panelControlButtonBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBackground)).BeginInit();
            this.panelControlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_acceptTerms.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl1.Appearance.BackColor = System.Drawing.Color.White;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.CausesValidation = false;
            this.panelControl1.Controls.Add(this.linkLabelTermsOfService);
            this.panelControl1.Controls.Add(this.linkLabelExistingUser);
            this.panelControl1.Controls.Add(this.labelThanks);
            this.panelControl1.Controls.Add(this.labelVerifyUserName);
            this.panelControl1.Controls.Add(this.linkLabelTellMeMore);
            this.panelControl1.Controls.Add(this.pictureBoxActivateProgress);
            this.panelControl1.Controls.Add(this.textVerifyUserName);
            this.panelControl1.Controls.Add(this.labelUserName);
            this.panelControl1.Controls.Add(this.textUserName);
            this.panelControl1.Controls.Add(this.labelStatus);
            this.panelControl1.Location = new System.Drawing.Point(10, 99);
            this.panelControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(368, 232);
            this.panelControl1.TabIndex = 5;
            // 
            // linkLabelTermsOfService
            // 
            this.linkLabelTermsOfService.ActiveLinkColor = System.Drawing.Color.Olive;
            this.linkLabelTermsOfService.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
             | System.Windows.Forms.AnchorStyles.Right));
            this.linkLabelTermsOfService.AutoSize = true;
            this.linkLabelTermsOfService.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelTermsOfService.CausesValidation = false;
            this.linkLabelTermsOfService.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.linkLabelTermsOfService.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelTermsOfService.LinkColor = System.Drawing.Color.DodgerBlue;
            this.linkLabelTermsOfService.Location = new System.Drawing.Point(15, 206);
            this.linkLabelTermsOfService.Name = "linkLabelTermsOfService";
            this.linkLabelTermsOfService.Size = new System.Drawing.Size(155, 13);
            this.linkLabelTermsOfService.TabIndex = 4;
            this.linkLabelTermsOfService.TabStop = true;
            this.linkLabelTermsOfService.Text = "TeamFeed Terms of Service ...";
            this.linkLabelTermsOfService.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelTermsOfService_LinkClicked);
            // 
            // linkLabelExistingUser
            // 
            this.linkLabelExistingUser.ActiveLinkColor = System.Drawing.Color.Olive;
            this.linkLabelExistingUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
             | System.Windows.Forms.AnchorStyles.Right));
            this.linkLabelExistingUser.AutoSize = true;
            this.linkLabelExistingUser.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelExistingUser.CausesValidation = false;
            this.linkLabelExistingUser.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.linkLabelExistingUser.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelExistingUser.LinkColor = System.Drawing.Color.DodgerBlue;
            this.linkLabelExistingUser.Location = new System.Drawing.Point(16, 187);
            this.linkLabelExistingUser.Name = "linkLabelExistingUser";
            this.linkLabelExistingUser.Size = new System.Drawing.Size(295, 13);
            this.linkLabelExistingUser.TabIndex = 3;
            this.linkLabelExistingUser.TabStop = true;
            this.linkLabelExistingUser.Text = "I already have an account using a different email address...";
            this.linkLabelExistingUser.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelExistingUser_LinkClicked);
            // 
            // labelThanks
            // 
            this.labelThanks.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
             | System.Windows.Forms.AnchorStyles.Right));
            this.labelThanks.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.labelThanks.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelThanks.Appearance.Options.UseFont = true;
            this.labelThanks.Appearance.Options.UseForeColor = true;
            this.labelThanks.AutoEllipsis = true;
            this.labelThanks.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelThanks.Location = new System.Drawing.Point(17, 8);
            this.labelThanks.Name = "labelThanks";
            this.labelThanks.Size = new System.Drawing.Size(341, 16);
            this.labelThanks.TabIndex = 102;
            this.labelThanks.Text = "Thank you for choosing TeamFeed!";
            // 
            // labelVerifyUserName
            // 
            this.labelVerifyUserName.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.labelVerifyUserName.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.labelVerifyUserName.Appearance.Options.UseFont = true;
            this.labelVerifyUserName.Appearance.Options.UseForeColor = true;
            this.labelVerifyUserName.AutoEllipsis = true;
            this.labelVerifyUserName.Location = new System.Drawing.Point(194, 125);
            this.labelVerifyUserName.Name = "labelVerifyUserName";
            this.labelVerifyUserName.Size = new System.Drawing.Size(97, 13);
            this.labelVerifyUserName.TabIndex = 100;
            this.labelVerifyUserName.Text = "Verify Email Address";
            // 
            // linkLabelTellMeMore
            // 
            this.linkLabelTellMeMore.ActiveLinkColor = System.Drawing.Color.Olive;
            this.linkLabelTellMeMore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
             | System.Windows.Forms.AnchorStyles.Right));
            this.linkLabelTellMeMore.AutoSize = true;
            this.linkLabelTellMeMore.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelTellMeMore.CausesValidation = false;
            this.linkLabelTellMeMore.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.linkLabelTellMeMore.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelTellMeMore.LinkColor = System.Drawing.Color.DodgerBlue;
            this.linkLabelTellMeMore.Location = new System.Drawing.Point(14, 168);
            this.linkLabelTellMeMore.Name = "linkLabelTellMeMore";
            this.linkLabelTellMeMore.Size = new System.Drawing.Size(133, 13);
            this.linkLabelTellMeMore.TabIndex = 2;
            this.linkLabelTellMeMore.TabStop = true;
            this.linkLabelTellMeMore.Text = "Tell me what this means...";
            this.linkLabelTellMeMore.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelTellMeMore_LinkClicked);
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
            // textVerifyUserName
            // 
            this.textVerifyUserName.Location = new System.Drawing.Point(192, 141);
            this.textVerifyUserName.Name = "textVerifyUserName";
            this.textVerifyUserName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.textVerifyUserName.Properties.Appearance.Options.UseFont = true;
            this.textVerifyUserName.Size = new System.Drawing.Size(164, 20);
            this.textVerifyUserName.TabIndex = 1;
            this.textVerifyUserName.Validating += new System.ComponentModel.CancelEventHandler(this.textVerifyUserName_Validating);
            // 
            // labelUserName
            // 
            this.labelUserName.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.labelUserName.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.labelUserName.Appearance.Options.UseFont = true;
            this.labelUserName.Appearance.Options.UseForeColor = true;
            this.labelUserName.AutoEllipsis = true;
            this.labelUserName.Location = new System.Drawing.Point(18, 125);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Size = new System.Drawing.Size(66, 13);
            this.labelUserName.TabIndex = 98;
            this.labelUserName.Text = "Email Address";
            // 
            // textUserName
            // 
            this.textUserName.Location = new System.Drawing.Point(18, 141);
            this.textUserName.Name = "textUserName";
            this.textUserName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.textUserName.Properties.Appearance.Options.UseFont = true;
            this.textUserName.Size = new System.Drawing.Size(161, 20);
            this.textUserName.TabIndex = 0;
            this.textUserName.Validating += new System.ComponentModel.CancelEventHandler(this.textUserName_Validating);
            // 
            // labelStatus
            // 
            this.labelStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
             | System.Windows.Forms.AnchorStyles.Right));
            this.labelStatus.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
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
            this.labelStatus.Size = new System.Drawing.Size(341, 0);
            this.labelStatus.TabIndex = 40;
            // 
            // cmdActivate
            // 
            this.cmdActivate.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.cmdActivate.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cmdActivate.Appearance.Options.UseFont = true;
            this.cmdActivate.Location = new System.Drawing.Point(214, 250);
            this.cmdActivate.Name = "cmdActivate";
            this.cmdActivate.Size = new System.Drawing.Size(100, 22);
            this.cmdActivate.TabIndex = 1;
            this.cmdActivate.Text = "Create Account";
            this.cmdActivate.Click += new System.EventHandler(this.cmdActivate_Click);
            // 
            // cmdLater
            // 
            this.cmdLater.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.cmdLater.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.cmdLater.Appearance.Options.UseFont = true;
            this.cmdLater.CausesValidation = false;
            this.cmdLater.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdLater.Location = new System.Drawing.Point(320, 250);
            this.cmdLater.Name = "cmdLater";
            this.cmdLater.Size = new System.Drawing.Size(58, 22);
            this.cmdLater.TabIndex = 2;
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
            this.DorsarenLogo.Size = new System.Drawing.Size(370, 44);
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
            this.panelControlButtonBar.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelControlButtonBar.Appearance.Options.UseBackColor = true;
            this.panelControlButtonBar.Appearance.Options.UseBorderColor = true;
            this.panelControlButtonBar.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelControlButtonBar.Controls.Add(this.labelHello);
            this.panelControlButtonBar.Location = new System.Drawing.Point(-1, 60);
            this.panelControlButtonBar.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControlButtonBar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControlButtonBar.Name = "panelControlButtonBar";
            this.panelControlButtonBar.Size = new System.Drawing.Size(390, 27);
            this.panelControlButtonBar.TabIndex = 1;
            // 
            // labelHello
            // 
            this.labelHello.Appearance.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.labelHello.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.labelHello.Appearance.Options.UseFont = true;
            this.labelHello.Appearance.Options.UseForeColor = true;
            this.labelHello.Location = new System.Drawing.Point(10, 6);
            this.labelHello.Name = "labelHello";
            this.labelHello.Size = new System.Drawing.Size(230, 16);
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
            this.panelControlBackground.Controls.Add(this.cmdLater);
            this.panelControlBackground.Controls.Add(this.cmdActivate);
            this.panelControlBackground.Controls.Add(this.simpleButtonHelp);
            this.panelControlBackground.Controls.Add(this.checkEdit_acceptTerms);
            this.panelControlBackground.Location = new System.Drawing.Point(-1, 88);
            this.panelControlBackground.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControlBackground.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControlBackground.Name = "panelControlBackground";
            this.panelControlBackground.Size = new System.Drawing.Size(388, 280);
            this.panelControlBackground.TabIndex = 89;
            // 
            // simpleButtonHelp
            // 
            this.simpleButtonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButtonHelp.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.simpleButtonHelp.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.simpleButtonHelp.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(82)))), ((int)(((byte)(50)))));
            this.simpleButtonHelp.Appearance.Options.UseBackColor = true;
            this.simpleButtonHelp.Appearance.Options.UseFont = true;
            this.simpleButtonHelp.Appearance.Options.UseForeColor = true;
            this.simpleButtonHelp.Image = Dorsaren.Properties.Resources.HelpButton16x16;
            this.simpleButtonHelp.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.simpleButtonHelp.Location = new System.Drawing.Point(11, 250);
            this.simpleButtonHelp.Name = "simpleButtonHelp";
            this.simpleButtonHelp.Size = new System.Drawing.Size(24, 22);
            toolTipItem1.Text = "Help";
            superToolTip1.Items.Add(toolTipItem1);
            this.simpleButtonHelp.SuperTip = superToolTip1;
            this.simpleButtonHelp.TabIndex = 11;
            this.simpleButtonHelp.Click += new System.EventHandler(this.simpleButtonHelp_Click);
            // 
            // checkEdit_acceptTerms
            // 
            this.checkEdit_acceptTerms.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.checkEdit_acceptTerms.Location = new System.Drawing.Point(42, 251);
            this.checkEdit_acceptTerms.Name = "checkEdit_acceptTerms";
            this.checkEdit_acceptTerms.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.checkEdit_acceptTerms.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.checkEdit_acceptTerms.Properties.Appearance.Options.UseFont = true;
            this.checkEdit_acceptTerms.Properties.Appearance.Options.UseForeColor = true;
            this.checkEdit_acceptTerms.Properties.Caption = "I accept the Terms of Service";
            this.checkEdit_acceptTerms.Size = new System.Drawing.Size(172, 19);
            this.checkEdit_acceptTerms.TabIndex = 0;
            this.checkEdit_acceptTerms.Validating += new System.ComponentModel.CancelEventHandler(this.checkEdit_acceptTerms_Validating);
            // 
            // NoDefaultEmailActivationForm
            // 
            this.AcceptButton = this.cmdActivate;
            this.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.CancelButton = this.cmdLater;
            this.ClientSize = new System.Drawing.Size(387, 366);
            this.Controls.Add(this.panelControlButtonBar);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelTitleBackground);
            this.Controls.Add(this.panelControlBackground);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NoDefaultEmailActivationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TeamFeed Account";
            this.Load += new System.EventHandler(this.ActivationForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxActivateProgress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textVerifyUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textUserName.Properties)).EndInit();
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

        private DevExpress.XtraEditors.PanelControl panelControl1;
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
        private DevExpress.XtraEditors.LabelControl labelUserName;
        private DevExpress.XtraEditors.TextEdit textUserName;
        private DevExpress.XtraEditors.LabelControl labelVerifyUserName;
        private DevExpress.XtraEditors.TextEdit textVerifyUserName;
        private DevExpress.XtraEditors.LabelControl labelThanks;
        private System.Windows.Forms.LinkLabel linkLabelExistingUser;
        private System.Windows.Forms.LinkLabel linkLabelTermsOfService;
        private DevExpress.XtraEditors.CheckEdit checkEdit_acceptTerms;
        private DevExpress.XtraEditors.SimpleButton simpleButtonHelp;

    }
}
