using System;

namespace Dorsaren.Forms.Config
{
    public partial class SettingsPage
    {
        private void InitializeComponentPart2()
        {
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsPage));
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem11 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem12 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip18 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem18 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem13 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip14 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem14 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip15 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem15 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip16 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem16 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip19 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem19 = new DevExpress.Utils.ToolTipItem();
            toolTipItem7.Text = "Dorsaren uses this folder to populate the list of contacts in the Contacts Bar, and add new contacts";
            superToolTip7.Items.Add(toolTipItem7);
            this.labelControlContactsInlineHelp.SuperTip = superToolTip7;
            this.labelControlContactsInlineHelp.TabIndex = 149;
            this.labelControlContactsInlineHelp.Text = "Select the Contacts folder to use in the Contact Bar";
            this.comboBoxContactsFolder.Location = new System.Drawing.Point(13, 353);
            this.comboBoxContactsFolder.Name = "comboBoxContactsFolder";
            this.comboBoxContactsFolder.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.comboBoxContactsFolder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxContactsFolder.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxContactsFolder.Size = new System.Drawing.Size(285, 20);
            this.comboBoxContactsFolder.TabIndex = 148;
            this.comboBoxContactsFolder.SelectedIndexChanged += new System.EventHandler(this.comboBoxContactsFolder_SelectedIndexChanged);
            this.panelControlContactsHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControlContactsHeader.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelControlContactsHeader.Appearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.panelControlContactsHeader.Appearance.Options.UseBackColor = true;
            this.panelControlContactsHeader.Appearance.Options.UseBorderColor = true;
            this.panelControlContactsHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelControlContactsHeader.Controls.Add(this.dorsarenSimpleButtonHelpContacts);
            this.panelControlContactsHeader.Controls.Add(this.labelContacts);
            this.panelControlContactsHeader.Location = new System.Drawing.Point(7, 311);
            this.panelControlContactsHeader.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControlContactsHeader.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControlContactsHeader.Name = "panelControlContactsHeader";
            this.panelControlContactsHeader.Size = new System.Drawing.Size(377, 20);
            this.panelControlContactsHeader.TabIndex = 70;
            // 
            // dorsarenSimpleButtonHelpContacts
            // 
            this.dorsarenSimpleButtonHelpContacts.AllowFocus = false;
            this.dorsarenSimpleButtonHelpContacts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dorsarenSimpleButtonHelpContacts.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.dorsarenSimpleButtonHelpContacts.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dorsarenSimpleButtonHelpContacts.Appearance.ForeColor = System.Drawing.Color.Black;
            this.dorsarenSimpleButtonHelpContacts.Appearance.Options.UseBackColor = true;
            this.dorsarenSimpleButtonHelpContacts.Appearance.Options.UseFont = true;
            this.dorsarenSimpleButtonHelpContacts.Appearance.Options.UseForeColor = true;
            this.dorsarenSimpleButtonHelpContacts.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.dorsarenSimpleButtonHelpContacts.Image = global::Dorsaren.Properties.Resources.HelpButton16x16;
            this.dorsarenSimpleButtonHelpContacts.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.dorsarenSimpleButtonHelpContacts.Location = new System.Drawing.Point(357, 0);
            this.dorsarenSimpleButtonHelpContacts.Name = "dorsarenSimpleButtonHelpContacts";
            this.dorsarenSimpleButtonHelpContacts.Size = new System.Drawing.Size(20, 20);
            toolTipItem8.Text = "Get help with using Contacts folders";
            superToolTip8.Items.Add(toolTipItem8);
            this.dorsarenSimpleButtonHelpContacts.SuperTip = superToolTip8;
            this.dorsarenSimpleButtonHelpContacts.TabIndex = 69;
            this.dorsarenSimpleButtonHelpContacts.Click += new System.EventHandler(this.dorsarenSimpleButtonHelpContacts_Click);
            // 
            // labelContacts
            // 
            this.labelContacts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelContacts.Appearance.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelContacts.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelContacts.Appearance.Options.UseFont = true;
            this.labelContacts.Appearance.Options.UseForeColor = true;
            this.labelContacts.Location = new System.Drawing.Point(7, 3);
            this.labelContacts.Name = "labelContacts";
            this.labelContacts.Size = new System.Drawing.Size(87, 14);
            this.labelContacts.TabIndex = 0;
            this.labelContacts.Text = "Contacts Folder";
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.AutoEllipsis = true;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl1.Location = new System.Drawing.Point(13, 253);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(376, 18);
            toolTipItem6.Text = resources.GetString("toolTipItem6.Text");
            superToolTip9.Items.Add(toolTipItem6);
            this.labelControl1.SuperTip = superToolTip9;
            this.labelControl1.TabIndex = 147;
            this.labelControl1.Text = "Select mail folders to monitor for post-sending tag processing:";
            
