namespace Dorsaren.Forms
{
    partial class ProxyServerSettings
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelProxyControls = new DevExpress.XtraEditors.PanelControl();
            this.panelProxySettings = new DevExpress.XtraEditors.PanelControl();
            this.labelControlPW = new DevExpress.XtraEditors.LabelControl();
            this.textProxyPassword = new DevExpress.XtraEditors.TextEdit();
            this.labelControlUserName = new DevExpress.XtraEditors.LabelControl();
            this.textProxyUsername = new DevExpress.XtraEditors.TextEdit();
            this.labelControlPort = new DevExpress.XtraEditors.LabelControl();
            this.labelAddress = new DevExpress.XtraEditors.LabelControl();
            this.textProxyPort = new DevExpress.XtraEditors.TextEdit();
            this.textProxyAddress = new DevExpress.XtraEditors.TextEdit();
            this.radioGroup_ProxyOptions = new DevExpress.XtraEditors.RadioGroup();
            this.panelControlBackground = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelProxyControls)).BeginInit();
            this.panelProxyControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelProxySettings)).BeginInit();
            this.panelProxySettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textProxyPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textProxyUsername.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textProxyPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textProxyAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup_ProxyOptions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBackground)).BeginInit();
            this.panelControlBackground.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelProxyControls
            // 
            this.panelProxyControls.Appearance.BackColor = System.Drawing.Color.White;
            this.panelProxyControls.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.panelProxyControls.Appearance.Options.UseBackColor = true;
            this.panelProxyControls.Appearance.Options.UseFont = true;
            this.panelProxyControls.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelProxyControls.Controls.Add(this.panelProxySettings);
            this.panelProxyControls.Controls.Add(this.radioGroup_ProxyOptions);
            this.panelProxyControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelProxyControls.Location = new System.Drawing.Point(0, 0);
            this.panelProxyControls.LookAndFeel.SkinName = "Office 2007 Black";
            this.panelProxyControls.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelProxyControls.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelProxyControls.Margin = new System.Windows.Forms.Padding(2);
            this.panelProxyControls.Name = "panelProxyControls";
            this.panelProxyControls.Size = new System.Drawing.Size(277, 134);
            this.panelProxyControls.TabIndex = 21;
            // 
            // panelProxySettings
            // 
            this.panelProxySettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelProxySettings.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelProxySettings.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.panelProxySettings.Appearance.Options.UseBackColor = true;
            this.panelProxySettings.Appearance.Options.UseFont = true;
            this.panelProxySettings.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelProxySettings.Controls.Add(this.labelControlPW);
            this.panelProxySettings.Controls.Add(this.textProxyPassword);
            this.panelProxySettings.Controls.Add(this.labelControlUserName);
            this.panelProxySettings.Controls.Add(this.textProxyUsername);
            this.panelProxySettings.Controls.Add(this.labelControlPort);
            this.panelProxySettings.Controls.Add(this.labelAddress);
            this.panelProxySettings.Controls.Add(this.textProxyPort);
            this.panelProxySettings.Controls.Add(this.textProxyAddress);
            this.panelProxySettings.Enabled = false;
            this.panelProxySettings.Location = new System.Drawing.Point(4, 60);
            this.panelProxySettings.LookAndFeel.SkinName = "Office 2007 Black";
            this.panelProxySettings.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelProxySettings.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelProxySettings.Margin = new System.Windows.Forms.Padding(2);
            this.panelProxySettings.Name = "panelProxySettings";
            this.panelProxySettings.Size = new System.Drawing.Size(273, 74);
            this.panelProxySettings.TabIndex = 16;
            // 
            // labelControlPW
            // 
            this.labelControlPW.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelControlPW.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.labelControlPW.Appearance.Options.UseFont = true;
            this.labelControlPW.Appearance.Options.UseForeColor = true;
            this.labelControlPW.AutoEllipsis = true;
            this.labelControlPW.Location = new System.Drawing.Point(4, 53);
            this.labelControlPW.Margin = new System.Windows.Forms.Padding(2);
            this.labelControlPW.Name = "labelControlPW";
            this.labelControlPW.Size = new System.Drawing.Size(50, 13);
            this.labelControlPW.TabIndex = 22;
            this.labelControlPW.Text = "Password:";
            // 
            // textProxyPassword
            // 
            this.textProxyPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textProxyPassword.EditValue = global::Dorsaren.Properties.Resources.EM_GroupsConfig_SendCreateAccountInvites_NotDorsarenUsers_Caption;
            this.textProxyPassword.Location = new System.Drawing.Point(65, 51);
            this.textProxyPassword.Margin = new System.Windows.Forms.Padding(2);
            this.textProxyPassword.Name = "textProxyPassword";
            this.textProxyPassword.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.textProxyPassword.Properties.Appearance.Options.UseFont = true;
            this.textProxyPassword.Properties.PasswordChar = '*';
            this.textProxyPassword.Size = new System.Drawing.Size(132, 20);
            this.textProxyPassword.TabIndex = 21;
            // 
            // labelControlUserName
            // 
            this.labelControlUserName.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelControlUserName.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.labelControlUserName.Appearance.Options.UseFont = true;
            this.labelControlUserName.Appearance.Options.UseForeColor = true;
            this.labelControlUserName.AutoEllipsis = true;
            this.labelControlUserName.Location = new System.Drawing.Point(4, 28);
            this.labelControlUserName.Margin = new System.Windows.Forms.Padding(2);
            this.labelControlUserName.Name = "labelControlUserName";
            this.labelControlUserName.Size = new System.Drawing.Size(55, 13);
            this.labelControlUserName.TabIndex = 20;
            this.labelControlUserName.Text = "User name:";
            // 
            // textProxyUsername
            // 
            this.textProxyUsername.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textProxyUsername.EditValue = global::Dorsaren.Properties.Resources.EM_GroupsConfig_SendCreateAccountInvites_NotDorsarenUsers_Caption;
            this.textProxyUsername.Location = new System.Drawing.Point(65, 26);
            this.textProxyUsername.Margin = new System.Windows.Forms.Padding(2);
            this.textProxyUsername.Name = "textProxyUsername";
            this.textProxyUsername.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.textProxyUsername.Properties.Appearance.Options.UseFont = true;
            this.textProxyUsername.Size = new System.Drawing.Size(132, 20);
            this.textProxyUsername.TabIndex = 19;
            // 
            // labelControlPort
            // 
            this.labelControlPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControlPort.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelControlPort.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.labelControlPort.Appearance.Options.UseFont = true;
            this.labelControlPort.Appearance.Options.UseForeColor = true;
            this.labelControlPort.AutoEllipsis = true;
            this.labelControlPort.Location = new System.Drawing.Point(205, 3);
            this.labelControlPort.Margin = new System.Windows.Forms.Padding(2);
            this.labelControlPort.Name = "labelControlPort";
            this.labelControlPort.Size = new System.Drawing.Size(24, 13);
            this.labelControlPort.TabIndex = 18;
            this.labelControlPort.Text = "Port:";
            // 
            // labelAddress
            // 
            this.labelAddress.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelAddress.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.labelAddress.Appearance.Options.UseFont = true;
            this.labelAddress.Appearance.Options.UseForeColor = true;
            this.labelAddress.AutoEllipsis = true;
            this.labelAddress.Location = new System.Drawing.Point(4, 3);
            this.labelAddress.Margin = new System.Windows.Forms.Padding(2);
            this.labelAddress.Name = "labelAddress";
            this.labelAddress.Size = new System.Drawing.Size(43, 13);
            this.labelAddress.TabIndex = 17;
            this.labelAddress.Text = "Address:";
            // 
            // textProxyPort
            // 
            this.textProxyPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textProxyPort.EditValue = global::Dorsaren.Properties.Resources.EM_GroupsConfig_SendCreateAccountInvites_NotDorsarenUsers_Caption;
            this.textProxyPort.Location = new System.Drawing.Point(233, 1);
            this.textProxyPort.Margin = new System.Windows.Forms.Padding(2);
            this.textProxyPort.Name = "textProxyPort";
            this.textProxyPort.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.textProxyPort.Properties.Appearance.Options.UseFont = true;
            this.textProxyPort.Size = new System.Drawing.Size(39, 20);
            this.textProxyPort.TabIndex = 16;
            // 
            // textProxyAddress
            // 
            this.textProxyAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textProxyAddress.EditValue = global::Dorsaren.Properties.Resources.EM_GroupsConfig_SendCreateAccountInvites_NotDorsarenUsers_Caption;
            this.textProxyAddress.Location = new System.Drawing.Point(65, 1);
            this.textProxyAddress.Margin = new System.Windows.Forms.Padding(2);
            this.textProxyAddress.Name = "textProxyAddress";
            this.textProxyAddress.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.textProxyAddress.Properties.Appearance.Options.UseFont = true;
            this.textProxyAddress.Size = new System.Drawing.Size(132, 20);
            this.textProxyAddress.TabIndex = 15;
            // 
            // radioGroup_ProxyOptions
            // 
            this.radioGroup_ProxyOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioGroup_ProxyOptions.EditValue = "AutoDetect";
            this.radioGroup_ProxyOptions.Location = new System.Drawing.Point(0, 0);
            this.radioGroup_ProxyOptions.Margin = new System.Windows.Forms.Padding(2);
            this.radioGroup_ProxyOptions.Name = "radioGroup_ProxyOptions";
            this.radioGroup_ProxyOptions.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioGroup_ProxyOptions.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.radioGroup_ProxyOptions.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.radioGroup_ProxyOptions.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroup_ProxyOptions.Properties.Appearance.Options.UseFont = true;
            this.radioGroup_ProxyOptions.Properties.Appearance.Options.UseForeColor = true;
            this.radioGroup_ProxyOptions.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroup_ProxyOptions.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("AutoDetect", "Auto-detect proxy configuration (recommended)"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("NoProxy", "No proxy server"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Manual", "Manual configuration:")});
            this.radioGroup_ProxyOptions.Size = new System.Drawing.Size(277, 62);
            this.radioGroup_ProxyOptions.TabIndex = 18;
            // 
            // panelControlBackground
            // 
            this.panelControlBackground.Appearance.BackColor = System.Drawing.Color.White;
            this.panelControlBackground.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.panelControlBackground.Appearance.Options.UseBackColor = true;
            this.panelControlBackground.Appearance.Options.UseFont = true;
            this.panelControlBackground.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlBackground.Controls.Add(this.panelProxyControls);
            this.panelControlBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControlBackground.Location = new System.Drawing.Point(0, 0);
            this.panelControlBackground.LookAndFeel.SkinName = "Office 2007 Black";
            this.panelControlBackground.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControlBackground.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControlBackground.Margin = new System.Windows.Forms.Padding(2);
            this.panelControlBackground.Name = "panelControlBackground";
            this.panelControlBackground.Size = new System.Drawing.Size(277, 134);
            this.panelControlBackground.TabIndex = 23;
            // 
            // ProxyServerSettings
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControlBackground);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "ProxyServerSettings";
            this.Size = new System.Drawing.Size(277, 134);
            ((System.ComponentModel.ISupportInitialize)(this.panelProxyControls)).EndInit();
            this.panelProxyControls.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelProxySettings)).EndInit();
            this.panelProxySettings.ResumeLayout(false);
            this.panelProxySettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textProxyPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textProxyUsername.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textProxyPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textProxyAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup_ProxyOptions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBackground)).EndInit();
            this.panelControlBackground.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.PanelControl panelProxyControls;
        private DevExpress.XtraEditors.PanelControl panelProxySettings;
        private DevExpress.XtraEditors.LabelControl labelControlPW;
        private DevExpress.XtraEditors.TextEdit textProxyPassword;
        private DevExpress.XtraEditors.LabelControl labelControlUserName;
        private DevExpress.XtraEditors.TextEdit textProxyUsername;
        private DevExpress.XtraEditors.LabelControl labelControlPort;
        private DevExpress.XtraEditors.LabelControl labelAddress;
        private DevExpress.XtraEditors.TextEdit textProxyPort;
        private DevExpress.XtraEditors.TextEdit textProxyAddress;
        private DevExpress.XtraEditors.RadioGroup radioGroup_ProxyOptions;
        private DevExpress.XtraEditors.PanelControl panelControlBackground;

    }
}
