namespace Dorsaren.Forms.Config {
    partial class SettingsPage {
        private void InitializeComponentPart3() {
            this.checkEditConfigurationRoaming.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.checkEditConfigurationRoaming.Properties.Appearance.Options.UseFont = true;
            this.checkEditConfigurationRoaming.Properties.Appearance.Options.UseForeColor = true;
            this.checkEditConfigurationRoaming.Properties.Caption = "Enable Roaming Configuration";
            this.checkEditConfigurationRoaming.Size = new System.Drawing.Size(172, 19);
            this.checkEditConfigurationRoaming.SuperTip = new DevExpress.Utils.SuperToolTip();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsPage));
            this.checkEditConfigurationRoaming.SuperTip.Items.Add(new DevExpress.Utils.ToolTipTitleItem() { Text = "Roaming Configuration" });
            this.checkEditConfigurationRoaming.SuperTip.Items.Add(new DevExpress.Utils.ToolTipItem() {
                LeftIndent = 6,
                Text = resources.GetString("toolTipItem18.Text")
            });
            this.checkEditConfigurationRoaming.TabIndex = 1;
            this.checkEditConfigurationRoaming.CheckedChanged += new System.EventHandler(this.checkEditConfigurationRoaming_CheckedChanged);
            this.checkEditConfigurationRoaming.EditValueChanged += new System.EventHandler(this.checkEditConfigurationRoaming_EditValueChanged);
            this.checkEditConfigurationRoaming.Click += new System.EventHandler(this.checkEditConfigurationRoaming_Click);
            // 
            // checkEditEnableStatisticsChart
            // 
            this.checkEditEnableStatisticsChart.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.checkEditEnableStatisticsChart.EditValue = true;
            this.checkEditEnableStatisticsChart.Location = new System.Drawing.Point(16, 95);
            this.checkEditEnableStatisticsChart.Name = "checkEditEnableStatisticsChart";
            this.checkEditEnableStatisticsChart.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.checkEditEnableStatisticsChart.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.checkEditEnableStatisticsChart.Properties.Appearance.Options.UseFont = true;
            this.checkEditEnableStatisticsChart.Properties.Appearance.Options.UseForeColor = true;
            this.checkEditEnableStatisticsChart.Properties.Caption = "Enable chart for statistics";
            this.checkEditEnableStatisticsChart.Size = new System.Drawing.Size(366, 19);
            this.checkEditEnableStatisticsChart.SuperTip = new DevExpress.Utils.SuperToolTip();
            this.checkEditEnableStatisticsChart.SuperTip.Items.Add(new DevExpress.Utils.ToolTipItem() { Text = "Turn charting in the Dorsaren Contact Bar on or off" });
            this.checkEditEnableStatisticsChart.TabIndex = 3;
            this.checkEditEnableStatisticsChart.CheckedChanged += new System.EventHandler(this.SettingChanged);
            // 
            // textEditHTMLTagline
            // 
            this.textEditHTMLTagline.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textEditHTMLTagline.Enabled = false;
            this.textEditHTMLTagline.Location = new System.Drawing.Point(37, 312);
            this.textEditHTMLTagline.Name = "textEditHTMLTagline";
            this.textEditHTMLTagline.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.textEditHTMLTagline.Properties.Appearance.Options.UseForeColor = true;
            this.textEditHTMLTagline.Size = new System.Drawing.Size(336, 20);
            this.textEditHTMLTagline.TabIndex = 11;
            this.textEditHTMLTagline.EditValueChanged += new System.EventHandler(this.SettingChanged);
            // 
            // labelHTMLtext
            // 
            this.labelHTMLtext.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelHTMLtext.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelHTMLtext.Appearance.Options.UseFont = true;
            this.labelHTMLtext.Appearance.Options.UseForeColor = true;
            this.labelHTMLtext.Location = new System.Drawing.Point(37, 296);
            this.labelHTMLtext.Name = "labelHTMLtext";
            this.labelHTMLtext.Size = new System.Drawing.Size(150, 13);
            this.labelHTMLtext.TabIndex = 115;
            this.labelHTMLtext.Text = "For HTML formatted messages:";
            // 
            // textEditPlainTagline
            // 
            this.textEditPlainTagline.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textEditPlainTagline.Enabled = false;
            this.textEditPlainTagline.Location = new System.Drawing.Point(37, 272);
            this.textEditPlainTagline.Name = "textEditPlainTagline";
            this.textEditPlainTagline.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.textEditPlainTagline.Properties.Appearance.Options.UseForeColor = true;
            this.textEditPlainTagline.Size = new System.Drawing.Size(336, 20);
            this.textEditPlainTagline.TabIndex = 10;
            this.textEditPlainTagline.EditValueChanged += new System.EventHandler(this.SettingChanged);
            // 
            // labelPlainText
            // 
            this.labelPlainText.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelPlainText.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.labelPlainText.Appearance.Options.UseFont = true;
            this.labelPlainText.Appearance.Options.UseForeColor = true;
            this.labelPlainText.Location = new System.Drawing.Point(37, 256);
            this.labelPlainText.Name = "labelPlainText";
            this.labelPlainText.Size = new System.Drawing.Size(118, 13);
            this.labelPlainText.TabIndex = 113;
            this.labelPlainText.Text = "For plain text messages:";
            // 
            // checkEditCustomTagline
            // 
            this.checkEditCustomTagline.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.checkEditCustomTagline.Location = new System.Drawing.Point(16, 235);
            this.checkEditCustomTagline.Name = "checkEditCustomTagline";
            this.checkEditCustomTagline.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.checkEditCustomTagline.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.checkEditCustomTagline.Properties.Appearance.Options.UseFont = true;
            this.checkEditCustomTagline.Properties.Appearance.Options.UseForeColor = true;
            this.checkEditCustomTagline.Properties.Caption = "Use customized Tagline text:";
            this.checkEditCustomTagline.Size = new System.Drawing.Size(366, 19);
            this.checkEditCustomTagline.SuperTip = new DevExpress.Utils.SuperToolTip();
            this.checkEditCustomTagline.SuperTip.Items.Add(new DevExpress.Utils.ToolTipItem() { Text = "Override the default Dorsaren Tagline text that goes in the footer of your outgoing messages when you use public tags." });
            this.checkEditCustomTagline.TabIndex = 9;
            this.checkEditCustomTagline.CheckedChanged += new System.EventHandler(this.checkEditCustomTagline_CheckedChanged);
            // 
            // checkEditAllTravelingTagsRemoved
            // 
            this.checkEditAllTravelingTagsRemoved.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.checkEditAllTravelingTagsRemoved.Location = new System.Drawing.Point(16, 215);
            this.checkEditAllTravelingTagsRemoved.Name = "checkEditAllTravelingTagsRemoved";
            this.checkEditAllTravelingTagsRemoved.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.checkEditAllTravelingTagsRemoved.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.checkEditAllTravelingTagsRemoved.Properties.Appearance.Options.UseFont = true;
            this.checkEditAllTravelingTagsRemoved.Properties.Appearance.Options.UseForeColor = true;
            this.checkEditAllTravelingTagsRemoved.Properties.Caption = "Do not allow any tags to travel by default";
            this.checkEditAllTravelingTagsRemoved.Size = new System.Drawing.Size(366, 19);
            this.checkEditAllTravelingTagsRemoved.SuperTip = new DevExpress.Utils.SuperToolTip();
            this.checkEditAllTravelingTagsRemoved.SuperTip.Items.Add(new DevExpress.Utils.ToolTipItem() { Text = resources.GetString("toolTipItem21.Text") });
            this.checkEditAllTravelingTagsRemoved.TabIndex = 8;
            this.checkEditAllTravelingTagsRemoved.EditValueChanged += new System.EventHandler(this.SettingChanged);
            // 
            // checkEditTextTaglineRemoved
            // 
            this.checkEditTextTaglineRemoved.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.checkEditTextTaglineRemoved.Location = new System.Drawing.Point(16, 175);
            this.checkEditTextTaglineRemoved.Name = "checkEditTextTaglineRemoved";
            this.checkEditTextTaglineRemoved.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.checkEditTextTaglineRemoved.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.checkEditTextTaglineRemoved.Properties.Appearance.Options.UseFont = true;
            this.checkEditTextTaglineRemoved.Properties.Appearance.Options.UseForeColor = true;
            this.checkEditTextTaglineRemoved.Properties.Caption = "Remove Tagline text";
            this.checkEditTextTaglineRemoved.Size = new System.Drawing.Size(366, 19);
            this.checkEditTextTaglineRemoved.SuperTip = new DevExpress.Utils.SuperToolTip();
            this.checkEditTextTaglineRemoved.SuperTip.Items.Add(new DevExpress.Utils.ToolTipItem() { Text = "This removes the Tagline text from the footer of your outgoing messages - public tags will still travel with the message but may be stripped out by some email servers." });
            this.checkEditTextTaglineRemoved.TabIndex = 6;
            this.checkEditTextTaglineRemoved.CheckedChanged += new System.EventHandler(this.checkEditTaglineRemoved_CheckedChanged);
            // 
            // checkEditTagPrivateByDefault
            // 
            this.checkEditTagPrivateByDefault.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.checkEditTagPrivateByDefault.Location = new System.Drawing.Point(16, 115);
            this.checkEditTagPrivateByDefault.Name = "checkEditTagPrivateByDefault";
            this.checkEditTagPrivateByDefault.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.checkEditTagPrivateByDefault.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.checkEditTagPrivateByDefault.Properties.Appearance.Options.UseFont = true;
            this.checkEditTagPrivateByDefault.Properties.Appearance.Options.UseForeColor = true;
            this.checkEditTagPrivateByDefault.Properties.Caption = "Set new tags as Private by default";
            this.checkEditTagPrivateByDefault.Size = new System.Drawing.Size(366, 19);
            this.checkEditTagPrivateByDefault.SuperTip = new DevExpress.Utils.SuperToolTip();
            this.checkEditTagPrivateByDefault.SuperTip.Items.Add(new DevExpress.Utils.ToolTipItem() { Text = "Tags are public by default which means they can travel with email to help others, and so that replies come backed tagged" });
            this.checkEditTagPrivateByDefault.TabIndex = 4;
            this.checkEditTagPrivateByDefault.CheckedChanged += new System.EventHandler(this.SettingChanged);
            // 
            // checkEditIgnoreOPTs
            // 
            this.checkEditIgnoreOPTs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.checkEditIgnoreOPTs.Location = new System.Drawing.Point(16, 75);
            this.checkEditIgnoreOPTs.Name = "checkEditIgnoreOPTs";
            this.checkEditIgnoreOPTs.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.checkEditIgnoreOPTs.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.checkEditIgnoreOPTs.Properties.Appearance.Options.UseFont = true;
            this.checkEditIgnoreOPTs.Properties.Appearance.Options.UseForeColor = true;
            this.checkEditIgnoreOPTs.Properties.Caption = "Ignore Other People\'s Tags";
            this.checkEditIgnoreOPTs.Size = new System.Drawing.Size(366, 19);
            this.checkEditIgnoreOPTs.SuperTip = new DevExpress.Utils.SuperToolTip();
            this.checkEditIgnoreOPTs.SuperTip.Items.Add(new DevExpress.Utils.ToolTipItem() { Text = "Do not save unrecognized tags on incoming messages in the Other People\'s Tags " +
                "collection" });
            this.checkEditIgnoreOPTs.TabIndex = 2;
            this.checkEditIgnoreOPTs.CheckedChanged += new System.EventHandler(this.SettingChanged);
            // 
            // panelAppSettings
            // 
            this.panelAppSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelAppSettings.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelAppSettings.Appearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.panelAppSettings.Appearance.Options.UseBackColor = true;
            this.panelAppSettings.Appearance.Options.UseBorderColor = true;
            this.panelAppSettings.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelAppSettings.Controls.Add(this.dorsarenSimpleButtonAppOptions);
            this.panelAppSettings.Controls.Add(this.labelControlAppOptions);
            this.panelAppSettings.Location = new System.Drawing.Point(8, 2);
            this.panelAppSettings.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelAppSettings.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelAppSettings.Name = "panelAppSettings";
            this.panelAppSettings.Size = new System.Drawing.Size(377, 20);
            this.panelAppSettings.TabIndex = 105;
            // 
            // dorsarenSimpleButtonAppOptions
            // 
            this.dorsarenSimpleButtonAppOptions.AllowFocus = false;
            this.dorsarenSimpleButtonAppOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dorsarenSimpleButtonAppOptions.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.dorsarenSimpleButtonAppOptions.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dorsarenSimpleButtonAppOptions.Appearance.ForeColor = System.Drawing.Color.Black;
            this.dorsarenSimpleButtonAppOptions.Appearance.Options.UseBackColor = true;
            this.dorsarenSimpleButtonAppOptions.Appearance.Options.UseFont = true;
            this.dorsarenSimpleButtonAppOptions.Appearance.Options.UseForeColor = true;
            this.dorsarenSimpleButtonAppOptions.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.dorsarenSimpleButtonAppOptions.Image = global::Dorsaren.Properties.Resources.HelpButton16x16;
            this.dorsarenSimpleButtonAppOptions.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.dorsarenSimpleButtonAppOptions.Location = new System.Drawing.Point(357, 0);
            this.dorsarenSimpleButtonAppOptions.Name = "dorsarenSimpleButtonAppOptions";
            this.dorsarenSimpleButtonAppOptions.Size = new System.Drawing.Size(20, 20);
            this.dorsarenSimpleButtonAppOptions.SuperTip = new DevExpress.Utils.SuperToolTip();
            this.dorsarenSimpleButtonAppOptions.SuperTip.Items.Add(new DevExpress.Utils.ToolTipItem() { Text = "Get help with Application Options" });
            this.dorsarenSimpleButtonAppOptions.TabIndex = 67;
            this.dorsarenSimpleButtonAppOptions.ToolTip = "Delete Group";
            this.dorsarenSimpleButtonAppOptions.Click += new System.EventHandler(this.dorsarenSimpleButtonAppOptions_Click);
            // 
            // labelControlAppOptions
            // 
            this.labelControlAppOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControlAppOptions.Appearance.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelControlAppOptions.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControlAppOptions.Appearance.Options.UseFont = true;
            this.labelControlAppOptions.Appearance.Options.UseForeColor = true;
            this.labelControlAppOptions.Location = new System.Drawing.Point(7, 3);
            this.labelControlAppOptions.Name = "labelControlAppOptions";
            this.labelControlAppOptions.Size = new System.Drawing.Size(107, 14);
            this.labelControlAppOptions.TabIndex = 2;
            this.labelControlAppOptions.Text = "Application Options";
            // 
            // panelAttachmentMute
            // 
            this.panelAttachmentMute.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelAttachmentMute.Controls.Add(this.textEditAttachmentKeywords);
            this.panelAttachmentMute.Controls.Add(this.labelControlAttachKeywords);
            this.panelAttachmentMute.Controls.Add(this.checkEditAttachmentsReminder);
            this.panelAttachmentMute.Controls.Add(this.panelControlAttachmentHeader);
            this.panelAttachmentMute.Controls.Add(this.labelControlMoveMuted);
            this.panelAttachmentMute.Controls.Add(this.panelControlMutedMessagesHeader);
            this.panelAttachmentMute.Controls.Add(this.labelMutedFolderSelectFolder);
            this.panelAttachmentMute.Controls.Add(this.cmdMutedFolderSelectFolder);
            this.panelAttachmentMute.Location = new System.Drawing.Point(0, 879);
            this.panelAttachmentMute.Name = "panelAttachmentMute";
            this.panelAttachmentMute.Size = new System.Drawing.Size(426, 160);
            this.panelAttachmentMute.TabIndex = 144;
            // 
            // textEditAttachmentKeywords
            // 
            this.textEditAttachmentKeywords.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textEditAttachmentKeywords.EditValue = "attached,attachment ,attaching";
            this.textEditAttachmentKeywords.Location = new System.Drawing.Point(36, 70);
            this.textEditAttachmentKeywords.Name = "textEditAttachmentKeywords";
            this.textEditAttachmentKeywords.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.textEditAttachmentKeywords.Properties.Appearance.Options.UseForeColor = true;
            this.textEditAttachmentKeywords.Size = new System.Drawing.Size(295, 20);
            this.textEditAttachmentKeywords.SuperTip = new DevExpress.Utils.SuperToolTip();
            this.textEditAttachmentKeywords.SuperTip.Items.Add(new DevExpress.Utils.ToolTipItem() { Text = resources.GetString("toolTipItem26.Text") });
            this.textEditAttachmentKeywords.TabIndex = 125;
            this.textEditAttachmentKeywords.EditValueChanged += new System.EventHandler(this.SettingChanged);
            this.textEditAttachmentKeywords.Leave += new System.EventHandler(this.textEditAttachmentKeywords_Leave);
            // 
            // labelControlAttachKeywords
            // 
            this.labelControlAttachKeywords.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelControlAttachKeywords.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.labelControlAttachKeywords.Appearance.Options.UseFont = true;
            this.labelControlAttachKeywords.Appearance.Options.UseForeColor = true;
            this.labelControlAttachKeywords.Location = new System.Drawing.Point(37, 53);
            this.labelControlAttachKeywords.Name = "labelControlAttachKeywords";
            this.labelControlAttachKeywords.Size = new System.Drawing.Size(266, 13);
            this.labelControlAttachKeywords.TabIndex = 126;
            this.labelControlAttachKeywords.Text = "Keywords that suggest email should have attachments:";
            // 
            // checkEditAttachmentsReminder
            // 
            this.checkEditAttachmentsReminder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.checkEditAttachmentsReminder.Location = new System.Drawing.Point(16, 30);
            this.checkEditAttachmentsReminder.Name = "checkEditAttachmentsReminder";
            this.checkEditAttachmentsReminder.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.checkEditAttachmentsReminder.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.checkEditAttachmentsReminder.Properties.Appearance.Options.UseFont = true;
            this.checkEditAttachmentsReminder.Properties.Appearance.Options.UseForeColor = true;
            this.checkEditAttachmentsReminder.Properties.Caption = "Check for missing attachments when sending email";
            this.checkEditAttachmentsReminder.Size = new System.Drawing.Size(353, 19);
            this.checkEditAttachmentsReminder.SuperTip = new DevExpress.Utils.SuperToolTip();
            this.checkEditAttachmentsReminder.SuperTip.Items.Add(new DevExpress.Utils.ToolTipItem() { Text = "This feature reminds you to attach files when you send email with certain keyword" +
                "s and no attachments" });
            this.checkEditAttachmentsReminder.TabIndex = 124;
            this.checkEditAttachmentsReminder.CheckedChanged += new System.EventHandler(this.SettingChanged);
            // 
            // panelControlAttachmentHeader
            // 
            this.panelControlAttachmentHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControlAttachmentHeader.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelControlAttachmentHeader.Appearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.panelControlAttachmentHeader.Appearance.Options.UseBackColor = true;
            this.panelControlAttachmentHeader.Appearance.Options.UseBorderColor = true;
            this.panelControlAttachmentHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelControlAttachmentHeader.Controls.Add(this.dorsarenSimpleButtonReminder);
            this.panelControlAttachmentHeader.Controls.Add(this.labelControlAttachmentReminder);
            this.panelControlAttachmentHeader.Location = new System.Drawing.Point(8, 4);
            this.panelControlAttachmentHeader.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControlAttachmentHeader.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControlAttachmentHeader.Name = "panelControlAttachmentHeader";
            this.panelControlAttachmentHeader.Size = new System.Drawing.Size(377, 20);
            this.panelControlAttachmentHeader.TabIndex = 31;
            // 
            // dorsarenSimpleButtonReminder
            // 
            this.dorsarenSimpleButtonReminder.AllowFocus = false;
            this.dorsarenSimpleButtonReminder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dorsarenSimpleButtonReminder.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.dorsarenSimpleButtonReminder.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dorsarenSimpleButtonReminder.Appearance.ForeColor = System.Drawing.Color.Black;
            this.dorsarenSimpleButtonReminder.Appearance.Options.UseBackColor = true;
            this.dorsarenSimpleButtonReminder.Appearance.Options.UseFont = true;
            this.dorsarenSimpleButtonReminder.Appearance.Options.UseForeColor = true;
            this.dorsarenSimpleButtonReminder.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.dorsarenSimpleButtonReminder.Image = global::Dorsaren.Properties.Resources.HelpButton16x16;
            this.dorsarenSimpleButtonReminder.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.dorsarenSimpleButtonReminder.Location = new System.Drawing.Point(357, 0);
            this.dorsarenSimpleButtonReminder.Name = "dorsarenSimpleButtonReminder";
            this.dorsarenSimpleButtonReminder.Size = new System.Drawing.Size(20, 20);
            this.dorsarenSimpleButtonReminder.SuperTip = new DevExpress.Utils.SuperToolTip();
            this.dorsarenSimpleButtonReminder.SuperTip.Items.Add(new DevExpress.Utils.ToolTipItem() { Text = "Get help for the Attachment Reminder" });
            this.dorsarenSimpleButtonReminder.TabIndex = 65;
            this.dorsarenSimpleButtonReminder.ToolTip = "Delete Group";
            this.dorsarenSimpleButtonReminder.Click += new System.EventHandler(this.dorsarenSimpleButtonReminder_Click);
            // 
            // labelControlAttachmentReminder
            // 
            this.labelControlAttachmentReminder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControlAttachmentReminder.Appearance.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelControlAttachmentReminder.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControlAttachmentReminder.Appearance.Options.UseFont = true;
            this.labelControlAttachmentReminder.Appearance.Options.UseForeColor = true;
            this.labelControlAttachmentReminder.AutoEllipsis = true;
            this.labelControlAttachmentReminder.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControlAttachmentReminder.Location = new System.Drawing.Point(7, 3);
            this.labelControlAttachmentReminder.Name = "labelControlAttachmentReminder";
            this.labelControlAttachmentReminder.Size = new System.Drawing.Size(344, 15);
            this.labelControlAttachmentReminder.TabIndex = 0;
            this.labelControlAttachmentReminder.Text = "Attachment Reminder";
            // 
            // labelControlMoveMuted
            // 
            this.labelControlMoveMuted.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelControlMoveMuted.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.labelControlMoveMuted.Appearance.Options.UseFont = true;
            this.labelControlMoveMuted.Appearance.Options.UseForeColor = true;
            this.labelControlMoveMuted.Location = new System.Drawing.Point(16, 138);
            this.labelControlMoveMuted.Name = "labelControlMoveMuted";
            this.labelControlMoveMuted.Size = new System.Drawing.Size(126, 13);
            this.labelControlMoveMuted.TabIndex = 130;
            this.labelControlMoveMuted.Text = "Move muted messages to:";
            // 
            // panelControlMutedMessagesHeader
            // 
            this.panelControlMutedMessagesHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControlMutedMessagesHeader.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelControlMutedMessagesHeader.Appearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.panelControlMutedMessagesHeader.Appearance.Options.UseBackColor = true;
            this.panelControlMutedMessagesHeader.Appearance.Options.UseBorderColor = true;
            this.panelControlMutedMessagesHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelControlMutedMessagesHeader.Controls.Add(this.dorsarenSimpleButtonMute);
            this.panelControlMutedMessagesHeader.Controls.Add(this.labelControlMuteConversationHeader);
            this.panelControlMutedMessagesHeader.Location = new System.Drawing.Point(8, 104);
            this.panelControlMutedMessagesHeader.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControlMutedMessagesHeader.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControlMutedMessagesHeader.Name = "panelControlMutedMessagesHeader";
            this.panelControlMutedMessagesHeader.Size = new System.Drawing.Size(377, 20);
            this.panelControlMutedMessagesHeader.TabIndex = 129;
            // 
            // dorsarenSimpleButtonMute
            // 
            this.dorsarenSimpleButtonMute.AllowFocus = false;
            this.dorsarenSimpleButtonMute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dorsarenSimpleButtonMute.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.dorsarenSimpleButtonMute.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dorsarenSimpleButtonMute.Appearance.ForeColor = System.Drawing.Color.Black;
            this.dorsarenSimpleButtonMute.Appearance.Options.UseBackColor = true;
            this.dorsarenSimpleButtonMute.Appearance.Options.UseFont = true;
            this.dorsarenSimpleButtonMute.Appearance.Options.UseForeColor = true;
            this.dorsarenSimpleButtonMute.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.dorsarenSimpleButtonMute.Image = global::Dorsaren.Properties.Resources.HelpButton16x16;
            this.dorsarenSimpleButtonMute.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.dorsarenSimpleButtonMute.Location = new System.Drawing.Point(357, 0);
            this.dorsarenSimpleButtonMute.Name = "dorsarenSimpleButtonMute";
            this.dorsarenSimpleButtonMute.Size = new System.Drawing.Size(20, 20);
            this.dorsarenSimpleButtonMute.SuperTip = new DevExpress.Utils.SuperToolTip();
            this.dorsarenSimpleButtonMute.SuperTip.Items.Add(new DevExpress.Utils.ToolTipItem() { Text = "Get help for the Attachment Reminder" });
            this.dorsarenSimpleButtonMute.TabIndex = 66;
            this.dorsarenSimpleButtonMute.ToolTip = "Delete Group";
            this.dorsarenSimpleButtonMute.Click += new System.EventHandler(this.dorsarenSimpleButtonMute_Click);
            // 
            // labelControlMuteConversationHeader
            // 
            this.labelControlMuteConversationHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControlMuteConversationHeader.Appearance.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelControlMuteConversationHeader.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControlMuteConversationHeader.Appearance.Options.UseFont = true;
            this.labelControlMuteConversationHeader.Appearance.Options.UseForeColor = true;
            this.labelControlMuteConversationHeader.Location = new System.Drawing.Point(7, 3);
            this.labelControlMuteConversationHeader.Name = "labelControlMuteConversationHeader";
            this.labelControlMuteConversationHeader.Size = new System.Drawing.Size(105, 14);
            this.labelControlMuteConversationHeader.TabIndex = 0;
            this.labelControlMuteConversationHeader.Text = "Mute Conversation";
            // 
            // labelMutedFolderSelectFolder
            // 
            this.labelMutedFolderSelectFolder.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelMutedFolderSelectFolder.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelMutedFolderSelectFolder.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelMutedFolderSelectFolder.Appearance.Options.UseBackColor = true;
            this.labelMutedFolderSelectFolder.Appearance.Options.UseFont = true;
            this.labelMutedFolderSelectFolder.Appearance.Options.UseForeColor = true;
            this.labelMutedFolderSelectFolder.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelMutedFolderSelectFolder.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.labelMutedFolderSelectFolder.Location = new System.Drawing.Point(148, 134);
            this.labelMutedFolderSelectFolder.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.labelMutedFolderSelectFolder.LookAndFeel.UseDefaultLookAndFeel = false;
            this.labelMutedFolderSelectFolder.Name = "labelMutedFolderSelectFolder";
            this.labelMutedFolderSelectFolder.Padding = new System.Windows.Forms.Padding(3);
            this.labelMutedFolderSelectFolder.Size = new System.Drawing.Size(209, 21);
            this.labelMutedFolderSelectFolder.TabIndex = 127;
            this.labelMutedFolderSelectFolder.Text = "Select a Folder...";
            this.labelMutedFolderSelectFolder.TextChanged += new System.EventHandler(this.SettingChanged);
            // 
            // cmdMutedFolderSelectFolder
            // 
            this.cmdMutedFolderSelectFolder.Location = new System.Drawing.Point(356, 134);
            this.cmdMutedFolderSelectFolder.Name = "cmdMutedFolderSelectFolder";
            this.cmdMutedFolderSelectFolder.Size = new System.Drawing.Size(21, 21);
            this.cmdMutedFolderSelectFolder.TabIndex = 128;
            this.cmdMutedFolderSelectFolder.Text = "...";
            this.cmdMutedFolderSelectFolder.Click += new System.EventHandler(this.cmdMoveMutedSelectFolder_Click);
            // 
            // labelControlConvViewerSC
            // 
            this.labelControlConvViewerSC.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelControlConvViewerSC.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.labelControlConvViewerSC.Appearance.Options.UseFont = true;
            this.labelControlConvViewerSC.Appearance.Options.UseForeColor = true;
            this.labelControlConvViewerSC.Location = new System.Drawing.Point(188, 33);
            this.labelControlConvViewerSC.Name = "labelControlConvViewerSC";
            this.labelControlConvViewerSC.Size = new System.Drawing.Size(106, 13);
            this.labelControlConvViewerSC.TabIndex = 100;
            this.labelControlConvViewerSC.Text = "Conversation Reader:";
            // 
            // cboConversation
            // 
            this.cboConversation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboConversation.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cboConversation.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.cboConversation.FormattingEnabled = true;
            this.cboConversation.Location = new System.Drawing.Point(186, 49);
            this.cboConversation.Name = "cboConversation";
            this.cboConversation.Size = new System.Drawing.Size(115, 21);
            this.cboConversation.TabIndex = 1;
            this.cboConversation.SelectedIndexChanged += new System.EventHandler(this.cboConversation_SelectedIndexChanged);
            // 
            // keyboardShortcutsHeader
            // 
            this.keyboardShortcutsHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.keyboardShortcutsHeader.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.keyboardShortcutsHeader.Appearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.keyboardShortcutsHeader.Appearance.Options.UseBackColor = true;
            this.keyboardShortcutsHeader.Appearance.Options.UseBorderColor = true;
            this.keyboardShortcutsHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.keyboardShortcutsHeader.Controls.Add(this.dorsarenSimpleButtonHelpKeyboard);
            this.keyboardShortcutsHeader.Controls.Add(this.labelControlShortCuts);
            this.keyboardShortcutsHeader.Location = new System.Drawing.Point(8, 8);
            this.keyboardShortcutsHeader.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.keyboardShortcutsHeader.LookAndFeel.UseDefaultLookAndFeel = false;
            this.keyboardShortcutsHeader.Name = "keyboardShortcutsHeader";
            this.keyboardShortcutsHeader.Size = new System.Drawing.Size(377, 20);
            this.keyboardShortcutsHeader.TabIndex = 29;
            // 
            // dorsarenSimpleButtonHelpKeyboard
            // 
            this.dorsarenSimpleButtonHelpKeyboard.AllowFocus = false;
            this.dorsarenSimpleButtonHelpKeyboard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dorsarenSimpleButtonHelpKeyboard.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.dorsarenSimpleButtonHelpKeyboard.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dorsarenSimpleButtonHelpKeyboard.Appearance.ForeColor = System.Drawing.Color.Black;
            this.dorsarenSimpleButtonHelpKeyboard.Appearance.Options.UseBackColor = true;
            this.dorsarenSimpleButtonHelpKeyboard.Appearance.Options.UseFont = true;
            this.dorsarenSimpleButtonHelpKeyboard.Appearance.Options.UseForeColor = true;
            this.dorsarenSimpleButtonHelpKeyboard.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.dorsarenSimpleButtonHelpKeyboard.Image = global::Dorsaren.Properties.Resources.HelpButton16x16;
            this.dorsarenSimpleButtonHelpKeyboard.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.dorsarenSimpleButtonHelpKeyboard.Location = new System.Drawing.Point(357, 0);
            this.dorsarenSimpleButtonHelpKeyboard.Name = "dorsarenSimpleButtonHelpKeyboard";
            this.dorsarenSimpleButtonHelpKeyboard.Size = new System.Drawing.Size(20, 20);
            this.dorsarenSimpleButtonHelpKeyboard.SuperTip = new DevExpress.Utils.SuperToolTip();
            this.dorsarenSimpleButtonHelpKeyboard.SuperTip.Items.Add(new DevExpress.Utils.ToolTipItem() { Text = "Get help with Keyboard Shortcuts" });
            this.dorsarenSimpleButtonHelpKeyboard.TabIndex = 68;
            this.dorsarenSimpleButtonHelpKeyboard.ToolTip = "Delete Group";
            this.dorsarenSimpleButtonHelpKeyboard.Click += new System.EventHandler(this.dorsarenSimpleButtonHelpKeyboard_Click);
            // 
            // labelControlShortCuts
            // 
            this.labelControlShortCuts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControlShortCuts.Appearance.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelControlShortCuts.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControlShortCuts.Appearance.Options.UseFont = true;
            this.labelControlShortCuts.Appearance.Options.UseForeColor = true;
            this.labelControlShortCuts.Location = new System.Drawing.Point(7, 3);
            this.labelControlShortCuts.Name = "labelControlShortCuts";
            this.labelControlShortCuts.Size = new System.Drawing.Size(109, 14);
            this.labelControlShortCuts.TabIndex = 0;
            this.labelControlShortCuts.Text = "Keyboard Shortcuts";
            // 
            // labelControlToolbarSC
            // 
            this.labelControlToolbarSC.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelControlToolbarSC.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.labelControlToolbarSC.Appearance.Options.UseFont = true;
            this.labelControlToolbarSC.Appearance.Options.UseForeColor = true;
            this.labelControlToolbarSC.Location = new System.Drawing.Point(19, 33);
            this.labelControlToolbarSC.Name = "labelControlToolbarSC";
            this.labelControlToolbarSC.Size = new System.Drawing.Size(84, 13);
            this.labelControlToolbarSC.TabIndex = 31;
            this.labelControlToolbarSC.Text = "Dorsaren Tagger:";
            // 
            // labelControlFilterSC
            // 
            this.labelControlFilterSC.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelControlFilterSC.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.labelControlFilterSC.Appearance.Options.UseFont = true;
            this.labelControlFilterSC.Appearance.Options.UseForeColor = true;
            this.labelControlFilterSC.Location = new System.Drawing.Point(188, 75);
            this.labelControlFilterSC.Name = "labelControlFilterSC";
            this.labelControlFilterSC.Size = new System.Drawing.Size(49, 13);
            this.labelControlFilterSC.TabIndex = 32;
            this.labelControlFilterSC.Text = "Tag Filter:";
            // 
            // labelControlSearchSC
            // 
            this.labelControlSearchSC.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelControlSearchSC.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.labelControlSearchSC.Appearance.Options.UseFont = true;
            this.labelControlSearchSC.Appearance.Options.UseForeColor = true;
            this.labelControlSearchSC.Location = new System.Drawing.Point(19, 75);
            this.labelControlSearchSC.Name = "labelControlSearchSC";
            this.labelControlSearchSC.Size = new System.Drawing.Size(83, 13);
            this.labelControlSearchSC.TabIndex = 33;
            this.labelControlSearchSC.Text = "Dorsaren Search:";
            // 
            // cboTagger
            // 
            this.cboTagger.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTagger.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cboTagger.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.cboTagger.FormattingEnabled = true;
            this.cboTagger.Location = new System.Drawing.Point(17, 49);
            this.cboTagger.Name = "cboTagger";
            this.cboTagger.Size = new System.Drawing.Size(115, 21);
            this.cboTagger.TabIndex = 0;
            this.cboTagger.SelectedIndexChanged += new System.EventHandler(this.cboTagger_SelectedIndexChanged);
            // 
            // cboFilter
            // 
            this.cboFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFilter.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cboFilter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.cboFilter.FormattingEnabled = true;
            this.cboFilter.Location = new System.Drawing.Point(186, 91);
            this.cboFilter.Name = "cboFilter";
            this.cboFilter.Size = new System.Drawing.Size(115, 21);
            this.cboFilter.TabIndex = 3;
            this.cboFilter.SelectedIndexChanged += new System.EventHandler(this.cboFilter_SelectedIndexChanged);
            // 
            // cboSearch
            // 
            this.cboSearch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSearch.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cboSearch.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.cboSearch.FormattingEnabled = true;
            this.cboSearch.Location = new System.Drawing.Point(17, 91);
            this.cboSearch.Name = "cboSearch";
            this.cboSearch.Size = new System.Drawing.Size(115, 21);
            this.cboSearch.TabIndex = 2;
            this.cboSearch.SelectedIndexChanged += new System.EventHandler(this.cboSearch_SelectedIndexChanged);
            // 
            // panelNotifications
            // 
            this.panelNotifications.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelNotifications.Controls.Add(this.checkEditAskToSkipExchangeSmtpAddresses);
            this.panelNotifications.Controls.Add(this.checkEditTagConversation);
            this.panelNotifications.Controls.Add(this.checkEditShowModifyGroupTagsPrompt);
            this.panelNotifications.Controls.Add(this.checkEditShowDeleteTagPrompt);
            this.panelNotifications.Controls.Add(this.checkEditShowTagEditorForNewTag);
            this.panelNotifications.Controls.Add(this.checkEditCreateNewTags);
            this.panelNotifications.Controls.Add(this.checkEditShowHintForRssFeedCopy);
            this.panelNotifications.Controls.Add(this.checkEditUpdateContentOnTagDelete);
            this.panelNotifications.Controls.Add(this.checkEditUpdateContentOnTagRename);
            this.panelNotifications.Controls.Add(this.checkEditHintToAddSubscription);
            this.panelNotifications.Controls.Add(this.checkEditMessageHasTagsOnSend);
            this.panelNotifications.Controls.Add(this.panelNotificationsHeader);
            this.panelNotifications.Location = new System.Drawing.Point(0, 1047);
            this.panelNotifications.Name = "panelNotifications";
            this.panelNotifications.Size = new System.Drawing.Size(426, 254);
            this.panelNotifications.TabIndex = 143;
            // 
            // checkEditAskToSkipExchangeSmtpAddresses
            // 
            this.checkEditAskToSkipExchangeSmtpAddresses.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.checkEditAskToSkipExchangeSmtpAddresses.Location = new System.Drawing.Point(16, 230);
            this.checkEditAskToSkipExchangeSmtpAddresses.Name = "checkEditAskToSkipExchangeSmtpAddresses";
            this.checkEditAskToSkipExchangeSmtpAddresses.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.checkEditAskToSkipExchangeSmtpAddresses.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.checkEditAskToSkipExchangeSmtpAddresses.Properties.Appearance.Options.UseFont = true;
            this.checkEditAskToSkipExchangeSmtpAddresses.Properties.Appearance.Options.UseForeColor = true;
            this.checkEditAskToSkipExchangeSmtpAddresses.Properties.Caption = "Ask if I want to request Internet email addresses from Exchange";
            this.checkEditAskToSkipExchangeSmtpAddresses.Size = new System.Drawing.Size(363, 19);
            this.checkEditAskToSkipExchangeSmtpAddresses.SuperTip = new DevExpress.Utils.SuperToolTip();
            this.checkEditAskToSkipExchangeSmtpAddresses.SuperTip.Items.Add(new DevExpress.Utils.ToolTipItem() { Text = resources.GetString("toolTipItem31.Text") });
            this.checkEditAskToSkipExchangeSmtpAddresses.TabIndex = 31;
            this.checkEditAskToSkipExchangeSmtpAddresses.CheckedChanged += new System.EventHandler(this.checkEditAskToSkipExchangeSmtpAddresses_CheckedChanged);
        }
    }
}
