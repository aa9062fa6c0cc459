namespace Dorsaren.Forms
{
    partial class MessageAndProgressForm
    {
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageAndProgressForm));
            this.labelMessage = new DevExpress.XtraEditors.LabelControl();
            this.flowLayoutPanelButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.buttonOK = new DevExpress.XtraEditors.SimpleButton();
            this.buttonNoToAll = new DevExpress.XtraEditors.SimpleButton();
            this.buttonNo = new DevExpress.XtraEditors.SimpleButton();
            this.buttonIgnore = new DevExpress.XtraEditors.SimpleButton();
            this.buttonRetry = new DevExpress.XtraEditors.SimpleButton();
            this.buttonAbort = new DevExpress.XtraEditors.SimpleButton();
            this.buttonYes = new DevExpress.XtraEditors.SimpleButton();
            this.buttonYesToAll = new DevExpress.XtraEditors.SimpleButton();
            this.panelTitleBackground = new DevExpress.XtraEditors.PanelControl();
            this.pictureEditDorsarenLogo = new DevExpress.XtraEditors.PictureEdit();
            this.labelTitle = new DevExpress.XtraEditors.LabelControl();
            this.pictureMessageIcon = new DevExpress.XtraEditors.PictureEdit();
            this.panelButtonsBackground = new DevExpress.XtraEditors.PanelControl();
            this.checkDontShowAgain = new DevExpress.XtraEditors.CheckEdit();
            this.panelMessage = new DevExpress.XtraEditors.PanelControl();
            this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.marqueeProgressBar = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.flowLayoutPanelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelTitleBackground)).BeginInit();
            this.panelTitleBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditDorsarenLogo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureMessageIcon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelButtonsBackground)).BeginInit();
            this.panelButtonsBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkDontShowAgain.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMessage)).BeginInit();
            this.panelMessage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBar.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelMessage.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.labelMessage.Appearance.Options.UseForeColor = true;
            this.labelMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelMessage.Location = new System.Drawing.Point(0, 0);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(305, 13);
            this.labelMessage.TabIndex = 65;
            this.labelMessage.Text = "msg";
            // 
            // flowLayoutPanelButtons
            // 
            this.flowLayoutPanelButtons.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanelButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanelButtons.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanelButtons.Controls.Add(this.buttonCancel);
            this.flowLayoutPanelButtons.Controls.Add(this.buttonOK);
            this.flowLayoutPanelButtons.Controls.Add(this.buttonNoToAll);
            this.flowLayoutPanelButtons.Controls.Add(this.buttonNo);
            this.flowLayoutPanelButtons.Controls.Add(this.buttonIgnore);
            this.flowLayoutPanelButtons.Controls.Add(this.buttonRetry);
            this.flowLayoutPanelButtons.Controls.Add(this.buttonAbort);
            this.flowLayoutPanelButtons.Controls.Add(this.buttonYes);
            this.flowLayoutPanelButtons.Controls.Add(this.buttonYesToAll);
            this.flowLayoutPanelButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanelButtons.Location = new System.Drawing.Point(-1, 2);
            this.flowLayoutPanelButtons.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanelButtons.Name = "flowLayoutPanelButtons";
            this.flowLayoutPanelButtons.Size = new System.Drawing.Size(364, 31);
            this.flowLayoutPanelButtons.TabIndex = 67;
            this.flowLayoutPanelButtons.WrapContents = false;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(297, 3);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(64, 21);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.Visible = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(227, 3);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(64, 21);
            this.buttonOK.TabIndex = 7;
            this.buttonOK.Text = "&OK";
            this.buttonOK.Visible = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click_1);
            // 
            // buttonNoToAll
            // 
            this.buttonNoToAll.Location = new System.Drawing.Point(151, 3);
            this.buttonNoToAll.Name = "buttonNoToAll";
            this.buttonNoToAll.Size = new System.Drawing.Size(70, 21);
            this.buttonNoToAll.TabIndex = 10;
            this.buttonNoToAll.Text = "N&o To All";
            this.buttonNoToAll.Visible = false;
            this.buttonNoToAll.Click += new System.EventHandler(this.buttonNoToAll_Click);
            // 
            // buttonNo
            // 
            this.buttonNo.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.buttonNo.Location = new System.Drawing.Point(81, 3);
            this.buttonNo.Name = "buttonNo";
            this.buttonNo.Size = new System.Drawing.Size(64, 21);
            this.buttonNo.TabIndex = 6;
            this.buttonNo.Text = "&No";
            this.buttonNo.Visible = false;
            this.buttonNo.Click += new System.EventHandler(this.buttonNo_Click);
            // 
            // buttonIgnore
            // 
            this.buttonIgnore.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.buttonIgnore.Location = new System.Drawing.Point(11, 3);
            this.buttonIgnore.Name = "buttonIgnore";
            this.buttonIgnore.Size = new System.Drawing.Size(64, 21);
            this.buttonIgnore.TabIndex = 4;
            this.buttonIgnore.Text = "Ignore";
            this.buttonIgnore.Visible = false;
            this.buttonIgnore.Click += new System.EventHandler(this.buttonIgnore_Click);
            // 
            // buttonRetry
            // 
            this.buttonRetry.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.buttonRetry.Location = new System.Drawing.Point(-59, 3);
            this.buttonRetry.Name = "buttonRetry";
            this.buttonRetry.Size = new System.Drawing.Size(64, 21);
            this.buttonRetry.TabIndex = 3;
            this.buttonRetry.Text = "Retry";
            this.buttonRetry.Visible = false;
            this.buttonRetry.Click += new System.EventHandler(this.buttonRetry_Click);
            // 
            // buttonAbort
            // 
            this.buttonAbort.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.buttonAbort.Location = new System.Drawing.Point(-129, 3);
            this.buttonAbort.Name = "buttonAbort";
            this.buttonAbort.Size = new System.Drawing.Size(64, 21);
            this.buttonAbort.TabIndex = 2;
            this.buttonAbort.Text = "Abort";
            this.buttonAbort.Visible = false;
            this.buttonAbort.Click += new System.EventHandler(this.buttonAbort_Click);
            // 
            // buttonYes
            // 
            this.buttonYes.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.buttonYes.Location = new System.Drawing.Point(-199, 3);
            this.buttonYes.Name = "buttonYes";
            this.buttonYes.Size = new System.Drawing.Size(64, 21);
            this.buttonYes.TabIndex = 5;
            this.buttonYes.Text = "&Yes";
            this.buttonYes.Visible = false;
            this.buttonYes.Click += new System.EventHandler(this.buttonYes_Click);
            // 
            // buttonYesToAll
            // 
            this.buttonYesToAll.Location = new System.Drawing.Point(-275, 3);
            this.buttonYesToAll.Name = "buttonYesToAll";
            this.buttonYesToAll.Size = new System.Drawing.Size(70, 21);
            this.buttonYesToAll.TabIndex = 9;
            this.buttonYesToAll.Text = "Y&es To All";
            this.buttonYesToAll.Visible = false;
            this.buttonYesToAll.Click += new System.EventHandler(this.buttonYesToAll_Click);
            // 
            // panelTitleBackground
            // 
            this.panelTitleBackground.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelTitleBackground.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelTitleBackground.Appearance.BackColor2 = System.Drawing.Color.White;
            this.panelTitleBackground.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelTitleBackground.Appearance.Options.UseBackColor = true;
            this.panelTitleBackground.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelTitleBackground.Controls.Add(this.pictureEditDorsarenLogo);
            this.panelTitleBackground.Controls.Add(this.labelTitle);
            this.panelTitleBackground.Location = new System.Drawing.Point(-2, 0);
            this.panelTitleBackground.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelTitleBackground.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelTitleBackground.Name = "panelTitleBackground";
            this.panelTitleBackground.Size = new System.Drawing.Size(369, 44);
            this.panelTitleBackground.TabIndex = 82;
            // 
            // pictureEditDorsarenLogo
            // 
            this.pictureEditDorsarenLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureEditDorsarenLogo.EditValue = global::Dorsaren.Properties.Resources.DorsarenLogoNoTextTransBgnd54x27;
            this.pictureEditDorsarenLogo.Location = new System.Drawing.Point(303, 9);
            this.pictureEditDorsarenLogo.Name = "pictureEditDorsarenLogo";
            this.pictureEditDorsarenLogo.Properties.AllowFocused = false;
            this.pictureEditDorsarenLogo.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEditDorsarenLogo.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEditDorsarenLogo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEditDorsarenLogo.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.pictureEditDorsarenLogo.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.pictureEditDorsarenLogo.Properties.ShowMenu = false;
            this.pictureEditDorsarenLogo.Size = new System.Drawing.Size(57, 29);
            this.pictureEditDorsarenLogo.TabIndex = 62;
            // 
            // labelTitle
            // 
            this.labelTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTitle.Appearance.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelTitle.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.labelTitle.Appearance.Options.UseFont = true;
            this.labelTitle.Appearance.Options.UseForeColor = true;
            this.labelTitle.AutoEllipsis = true;
            this.labelTitle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelTitle.Location = new System.Drawing.Point(14, 12);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(288, 22);
            this.labelTitle.TabIndex = 63;
            this.labelTitle.Text = "Name of Operation";
            // 
            // pictureMessageIcon
            // 
            this.pictureMessageIcon.Location = new System.Drawing.Point(8, 47);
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
            this.panelButtonsBackground.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelButtonsBackground.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelButtonsBackground.Appearance.Options.UseBackColor = true;
            this.panelButtonsBackground.Controls.Add(this.checkDontShowAgain);
            this.panelButtonsBackground.Controls.Add(this.flowLayoutPanelButtons);
            this.panelButtonsBackground.Location = new System.Drawing.Point(-1, 107);
            this.panelButtonsBackground.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelButtonsBackground.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelButtonsBackground.Name = "panelButtonsBackground";
            this.panelButtonsBackground.Size = new System.Drawing.Size(369, 35);
            this.panelButtonsBackground.TabIndex = 88;
            // 
            // checkDontShowAgain
            // 
            this.checkDontShowAgain.Location = new System.Drawing.Point(7, 6);
            this.checkDontShowAgain.Name = "checkDontShowAgain";
            this.checkDontShowAgain.Properties.AllowFocused = false;
            this.checkDontShowAgain.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.checkDontShowAgain.Properties.Appearance.Options.UseBackColor = true;
            this.checkDontShowAgain.Properties.AutoHeight = false;
            this.checkDontShowAgain.Properties.AutoWidth = true;
            this.checkDontShowAgain.Properties.Caption = "Don\'t ask again";
            this.checkDontShowAgain.Size = new System.Drawing.Size(96, 22);
            this.checkDontShowAgain.TabIndex = 100;
            // 
            // panelMessage
            // 
            this.panelMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panelMessage.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelMessage.Appearance.Options.UseBackColor = true;
            this.panelMessage.AutoSize = true;
            this.panelMessage.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelMessage.Controls.Add(this.labelMessage);
            this.panelMessage.Location = new System.Drawing.Point(52, 51);
            this.panelMessage.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelMessage.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelMessage.Name = "panelMessage";
            this.panelMessage.Size = new System.Drawing.Size(307, 28);
            this.panelMessage.TabIndex = 89;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.EditValue = "0";
            this.progressBar.Location = new System.Drawing.Point(19, 85);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(328, 14);
            this.progressBar.TabIndex = 90;
            this.progressBar.Visible = false;
            // 
            // marqueeProgressBar
            // 
            this.marqueeProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.marqueeProgressBar.EditValue = 0;
            this.marqueeProgressBar.Location = new System.Drawing.Point(21, 85);
            this.marqueeProgressBar.Name = "marqueeProgressBar";
            this.marqueeProgressBar.Size = new System.Drawing.Size(324, 14);
            this.marqueeProgressBar.TabIndex = 91;
            this.marqueeProgressBar.Visible = false;
            // 
            // MessageAndProgressForm
            // 
            this.AcceptButton = this.buttonOK;
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(364, 140);
            this.Controls.Add(this.marqueeProgressBar);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.panelTitleBackground);
            this.Controls.Add(this.panelMessage);
            this.Controls.Add(this.panelButtonsBackground);
            this.Controls.Add(this.pictureMessageIcon);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(300, 34);
            this.Name = "MessageAndProgressForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Dorsaren Information";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MessageAndProgressForm_FormClosed);
            this.flowLayoutPanelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelTitleBackground)).EndInit();
            this.panelTitleBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditDorsarenLogo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureMessageIcon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelButtonsBackground)).EndInit();
            this.panelButtonsBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkDontShowAgain.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMessage)).EndInit();
            this.panelMessage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBar.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelMessage;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelButtons;
        private DevExpress.XtraEditors.SimpleButton buttonYes;
        private DevExpress.XtraEditors.SimpleButton buttonNo;
        private DevExpress.XtraEditors.PanelControl panelTitleBackground;
        private DevExpress.XtraEditors.PictureEdit pictureEditDorsarenLogo;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraEditors.PanelControl panelButtonsBackground;
        private DevExpress.XtraEditors.PanelControl panelMessage;
        private DevExpress.XtraEditors.SimpleButton buttonOK;
        private DevExpress.XtraEditors.LabelControl labelTitle;
        private DevExpress.XtraEditors.CheckEdit checkDontShowAgain;
        private DevExpress.XtraEditors.ProgressBarControl progressBar;
        private DevExpress.XtraEditors.PictureEdit pictureMessageIcon;
        private DevExpress.XtraEditors.SimpleButton buttonRetry;
        private DevExpress.XtraEditors.SimpleButton buttonAbort;
        private DevExpress.XtraEditors.SimpleButton buttonIgnore;
        private DevExpress.XtraEditors.MarqueeProgressBarControl marqueeProgressBar;
        private DevExpress.XtraEditors.SimpleButton buttonYesToAll;
        private DevExpress.XtraEditors.SimpleButton buttonNoToAll;
    }
}