            // 
            // cmdWatchSentFoldersConfig
            // 
            this.cmdWatchSentFoldersConfig.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cmdWatchSentFoldersConfig.Appearance.Options.UseFont = true;
            this.cmdWatchSentFoldersConfig.Location = new System.Drawing.Point(13, 272);
            this.cmdWatchSentFoldersConfig.Name = "cmdWatchSentFoldersConfig";
            this.cmdWatchSentFoldersConfig.Size = new System.Drawing.Size(147, 23);
            toolTipItem11.Text = "Specify folders to monitor for sent mail";
            superToolTip11.Items.Add(toolTipItem11);
            this.cmdWatchSentFoldersConfig.SuperTip = superToolTip11;
            this.cmdWatchSentFoldersConfig.TabIndex = 146;
            this.cmdWatchSentFoldersConfig.Text = "Sent Items Mail Folders...";
            this.cmdWatchSentFoldersConfig.Click += new System.EventHandler(this.cmdWatchSentFoldersConfig_Click);
            // 
            // pictureBoxTwitter
            // 
            this.pictureBoxTwitter.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxTwitter.Image")));
            this.pictureBoxTwitter.Location = new System.Drawing.Point(9, 26);
            this.pictureBoxTwitter.Name = "pictureBoxTwitter";
            this.pictureBoxTwitter.Size = new System.Drawing.Size(60, 60);
            this.pictureBoxTwitter.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxTwitter.TabIndex = 123;
            this.pictureBoxTwitter.TabStop = false;
            // 
            // textTwitterPWD
            // 
            this.textTwitterPWD.Location = new System.Drawing.Point(186, 64);
            this.textTwitterPWD.Name = "textTwitterPWD";
            this.textTwitterPWD.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.textTwitterPWD.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.textTwitterPWD.Properties.Appearance.Options.UseFont = true;
            this.textTwitterPWD.Properties.Appearance.Options.UseForeColor = true;
            this.textTwitterPWD.Properties.PasswordChar = '*';
            this.textTwitterPWD.Size = new System.Drawing.Size(155, 20);
            this.textTwitterPWD.TabIndex = 121;
            this.textTwitterPWD.EditValueChanged += new System.EventHandler(this.SettingChanged);
            // 
            // labelControlSpecFolders
            // 
            this.labelControlSpecFolders.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControlSpecFolders.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelControlSpecFolders.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.labelControlSpecFolders.Appearance.Options.UseFont = true;
            this.labelControlSpecFolders.Appearance.Options.UseForeColor = true;
            this.labelControlSpecFolders.AutoEllipsis = true;
            this.labelControlSpecFolders.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControlSpecFolders.Location = new System.Drawing.Point(13, 202);
            this.labelControlSpecFolders.Name = "labelControlSpecFolders";
            this.labelControlSpecFolders.Size = new System.Drawing.Size(376, 18);
            this.labelControlSpecFolders.TabIndex = 132;
            this.labelControlSpecFolders.Text = "Select mail folders to monitor for tag processing:";
            this.labelControlSpecFolders.ToolTip = "EM_Config_LabelControlSpecFolders_Tip";
            // 
            // labelControlTwitterPW
            // 
            this.labelControlTwitterPW.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelControlTwitterPW.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.labelControlTwitterPW.Appearance.Options.UseFont = true;
            this.labelControlTwitterPW.Appearance.Options.UseForeColor = true;
            this.labelControlTwitterPW.Location = new System.Drawing.Point(122, 65);
            this.labelControlTwitterPW.Name = "labelControlTwitterPW";
            this.labelControlTwitterPW.Size = new System.Drawing.Size(50, 13);
            this.labelControlTwitterPW.TabIndex = 120;
            this.labelControlTwitterPW.Text = "Password:";
            // 
            // panelControlTwitterHeader
            // 
            this.panelControlTwitterHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControlTwitterHeader.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelControlTwitterHeader.Appearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.panelControlTwitterHeader.Appearance.Options.UseBackColor = true;
            this.panelControlTwitterHeader.Appearance.Options.UseBorderColor = true;
            this.panelControlTwitterHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelControlTwitterHeader.Controls.Add(this.dorsarenSimpleButtonTwitter);
            this.panelControlTwitterHeader.Controls.Add(this.labelTwitterHeading);
            this.panelControlTwitterHeader.Location = new System.Drawing.Point(8, 3);
            this.panelControlTwitterHeader.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControlTwitterHeader.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControlTwitterHeader.Name = "panelControlTwitterHeader";
            this.panelControlTwitterHeader.Size = new System.Drawing.Size(377, 20);
            this.panelControlTwitterHeader.TabIndex = 122;
            // 
            // dorsarenSimpleButtonTwitter
            // 
            this.dorsarenSimpleButtonTwitter.AllowFocus = false;
            this.dorsarenSimpleButtonTwitter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dorsarenSimpleButtonTwitter.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.dorsarenSimpleButtonTwitter.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dorsarenSimpleButtonTwitter.Appearance.ForeColor = System.Drawing.Color.Black;
            this.dorsarenSimpleButtonTwitter.Appearance.Options.UseBackColor = true;
            this.dorsarenSimpleButtonTwitter.Appearance.Options.UseFont = true;
            this.dorsarenSimpleButtonTwitter.Appearance.Options.UseForeColor = true;
            this.dorsarenSimpleButtonTwitter.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.dorsarenSimpleButtonTwitter.Image = global::Dorsaren.Properties.Resources.HelpButton16x16;
            this.dorsarenSimpleButtonTwitter.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.dorsarenSimpleButtonTwitter.Location = new System.Drawing.Point(357, 0);
            this.dorsarenSimpleButtonTwitter.Name = "dorsarenSimpleButtonTwitter";
            this.dorsarenSimpleButtonTwitter.Size = new System.Drawing.Size(20, 20);
            toolTipItem5.Text = "Get help with Twitter Integration";
            superToolTip5.Items.Add(toolTipItem5);
            this.dorsarenSimpleButtonTwitter.SuperTip = superToolTip5;
            this.dorsarenSimpleButtonTwitter.TabIndex = 68;
            this.dorsarenSimpleButtonTwitter.ToolTip = "Delete Group";
            this.dorsarenSimpleButtonTwitter.Click += new System.EventHandler(this.dorsarenSimpleButtonTwitter_Click);
            // 
            // labelTwitterHeading
            // 
            this.labelTwitterHeading.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTwitterHeading.Appearance.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelTwitterHeading.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelTwitterHeading.Appearance.Options.UseFont = true;
            this.labelTwitterHeading.Appearance.Options.UseForeColor = true;
            this.labelTwitterHeading.Location = new System.Drawing.Point(7, 3);
            this.labelTwitterHeading.Name = "labelTwitterHeading";
            this.labelTwitterHeading.Size = new System.Drawing.Size(103, 14);
            this.labelTwitterHeading.TabIndex = 12;
            this.labelTwitterHeading.Text = "Twitter Integration";
            // 
            // textTwitterUID
            // 
            this.textTwitterUID.Location = new System.Drawing.Point(186, 36);
            this.textTwitterUID.Name = "textTwitterUID";
            this.textTwitterUID.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.textTwitterUID.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.textTwitterUID.Properties.Appearance.Options.UseFont = true;
            this.textTwitterUID.Properties.Appearance.Options.UseForeColor = true;
            this.textTwitterUID.Size = new System.Drawing.Size(155, 20);
            this.textTwitterUID.TabIndex = 119;
            this.textTwitterUID.EditValueChanged += new System.EventHandler(this.SettingChanged);
            // 
            // labelControlTwitterUser
            // 
            this.labelControlTwitterUser.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelControlTwitterUser.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.labelControlTwitterUser.Appearance.Options.UseFont = true;
            this.labelControlTwitterUser.Appearance.Options.UseForeColor = true;
            this.labelControlTwitterUser.Location = new System.Drawing.Point(83, 37);
            this.labelControlTwitterUser.Name = "labelControlTwitterUser";
            this.labelControlTwitterUser.Size = new System.Drawing.Size(89, 13);
            this.labelControlTwitterUser.TabIndex = 118;
            this.labelControlTwitterUser.Text = "Twitter Username:";
            // 
            // cmdWatchFoldersConfig
            // 
            this.cmdWatchFoldersConfig.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cmdWatchFoldersConfig.Appearance.Options.UseFont = true;
            this.cmdWatchFoldersConfig.Location = new System.Drawing.Point(13, 222);
            this.cmdWatchFoldersConfig.Name = "cmdWatchFoldersConfig";
            this.cmdWatchFoldersConfig.Size = new System.Drawing.Size(147, 23);
            toolTipItem12.Text = "Specify folders to monitor for incoming mail";
            superToolTip12.Items.Add(toolTipItem12);
            this.cmdWatchFoldersConfig.SuperTip = superToolTip12;
            this.cmdWatchFoldersConfig.TabIndex = 12;
            this.cmdWatchFoldersConfig.Text = "Incoming Mail Folders...";
            this.cmdWatchFoldersConfig.Click += new System.EventHandler(this.cmdWatchFoldersConfig_Click);
            // 
            // panelWatchHeader
            // 
            this.panelWatchHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelWatchHeader.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelWatchHeader.Appearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.panelWatchHeader.Appearance.Options.UseBackColor = true;
            this.panelWatchHeader.Appearance.Options.UseBorderColor = true;
            this.panelWatchHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelWatchHeader.Controls.Add(this.dorsarenSimpleButtonMonitorFolders);
            this.panelWatchHeader.Controls.Add(this.labelWatch);
            this.panelWatchHeader.Location = new System.Drawing.Point(8, 176);
            this.panelWatchHeader.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelWatchHeader.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelWatchHeader.Name = "panelWatchHeader";
            this.panelWatchHeader.Size = new System.Drawing.Size(377, 20);
            this.panelWatchHeader.TabIndex = 34;
            // 
            // dorsarenSimpleButtonMonitorFolders
            // 
            this.dorsarenSimpleButtonMonitorFolders.AllowFocus = false;
            this.dorsarenSimpleButtonMonitorFolders.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dorsarenSimpleButtonMonitorFolders.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.dorsarenSimpleButtonMonitorFolders.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dorsarenSimpleButtonMonitorFolders.Appearance.ForeColor = System.Drawing.Color.Black;
            this.dorsarenSimpleButtonMonitorFolders.Appearance.Options.UseBackColor = true;
            this.dorsarenSimpleButtonMonitorFolders.Appearance.Options.UseFont = true;
            this.dorsarenSimpleButtonMonitorFolders.Appearance.Options.UseForeColor = true;
            this.dorsarenSimpleButtonMonitorFolders.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.dorsarenSimpleButtonMonitorFolders.Image = global::Dorsaren.Properties.Resources.HelpButton16x16;
            this.dorsarenSimpleButtonMonitorFolders.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.dorsarenSimpleButtonMonitorFolders.Location = new System.Drawing.Point(357, 0);
            this.dorsarenSimpleButtonMonitorFolders.Name = "dorsarenSimpleButtonMonitorFolders";
            this.dorsarenSimpleButtonMonitorFolders.Size = new System.Drawing.Size(20, 20);
            toolTipItem4.Text = "Get help with monitoring folders";
            superToolTip4.Items.Add(toolTipItem4);
            this.dorsarenSimpleButtonMonitorFolders.SuperTip = superToolTip4;
            this.dorsarenSimpleButtonMonitorFolders.TabIndex = 69;
            this.dorsarenSimpleButtonMonitorFolders.ToolTip = "Delete Group";
            this.dorsarenSimpleButtonMonitorFolders.Click += new System.EventHandler(this.dorsarenSimpleButtonMonitorFolders_Click);
            // 
            // labelWatch
            // 
            this.labelWatch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelWatch.Appearance.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelWatch.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelWatch.Appearance.Options.UseFont = true;
            this.labelWatch.Appearance.Options.UseForeColor = true;
            this.labelWatch.Location = new System.Drawing.Point(7, 3);
            this.labelWatch.Name = "labelWatch";
            this.labelWatch.Size = new System.Drawing.Size(173, 14);
            this.labelWatch.TabIndex = 0;
            this.labelWatch.Text = "Outlook Mail Folders to Monitor";
            // 
            // labelMaxGroupSearchResults
            // 
            this.labelMaxGroupSearchResults.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelMaxGroupSearchResults.Appearance.Options.UseFont = true;
            this.labelMaxGroupSearchResults.Location = new System.Drawing.Point(229, 148);
            this.labelMaxGroupSearchResults.Name = "labelMaxGroupSearchResults";
            this.labelMaxGroupSearchResults.Size = new System.Drawing.Size(18, 13);
            this.labelMaxGroupSearchResults.TabIndex = 17;
            this.labelMaxGroupSearchResults.Text = "200";
            this.labelMaxGroupSearchResults.ToolTip = "The maximum number of results that will be returned when searching your Dorsaren" +
                " Groups";
            // 
            // labelControlMaxSearchGroups
            // 
            this.labelControlMaxSearchGroups.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelControlMaxSearchGroups.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.labelControlMaxSearchGroups.Appearance.Options.UseFont = true;
            this.labelControlMaxSearchGroups.Appearance.Options.UseForeColor = true;
            this.labelControlMaxSearchGroups.Location = new System.Drawing.Point(13, 148);
            this.labelControlMaxSearchGroups.Name = "labelControlMaxSearchGroups";
            this.labelControlMaxSearchGroups.Size = new System.Drawing.Size(167, 13);
            this.labelControlMaxSearchGroups.TabIndex = 16;
            this.labelControlMaxSearchGroups.Text = "Maximum Search Results (Groups):";
            // 
            // labelControlMaxSearchResults
            // 
            this.labelControlMaxSearchResults.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelControlMaxSearchResults.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.labelControlMaxSearchResults.Appearance.Options.UseFont = true;
            this.labelControlMaxSearchResults.Appearance.Options.UseForeColor = true;
            this.labelControlMaxSearchResults.Location = new System.Drawing.Point(13, 125);
            this.labelControlMaxSearchResults.Name = "labelControlMaxSearchResults";
            this.labelControlMaxSearchResults.Size = new System.Drawing.Size(170, 13);
            this.labelControlMaxSearchResults.TabIndex = 14;
            this.labelControlMaxSearchResults.Text = "Maximum Search Results (Outlook):";
            // 
            // localSearchMaxResults
            // 
            this.localSearchMaxResults.EditValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.localSearchMaxResults.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.localSearchMaxResults.Location = new System.Drawing.Point(207, 124);
            this.localSearchMaxResults.Name = "localSearchMaxResults";
            this.localSearchMaxResults.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.localSearchMaxResults.Properties.Appearance.Options.UseFont = true;
            this.localSearchMaxResults.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.localSearchMaxResults.Properties.Increment = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.localSearchMaxResults.Properties.IsFloatValue = false;
            this.localSearchMaxResults.Properties.Mask.EditMask = "N00";
            this.localSearchMaxResults.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.localSearchMaxResults.Properties.MinValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.localSearchMaxResults.Size = new System.Drawing.Size(63, 20);
            this.localSearchMaxResults.TabIndex = 13;
            this.localSearchMaxResults.ToolTip = "The maximum number of results that will be returned when searching your Outlook I" +
                "nformation";
            this.localSearchMaxResults.EditValueChanged += new System.EventHandler(this.SettingChanged);
            // 
            // panelSearchHeader
            // 
            this.panelSearchHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSearchHeader.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelSearchHeader.Appearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.panelSearchHeader.Appearance.Options.UseBackColor = true;
            this.panelSearchHeader.Appearance.Options.UseBorderColor = true;
            this.panelSearchHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelSearchHeader.Controls.Add(this.dorsarenSimpleButtonHelpSearch);
            this.panelSearchHeader.Controls.Add(this.labelSearch);
            this.panelSearchHeader.Location = new System.Drawing.Point(8, 95);
            this.panelSearchHeader.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelSearchHeader.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelSearchHeader.Name = "panelSearchHeader";
            this.panelSearchHeader.Size = new System.Drawing.Size(377, 20);
            this.panelSearchHeader.TabIndex = 94;
            // 
            // dorsarenSimpleButtonHelpSearch
            // 
            this.dorsarenSimpleButtonHelpSearch.AllowFocus = false;
            this.dorsarenSimpleButtonHelpSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dorsarenSimpleButtonHelpSearch.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.dorsarenSimpleButtonHelpSearch.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dorsarenSimpleButtonHelpSearch.Appearance.ForeColor = System.Drawing.Color.Black;
            this.dorsarenSimpleButtonHelpSearch.Appearance.Options.UseBackColor = true;
            this.dorsarenSimpleButtonHelpSearch.Appearance.Options.UseFont = true;
            this.dorsarenSimpleButtonHelpSearch.Appearance.Options.UseForeColor = true;
            this.dorsarenSimpleButtonHelpSearch.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.dorsarenSimpleButtonHelpSearch.Image = global::Dorsaren.Properties.Resources.HelpButton16x16;
            this.dorsarenSimpleButtonHelpSearch.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.dorsarenSimpleButtonHelpSearch.Location = new System.Drawing.Point(357, 0);
            this.dorsarenSimpleButtonHelpSearch.Name = "dorsarenSimpleButtonHelpSearch";
            this.dorsarenSimpleButtonHelpSearch.Size = new System.Drawing.Size(20, 20);
            toolTipItem1.Text = "Get help with Search settings";
            superToolTip1.Items.Add(toolTipItem1);
            this.dorsarenSimpleButtonHelpSearch.SuperTip = superToolTip1;
            this.dorsarenSimpleButtonHelpSearch.TabIndex = 70;
            this.dorsarenSimpleButtonHelpSearch.ToolTip = "Delete Group";
            this.dorsarenSimpleButtonHelpSearch.Click += new System.EventHandler(this.dorsarenSimpleButtonHelpSearch_Click);
            // 
            // labelSearch
            // 
            this.labelSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSearch.Appearance.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelSearch.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelSearch.Appearance.Options.UseFont = true;
            this.labelSearch.Appearance.Options.UseForeColor = true;
            this.labelSearch.Location = new System.Drawing.Point(7, 3);
            this.labelSearch.Name = "labelSearch";
            this.labelSearch.Size = new System.Drawing.Size(38, 14);
            this.labelSearch.TabIndex = 2;
            this.labelSearch.Text = "Search";

