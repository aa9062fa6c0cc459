namespace Dorsaren.Forms.TeamFeedConfig
{
    partial class TeamFeedSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControlServer = new DevExpress.XtraEditors.LabelControl();
            this.checkEditAutoSignIn = new DevExpress.XtraEditors.CheckEdit();
            this.labelControlServerAddress = new DevExpress.XtraEditors.LabelControl();
            this.textEditServerAddress = new DevExpress.XtraEditors.TextEdit();
            this.labelControlGroupSuffix = new DevExpress.XtraEditors.LabelControl();
            this.textEditGroupSuffix = new DevExpress.XtraEditors.TextEdit();
            this.labelControlProxy = new DevExpress.XtraEditors.LabelControl();
            this.proxyServerSettings = new Dorsaren.Forms.ProxyServerSettings();
            this.SuspendLayout();
            // 
            // labelControlServer
            // 
            this.labelControlServer.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelControlServer.Appearance.Options.UseFont = true;
            this.labelControlServer.Location = new System.Drawing.Point(12, 12);
            this.labelControlServer.Name = "labelControlServer";
            this.labelControlServer.TabIndex = 0;
            this.labelControlServer.Text = "TeamFeed Server";
            // 
            // checkEditAutoSignIn
            // 
            this.checkEditAutoSignIn.Location = new System.Drawing.Point(22, 32);
            this.checkEditAutoSignIn.Name = "checkEditAutoSignIn";
            this.checkEditAutoSignIn.Properties.Caption = "Sign in automatically when Outlook starts";
            this.checkEditAutoSignIn.Size = new System.Drawing.Size(300, 19);
            this.checkEditAutoSignIn.TabIndex = 1;
            // 
            // labelControlServerAddress
            // 
            this.labelControlServerAddress.Location = new System.Drawing.Point(24, 61);
            this.labelControlServerAddress.Name = "labelControlServerAddress";
            this.labelControlServerAddress.TabIndex = 0;
            this.labelControlServerAddress.Text = "Server address:";
            // 
            // textEditServerAddress
            // 
            this.textEditServerAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textEditServerAddress.Location = new System.Drawing.Point(150, 58);
            this.textEditServerAddress.Name = "textEditServerAddress";
            this.textEditServerAddress.Size = new System.Drawing.Size(300, 20);
            this.textEditServerAddress.TabIndex = 2;
            this.textEditServerAddress.Validating += new System.ComponentModel.CancelEventHandler(this.textEditServerAddress_Validating);
            // 
            // labelControlGroupSuffix
            // 
            this.labelControlGroupSuffix.Location = new System.Drawing.Point(24, 89);
            this.labelControlGroupSuffix.Name = "labelControlGroupSuffix";
            this.labelControlGroupSuffix.TabIndex = 0;
            this.labelControlGroupSuffix.Text = "Group address suffix:";
            // 
            // textEditGroupSuffix
            // 
            this.textEditGroupSuffix.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textEditGroupSuffix.Location = new System.Drawing.Point(150, 86);
            this.textEditGroupSuffix.Name = "textEditGroupSuffix";
            this.textEditGroupSuffix.Size = new System.Drawing.Size(300, 20);
            this.textEditGroupSuffix.TabIndex = 3;
            // 
            // labelControlProxy
            // 
            this.labelControlProxy.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelControlProxy.Appearance.Options.UseFont = true;
            this.labelControlProxy.Location = new System.Drawing.Point(12, 120);
            this.labelControlProxy.Name = "labelControlProxy";
            this.labelControlProxy.TabIndex = 0;
            this.labelControlProxy.Text = "Proxy Server";
            // 
            // proxyServerSettings
            // 
            this.proxyServerSettings.BackPanelColor = System.Drawing.Color.White;
            this.proxyServerSettings.Location = new System.Drawing.Point(22, 140);
            this.proxyServerSettings.Name = "proxyServerSettings";
            this.proxyServerSettings.Size = new System.Drawing.Size(277, 134);
            this.proxyServerSettings.TabIndex = 4;
            // 
            // TeamFeedSettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.labelControlServer);
            this.Controls.Add(this.checkEditAutoSignIn);
            this.Controls.Add(this.labelControlServerAddress);
            this.Controls.Add(this.textEditServerAddress);
            this.Controls.Add(this.labelControlGroupSuffix);
            this.Controls.Add(this.textEditGroupSuffix);
            this.Controls.Add(this.labelControlProxy);
            this.Controls.Add(this.proxyServerSettings);
            this.Size = new System.Drawing.Size(470, 403);
            this.Name = "TeamFeedSettings";
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControlServer;
        private DevExpress.XtraEditors.CheckEdit checkEditAutoSignIn;
        private DevExpress.XtraEditors.LabelControl labelControlServerAddress;
        private DevExpress.XtraEditors.TextEdit textEditServerAddress;
        private DevExpress.XtraEditors.LabelControl labelControlGroupSuffix;
        private DevExpress.XtraEditors.TextEdit textEditGroupSuffix;
        private DevExpress.XtraEditors.LabelControl labelControlProxy;
        private Dorsaren.Forms.ProxyServerSettings proxyServerSettings;
    }
}