            this.panelAppOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelAppOptions.Controls.Add(this.labelInboxDelayValue);
            this.panelAppOptions.Controls.Add(this.dorsarenSimpleButtonRoamingConfigHelp);
            this.panelAppOptions.Controls.Add(this.labelInboxDelay);
            this.panelAppOptions.Controls.Add(this.trackBarInboxDelay);
            this.panelAppOptions.Controls.Add(this.checkEditSkipExchangeSmtpAddresses);
            this.panelAppOptions.Controls.Add(this.checkEditSuppressMoveActionsOnSentMail);
            this.panelAppOptions.Controls.Add(this.comboBoxEditColorScheme);
            this.panelAppOptions.Controls.Add(this.labelControlColorScheme);
            this.panelAppOptions.Controls.Add(this.checkEditTaglineHeadersRemoved);
            this.panelAppOptions.Controls.Add(this.cbDefaultTagColor);
            this.panelAppOptions.Controls.Add(this.labelControlTagColor);
            this.panelAppOptions.Controls.Add(this.checkEditConfigurationRoaming);
            this.panelAppOptions.Controls.Add(this.checkEditEnableStatisticsChart);
            this.panelAppOptions.Controls.Add(this.textEditHTMLTagline);
            this.panelAppOptions.Controls.Add(this.labelHTMLtext);
            this.panelAppOptions.Controls.Add(this.textEditPlainTagline);
            this.panelAppOptions.Controls.Add(this.labelPlainText);
            this.panelAppOptions.Controls.Add(this.checkEditCustomTagline);
            this.panelAppOptions.Controls.Add(this.checkEditAllTravelingTagsRemoved);
            this.panelAppOptions.Controls.Add(this.checkEditTextTaglineRemoved);
            this.panelAppOptions.Controls.Add(this.checkEditTagPrivateByDefault);
            this.panelAppOptions.Controls.Add(this.checkEditIgnoreOPTs);
            this.panelAppOptions.Controls.Add(this.panelAppSettings);
            this.panelAppOptions.Location = new System.Drawing.Point(0, 122);
            this.panelAppOptions.Name = "panelAppOptions";
            this.panelAppOptions.Size = new System.Drawing.Size(426, 447);
            this.panelAppOptions.TabIndex = 145;
            // 
            // labelInboxDelayValue
            // 
            this.labelInboxDelayValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelInboxDelayValue.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelInboxDelayValue.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.labelInboxDelayValue.Appearance.Options.UseFont = true;
            this.labelInboxDelayValue.Appearance.Options.UseForeColor = true;
            this.labelInboxDelayValue.AutoEllipsis = true;
            this.labelInboxDelayValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelInboxDelayValue.Location = new System.Drawing.Point(20, 425);
            this.labelInboxDelayValue.Name = "labelInboxDelayValue";
            this.labelInboxDelayValue.Size = new System.Drawing.Size(260, 18);
            this.labelInboxDelayValue.TabIndex = 152;
            this.labelInboxDelayValue.Text = "1 second";
            // 
            // dorsarenSimpleButtonRoamingConfigHelp
            // 
            this.dorsarenSimpleButtonRoamingConfigHelp.AllowFocus = false;
            this.dorsarenSimpleButtonRoamingConfigHelp.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.dorsarenSimpleButtonRoamingConfigHelp.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dorsarenSimpleButtonRoamingConfigHelp.Appearance.ForeColor = System.Drawing.Color.Black;
            this.dorsarenSimpleButtonRoamingConfigHelp.Appearance.Options.UseBackColor = true;
            this.dorsarenSimpleButtonRoamingConfigHelp.Appearance.Options.UseFont = true;
            this.dorsarenSimpleButtonRoamingConfigHelp.Appearance.Options.UseForeColor = true;
            this.dorsarenSimpleButtonRoamingConfigHelp.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.dorsarenSimpleButtonRoamingConfigHelp.Image = global::Dorsaren.Properties.Resources.HelpButton16x16;
            this.dorsarenSimpleButtonRoamingConfigHelp.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.dorsarenSimpleButtonRoamingConfigHelp.Location = new System.Drawing.Point(184, 54);
            this.dorsarenSimpleButtonRoamingConfigHelp.Name = "dorsarenSimpleButtonRoamingConfigHelp";
            this.dorsarenSimpleButtonRoamingConfigHelp.Size = new System.Drawing.Size(20, 20);
            toolTipItem18.Text = "Get help with Roaming Configuration";
            superToolTip18.Items.Add(toolTipItem18);
            this.dorsarenSimpleButtonRoamingConfigHelp.SuperTip = superToolTip18;
            this.dorsarenSimpleButtonRoamingConfigHelp.TabIndex = 136;
            this.dorsarenSimpleButtonRoamingConfigHelp.ToolTip = "Delete Group";
            this.dorsarenSimpleButtonRoamingConfigHelp.Click += new System.EventHandler(this.dorsarenSimpleButtonRoamingConfigHelp_Click);
            // 
            // labelInboxDelay
            // 
            this.labelInboxDelay.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelInboxDelay.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelInboxDelay.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.labelInboxDelay.Appearance.Options.UseFont = true;
            this.labelInboxDelay.Appearance.Options.UseForeColor = true;
            this.labelInboxDelay.AutoEllipsis = true;
            this.labelInboxDelay.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelInboxDelay.Location = new System.Drawing.Point(20, 382);
            this.labelInboxDelay.Name = "labelInboxDelay";
            this.labelInboxDelay.Size = new System.Drawing.Size(376, 18);
            toolTipItem13.Text = resources.GetString("toolTipItem13.Text");
            superToolTip13.Items.Add(toolTipItem13);
            this.labelInboxDelay.SuperTip = superToolTip13;
            this.labelInboxDelay.TabIndex = 151;
            this.labelInboxDelay.Text = "Set delay for processing messages in Inbox and Sent Items:";
            // 
            // trackBarInboxDelay
            // 
            this.trackBarInboxDelay.EditValue = 1;
            this.trackBarInboxDelay.Location = new System.Drawing.Point(14, 398);
            this.trackBarInboxDelay.Name = "trackBarInboxDelay";
            this.trackBarInboxDelay.Properties.AllowFocused = false;
            this.trackBarInboxDelay.Properties.Maximum = 4;
            this.trackBarInboxDelay.Size = new System.Drawing.Size(298, 45);
            this.trackBarInboxDelay.TabIndex = 150;
            this.trackBarInboxDelay.Value = 1;
            this.trackBarInboxDelay.ValueChanged += new System.EventHandler(this.trackBarInboxDelay_ValueChanged);
            // 
            // checkEditSkipExchangeSmtpAddresses
            // 
            this.checkEditSkipExchangeSmtpAddresses.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.checkEditSkipExchangeSmtpAddresses.EditValue = true;
            this.checkEditSkipExchangeSmtpAddresses.Location = new System.Drawing.Point(16, 155);
            this.checkEditSkipExchangeSmtpAddresses.Name = "checkEditSkipExchangeSmtpAddresses";
            this.checkEditSkipExchangeSmtpAddresses.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.checkEditSkipExchangeSmtpAddresses.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.checkEditSkipExchangeSmtpAddresses.Properties.Appearance.Options.UseFont = true;
            this.checkEditSkipExchangeSmtpAddresses.Properties.Appearance.Options.UseForeColor = true;
            this.checkEditSkipExchangeSmtpAddresses.Properties.Caption = "Do not request Internet email addresses from Exchange for internal users";
            this.checkEditSkipExchangeSmtpAddresses.Size = new System.Drawing.Size(376, 19);
            toolTipItem14.Text = resources.GetString("toolTipItem14.Text");
            superToolTip14.Items.Add(toolTipItem14);
            this.checkEditSkipExchangeSmtpAddresses.SuperTip = superToolTip14;
            this.checkEditSkipExchangeSmtpAddresses.TabIndex = 135;
            this.checkEditSkipExchangeSmtpAddresses.CheckedChanged += new System.EventHandler(this.checkEditSkipExchangeSmtpAddresses_CheckedChanged);
            // 
            // checkEditSuppressMoveActionsOnSentMail
            // 
            this.checkEditSuppressMoveActionsOnSentMail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.checkEditSuppressMoveActionsOnSentMail.Location = new System.Drawing.Point(16, 135);
            this.checkEditSuppressMoveActionsOnSentMail.Name = "checkEditSuppressMoveActionsOnSentMail";
            this.checkEditSuppressMoveActionsOnSentMail.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.checkEditSuppressMoveActionsOnSentMail.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.checkEditSuppressMoveActionsOnSentMail.Properties.Appearance.Options.UseFont = true;
            this.checkEditSuppressMoveActionsOnSentMail.Properties.Appearance.Options.UseForeColor = true;
            this.checkEditSuppressMoveActionsOnSentMail.Properties.Caption = "Do not run \'Move to Folder\' tag actions on Sent Items";
            this.checkEditSuppressMoveActionsOnSentMail.Size = new System.Drawing.Size(366, 19);
            toolTipItem15.Text = resources.GetString("toolTipItem15.Text");
            superToolTip15.Items.Add(toolTipItem15);
            this.checkEditSuppressMoveActionsOnSentMail.SuperTip = superToolTip15;
            this.checkEditSuppressMoveActionsOnSentMail.TabIndex = 5;
            this.checkEditSuppressMoveActionsOnSentMail.CheckedChanged += new System.EventHandler(this.SettingChanged);
            // 
            // comboBoxEditColorScheme
            // 
            this.comboBoxEditColorScheme.Location = new System.Drawing.Point(143, 30);
            this.comboBoxEditColorScheme.Name = "comboBoxEditColorScheme";
            this.comboBoxEditColorScheme.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.comboBoxEditColorScheme.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.comboBoxEditColorScheme.Properties.Appearance.Options.UseForeColor = true;
            this.comboBoxEditColorScheme.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditColorScheme.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditColorScheme.Size = new System.Drawing.Size(136, 20);
            this.comboBoxEditColorScheme.TabIndex = 0;
            this.comboBoxEditColorScheme.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditColorScheme_SelectedIndexChanged);
            // 
            // labelControlColorScheme
            // 
            this.labelControlColorScheme.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelControlColorScheme.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.labelControlColorScheme.Appearance.Options.UseFont = true;
            this.labelControlColorScheme.Appearance.Options.UseForeColor = true;
            this.labelControlColorScheme.Location = new System.Drawing.Point(19, 33);
            this.labelControlColorScheme.Name = "labelControlColorScheme";
            this.labelControlColorScheme.Size = new System.Drawing.Size(118, 13);
            this.labelControlColorScheme.TabIndex = 134;
            this.labelControlColorScheme.Text = "Dorsaren Color Scheme: ";
            // 
            // checkEditTaglineHeadersRemoved
            // 
            this.checkEditTaglineHeadersRemoved.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.checkEditTaglineHeadersRemoved.Location = new System.Drawing.Point(16, 195);
            this.checkEditTaglineHeadersRemoved.Name = "checkEditTaglineHeadersRemoved";
            this.checkEditTaglineHeadersRemoved.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.checkEditTaglineHeadersRemoved.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.checkEditTaglineHeadersRemoved.Properties.Appearance.Options.UseFont = true;
            this.checkEditTaglineHeadersRemoved.Properties.Appearance.Options.UseForeColor = true;
            this.checkEditTaglineHeadersRemoved.Properties.Caption = "Remove Tagline Internet headers";
            this.checkEditTaglineHeadersRemoved.Size = new System.Drawing.Size(366, 19);
            toolTipItem16.Text = resources.GetString("toolTipItem16.Text");
            superToolTip16.Items.Add(toolTipItem16);
            this.checkEditTaglineHeadersRemoved.SuperTip = superToolTip16;
            this.checkEditTaglineHeadersRemoved.TabIndex = 7;
            this.checkEditTaglineHeadersRemoved.CheckedChanged += new System.EventHandler(this.checkEditTaglineRemoved_CheckedChanged);
            // 
            // cbDefaultTagColor
            // 
            this.cbDefaultTagColor.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cbDefaultTagColor.Appearance.Options.UseFont = true;
            this.cbDefaultTagColor.Location = new System.Drawing.Point(18, 354);
            this.cbDefaultTagColor.Name = "cbDefaultTagColor";
            this.cbDefaultTagColor.SelectedColor = Dorsaren.Domain.TagColor.Green;
            this.cbDefaultTagColor.Size = new System.Drawing.Size(126, 21);
            this.cbDefaultTagColor.TabIndex = 12;
            this.cbDefaultTagColor.ColorChanged += new System.EventHandler(this.SettingChanged);
            // 
            // labelControlTagColor
            // 
            this.labelControlTagColor.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelControlTagColor.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.labelControlTagColor.Appearance.Options.UseFont = true;
            this.labelControlTagColor.Appearance.Options.UseForeColor = true;
            this.labelControlTagColor.Location = new System.Drawing.Point(20, 337);
            this.labelControlTagColor.Name = "labelControlTagColor";
            this.labelControlTagColor.Size = new System.Drawing.Size(87, 13);
            toolTipItem19.Text = "Set the default color for new tags. Dorsaren tags are mapped to Outlook categories and saved on items as Outlook categories so this sets the category color too.";
            superToolTip19.Items.Add(toolTipItem19);
            this.labelControlTagColor.SuperTip = superToolTip19;
            this.labelControlTagColor.TabIndex = 116;
            this.labelControlTagColor.Text = "Default tag color: ";
            // 
            // checkEditConfigurationRoaming
            // 
            this.checkEditConfigurationRoaming.Location = new System.Drawing.Point(16, 55);
            this.checkEditConfigurationRoaming.Name = "checkEditConfigurationRoaming";
            this.checkEditConfigurationRoaming.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
        }
    }
}
