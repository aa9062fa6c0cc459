using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Dorsaren.Forms.Config
{
    public partial class SettingsPage : XtraUserControl
    {
        /// <summary>
        /// Must run last: it ends initialization and resumes layout for every control.
        /// </summary>
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (SettingsPage));
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem19 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem20 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem21 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem22 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip14 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem23 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip15 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem24 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip16 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem25 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip17 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem26 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip18 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem27 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip19 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem28 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip20 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem29 = new DevExpress.Utils.ToolTipItem();
            // 
            // checkEditTagConversation
            // 
            this.checkEditTagConversation.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkEditTagConversation.Location = new System.Drawing.Point(16, 210);
            this.checkEditTagConversation.Name = "checkEditTagConversation";
            this.checkEditTagConversation.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.checkEditTagConversation.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.checkEditTagConversation.Properties.Appearance.Options.UseFont = true;
            this.checkEditTagConversation.Properties.Appearance.Options.UseForeColor = true;
            this.checkEditTagConversation.Properties.Caption = "Ask if I want to tag a conversation";
            this.checkEditTagConversation.Size = new System.Drawing.Size(349, 19);
            toolTipItem19.Text = "This prompts you for confirmation before tagging all emails in a conversation";
            superToolTip10.Items.Add(toolTipItem19);
            this.checkEditTagConversation.SuperTip = superToolTip10;
            this.checkEditTagConversation.TabIndex = 24;
            // 
            // checkEditShowModifyGroupTagsPrompt
            // 
            this.checkEditShowModifyGroupTagsPrompt.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkEditShowModifyGroupTagsPrompt.Location = new System.Drawing.Point(16, 190);
            this.checkEditShowModifyGroupTagsPrompt.Name = "checkEditShowModifyGroupTagsPrompt";
            this.checkEditShowModifyGroupTagsPrompt.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.checkEditShowModifyGroupTagsPrompt.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.checkEditShowModifyGroupTagsPrompt.Properties.Appearance.Options.UseFont = true;
            this.checkEditShowModifyGroupTagsPrompt.Properties.Appearance.Options.UseForeColor = true;
            this.checkEditShowModifyGroupTagsPrompt.Properties.Caption = "Ask if I want to modify group tags";
            this.checkEditShowModifyGroupTagsPrompt.Size = new System.Drawing.Size(349, 19);
            toolTipItem20.Text = "This prompt reminds you that when you edit TeamFeed group tags, the changes you ma" +
                "ke will get synchronized to all other group members. Remember that group tags a" +
                "re shared by all group members.";
            superToolTip11.Items.Add(toolTipItem20);
            this.checkEditShowModifyGroupTagsPrompt.SuperTip = superToolTip11;
            this.checkEditShowModifyGroupTagsPrompt.TabIndex = 23;
            this.checkEditShowModifyGroupTagsPrompt.CheckedChanged += new System.EventHandler(this.SettingChanged);
            // 
            // checkEditShowDeleteTagPrompt
            // 
            this.checkEditShowDeleteTagPrompt.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkEditShowDeleteTagPrompt.Location = new System.Drawing.Point(16, 90);
            this.checkEditShowDeleteTagPrompt.Name = "checkEditShowDeleteTagPrompt";
            this.checkEditShowDeleteTagPrompt.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.checkEditShowDeleteTagPrompt.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.checkEditShowDeleteTagPrompt.Properties.Appearance.Options.UseFont = true;
            this.checkEditShowDeleteTagPrompt.Properties.Appearance.Options.UseForeColor = true;
            this.checkEditShowDeleteTagPrompt.Properties.Caption = "Ask if I want to delete a tag";
            this.checkEditShowDeleteTagPrompt.Size = new System.Drawing.Size(349, 19);
            toolTipItem21.Text = "This prompts you for confirmation that you really want to permanently delete a ta" +
                "g just in case you clicked the delete command by accident.";
            superToolTip12.Items.Add(toolTipItem21);
            this.checkEditShowDeleteTagPrompt.SuperTip = superToolTip12;
            this.checkEditShowDeleteTagPrompt.TabIndex = 17;
            this.checkEditShowDeleteTagPrompt.CheckedChanged += new System.EventHandler(this.SettingChanged);
            // 
            // checkEditShowTagEditorForNewTag
            // 
            this.checkEditShowTagEditorForNewTag.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkEditShowTagEditorForNewTag.Location = new System.Drawing.Point(16, 170);
            this.checkEditShowTagEditorForNewTag.Name = "checkEditShowTagEditorForNewTag";
            this.checkEditShowTagEditorForNewTag.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.checkEditShowTagEditorForNewTag.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.checkEditShowTagEditorForNewTag.Properties.Appearance.Options.UseFont = true;
            this.checkEditShowTagEditorForNewTag.Properties.Appearance.Options.UseForeColor = true;
            this.checkEditShowTagEditorForNewTag.Properties.Caption = "Show tag property editor for new tag";
            this.checkEditShowTagEditorForNewTag.Size = new System.Drawing.Size(349, 19);
            toolTipItem22.Text = resources.GetString("toolTipItem35.Text");
            superToolTip13.Items.Add(toolTipItem22);
            this.checkEditShowTagEditorForNewTag.SuperTip = superToolTip13;
            this.checkEditShowTagEditorForNewTag.TabIndex = 22;
            this.checkEditShowTagEditorForNewTag.CheckedChanged += new System.EventHandler(this.SettingChanged);
            // 
            // checkEditCreateNewTags
            // 
            this.checkEditCreateNewTags.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkEditCreateNewTags.Location = new System.Drawing.Point(16, 150);
            this.checkEditCreateNewTags.Name = "checkEditCreateNewTags";
            this.checkEditCreateNewTags.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.checkEditCreateNewTags.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.checkEditCreateNewTags.Properties.Appearance.Options.UseFont = true;
            this.checkEditCreateNewTags.Properties.Appearance.Options.UseForeColor = true;
            this.checkEditCreateNewTags.Properties.Caption = "Ask if I want to create new tags in Tagger";
            this.checkEditCreateNewTags.Size = new System.Drawing.Size(349, 19);
            toolTipItem23.Text = "This prompt gets your confirmation to add new tags to your collection if you type" +
                " an unrecognized tag in Tagger. Useful in the event you made a typo and pressed " +
                "Enter.";
            superToolTip14.Items.Add(toolTipItem23);
            this.checkEditCreateNewTags.SuperTip = superToolTip14;
            this.checkEditCreateNewTags.TabIndex = 21;
            this.checkEditCreateNewTags.CheckedChanged += new System.EventHandler(this.SettingChanged);
            // 
            // checkEditShowHintForRssFeedCopy
            // 
            this.checkEditShowHintForRssFeedCopy.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkEditShowHintForRssFeedCopy.Location = new System.Drawing.Point(16, 70);
            this.checkEditShowHintForRssFeedCopy.Name = "checkEditShowHintForRssFeedCopy";
            this.checkEditShowHintForRssFeedCopy.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.checkEditShowHintForRssFeedCopy.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.checkEditShowHintForRssFeedCopy.Properties.Appearance.Options.UseFont = true;
            this.checkEditShowHintForRssFeedCopy.Properties.Appearance.Options.UseForeColor = true;
            this.checkEditShowHintForRssFeedCopy.Properties.Caption = "Show hint when copying the RSS URL on the Alerts page in Configuration";
            this.checkEditShowHintForRssFeedCopy.Size = new System.Drawing.Size(373, 19);
            toolTipItem24.Text = "This prompt provides a hint on how to copy the URL of an alert to for setting up " +
                "an RSS feed. ";
            superToolTip15.Items.Add(toolTipItem24);
            this.checkEditShowHintForRssFeedCopy.SuperTip = superToolTip15;
            this.checkEditShowHintForRssFeedCopy.TabIndex = 16;
            this.checkEditShowHintForRssFeedCopy.CheckedChanged += new System.EventHandler(this.SettingChanged);
            // 
            // checkEditUpdateContentOnTagDelete
            // 
            this.checkEditUpdateContentOnTagDelete.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkEditUpdateContentOnTagDelete.Location = new System.Drawing.Point(16, 110);
            this.checkEditUpdateContentOnTagDelete.Name = "checkEditUpdateContentOnTagDelete";
            this.checkEditUpdateContentOnTagDelete.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.checkEditUpdateContentOnTagDelete.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.checkEditUpdateContentOnTagDelete.Properties.Appearance.Options.UseFont = true;
            this.checkEditUpdateContentOnTagDelete.Properties.Appearance.Options.UseForeColor = true;
            this.checkEditUpdateContentOnTagDelete.Properties.Caption = "Ask if I want to update content when a tag is deleted";
            this.checkEditUpdateContentOnTagDelete.Size = new System.Drawing.Size(349, 19);
            toolTipItem25.Text = resources.GetString("toolTipItem38.Text");
            superToolTip16.Items.Add(toolTipItem25);
            this.checkEditUpdateContentOnTagDelete.SuperTip = superToolTip16;
            this.checkEditUpdateContentOnTagDelete.TabIndex = 18;
            this.checkEditUpdateContentOnTagDelete.CheckedChanged += new System.EventHandler(this.SettingChanged);
            // 
            // checkEditUpdateContentOnTagRename
            // 
            this.checkEditUpdateContentOnTagRename.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkEditUpdateContentOnTagRename.Location = new System.Drawing.Point(16, 130);
            this.checkEditUpdateContentOnTagRename.Name = "checkEditUpdateContentOnTagRename";
            this.checkEditUpdateContentOnTagRename.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.checkEditUpdateContentOnTagRename.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.checkEditUpdateContentOnTagRename.Properties.Appearance.Options.UseFont = true;
            this.checkEditUpdateContentOnTagRename.Properties.Appearance.Options.UseForeColor = true;
            this.checkEditUpdateContentOnTagRename.Properties.Caption = "Ask if I want to update content when a tag is renamed";
            this.checkEditUpdateContentOnTagRename.Size = new System.Drawing.Size(349, 19);
            toolTipItem26.Text = resources.GetString("toolTipItem39.Text");
            superToolTip17.Items.Add(toolTipItem26);
            this.checkEditUpdateContentOnTagRename.SuperTip = superToolTip17;
            this.checkEditUpdateContentOnTagRename.TabIndex = 19;
            this.checkEditUpdateContentOnTagRename.CheckedChanged += new System.EventHandler(this.SettingChanged);
            // 
            // checkEditHintToAddSubscription
            // 
            this.checkEditHintToAddSubscription.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkEditHintToAddSubscription.Location = new System.Drawing.Point(16, 50);
            this.checkEditHintToAddSubscription.Name = "checkEditHintToAddSubscription";
            this.checkEditHintToAddSubscription.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.checkEditHintToAddSubscription.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.checkEditHintToAddSubscription.Properties.Appearance.Options.UseFont = true;
            this.checkEditHintToAddSubscription.Properties.Appearance.Options.UseForeColor = true;
            this.checkEditHintToAddSubscription.Properties.Caption = "Show hint for creating alerts on the Alerts page";
            this.checkEditHintToAddSubscription.Size = new System.Drawing.Size(349, 19);
            toolTipItem27.Text = "This hint appears when you add an alert in the TeamFeed Configuration dialog box." +
                " It is simply a reminder that alerts are created based on a search in Dorsaren" +
                " Search.";
            superToolTip18.Items.Add(toolTipItem27);
            this.checkEditHintToAddSubscription.SuperTip = superToolTip18;
            this.checkEditHintToAddSubscription.TabIndex = 15;
            this.checkEditHintToAddSubscription.CheckedChanged += new System.EventHandler(this.SettingChanged);
            // 
            // checkEditMessageHasTagsOnSend
            // 
            this.checkEditMessageHasTagsOnSend.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkEditMessageHasTagsOnSend.Location = new System.Drawing.Point(16, 30);
            this.checkEditMessageHasTagsOnSend.Name = "checkEditMessageHasTagsOnSend";
            this.checkEditMessageHasTagsOnSend.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.checkEditMessageHasTagsOnSend.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.checkEditMessageHasTagsOnSend.Properties.Appearance.Options.UseFont = true;
            this.checkEditMessageHasTagsOnSend.Properties.Appearance.Options.UseForeColor = true;
            this.checkEditMessageHasTagsOnSend.Properties.Caption = "Remind me when I send email without tags";
            this.checkEditMessageHasTagsOnSend.Size = new System.Drawing.Size(349, 19);
            toolTipItem28.Text = "Provides a reminder to tag when you send an email without tags. The Professional " +
                "Edition includes suggested tags.";
            superToolTip19.Items.Add(toolTipItem28);
            this.checkEditMessageHasTagsOnSend.SuperTip = superToolTip19;
            this.checkEditMessageHasTagsOnSend.TabIndex = 14;
            this.checkEditMessageHasTagsOnSend.CheckedChanged += new System.EventHandler(this.SettingChanged);
            // 
            // panelNotificationsHeader
            // 
            this.panelNotificationsHeader.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelNotificationsHeader.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelNotificationsHeader.Appearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.panelNotificationsHeader.Appearance.Options.UseBackColor = true;
            this.panelNotificationsHeader.Appearance.Options.UseBorderColor = true;
            this.panelNotificationsHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelNotificationsHeader.Controls.Add(this.dorsarenSimpleButtonNotifications);
            this.panelNotificationsHeader.Controls.Add(this.labelControlNotificationsHeader);
            this.panelNotificationsHeader.Location = new System.Drawing.Point(8, 4);
            this.panelNotificationsHeader.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelNotificationsHeader.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelNotificationsHeader.Name = "panelNotificationsHeader";
            this.panelNotificationsHeader.Size = new System.Drawing.Size(377, 20);
            this.panelNotificationsHeader.TabIndex = 30;
            // 
            // dorsarenSimpleButtonNotifications
            // 
            this.dorsarenSimpleButtonNotifications.AllowFocus = false;
            this.dorsarenSimpleButtonNotifications.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dorsarenSimpleButtonNotifications.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.dorsarenSimpleButtonNotifications.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dorsarenSimpleButtonNotifications.Appearance.ForeColor = System.Drawing.Color.Black;
            this.dorsarenSimpleButtonNotifications.Appearance.Options.UseBackColor = true;
            this.dorsarenSimpleButtonNotifications.Appearance.Options.UseFont = true;
            this.dorsarenSimpleButtonNotifications.Appearance.Options.UseForeColor = true;
            this.dorsarenSimpleButtonNotifications.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.dorsarenSimpleButtonNotifications.Image = global::Dorsaren.Properties.Resources.HelpButton16x16;
            this.dorsarenSimpleButtonNotifications.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.dorsarenSimpleButtonNotifications.Location = new System.Drawing.Point(357, 0);
            this.dorsarenSimpleButtonNotifications.Name = "dorsarenSimpleButtonNotifications";
            this.dorsarenSimpleButtonNotifications.Size = new System.Drawing.Size(20, 20);
            toolTipItem29.Text = "Get help with Notifications";
            superToolTip20.Items.Add(toolTipItem29);
            this.dorsarenSimpleButtonNotifications.SuperTip = superToolTip20;
            this.dorsarenSimpleButtonNotifications.TabIndex = 67;
            this.dorsarenSimpleButtonNotifications.ToolTip = "Delete Group";
            this.dorsarenSimpleButtonNotifications.Click += new System.EventHandler(this.dorsarenSimpleButtonNotifications_Click);
            // 
            // labelControlNotificationsHeader
            // 
            this.labelControlNotificationsHeader.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControlNotificationsHeader.Appearance.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelControlNotificationsHeader.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControlNotificationsHeader.Appearance.Options.UseFont = true;
            this.labelControlNotificationsHeader.Appearance.Options.UseForeColor = true;
            this.labelControlNotificationsHeader.Location = new System.Drawing.Point(7, 3);
            this.labelControlNotificationsHeader.Name = "labelControlNotificationsHeader";
            this.labelControlNotificationsHeader.Size = new System.Drawing.Size(68, 14);
            this.labelControlNotificationsHeader.TabIndex = 0;
            this.labelControlNotificationsHeader.Text = "Notifications";
            // 
            // panelSettingsHeader
            // 
            this.panelSettingsHeader.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSettingsHeader.Appearance.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (240)))), ((int) (((byte) (240)))), ((int) (((byte) (150)))));
            this.panelSettingsHeader.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int) (((byte) (201)))), ((int) (((byte) (218)))), ((int) (((byte) (42)))));
            this.panelSettingsHeader.Appearance.BorderColor = System.Drawing.Color.DarkGray;
            this.panelSettingsHeader.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelSettingsHeader.Appearance.Options.UseBackColor = true;
            this.panelSettingsHeader.Appearance.Options.UseBorderColor = true;
            this.panelSettingsHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelSettingsHeader.Controls.Add(this.labelSettings);
            this.panelSettingsHeader.Location = new System.Drawing.Point(-1, 0);
            this.panelSettingsHeader.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelSettingsHeader.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelSettingsHeader.Margin = new System.Windows.Forms.Padding(0);
            this.panelSettingsHeader.Name = "panelSettingsHeader";
            this.panelSettingsHeader.Size = new System.Drawing.Size(401, 21);
            this.panelSettingsHeader.TabIndex = 75;
            // 
            // labelSettings
            // 
            this.labelSettings.Appearance.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelSettings.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (64)))), ((int) (((byte) (64)))), ((int) (((byte) (64)))));
            this.labelSettings.Appearance.Options.UseFont = true;
            this.labelSettings.Appearance.Options.UseForeColor = true;
            this.labelSettings.Location = new System.Drawing.Point(7, 3);
            this.labelSettings.Name = "labelSettings";
            this.labelSettings.Size = new System.Drawing.Size(47, 15);
            this.labelSettings.TabIndex = 1;
            this.labelSettings.Text = "Settings";
            // 
            // SettingsPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelPrefsMain);
            this.Name = "SettingsPage";
            this.Size = new System.Drawing.Size(400, 1768);
            this.VisibleChanged += new System.EventHandler(this.SettingsPage_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize) (this.panelPrefsMain)).EndInit();
            this.panelPrefsMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.panelTitleBackground)).EndInit();
            this.panelTitleBackground.ResumeLayout(false);
            this.panelTitleBackground.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.panelPrefsBorder)).EndInit();
            this.panelPrefsBorder.ResumeLayout(false);
            this.xtraScrollableControl1.ResumeLayout(false);
            this.xtraScrollableControl1.PerformLayout();
            this.panelToolbar.ResumeLayout(false);
            this.panelToolbar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.checkEditShowTaggerButtonInToolbar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.checkEditShowSearchInToolbar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.checkEditShowReaderOnToolbar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.checkEditShowFilterOnToolbar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.checkEditShowMuteInToolbar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.checkEditShowTagBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.cbEmbeddedTaggerOptions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.checkEditShowStatusInToolbar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.checkEditShowColorsInTagBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.checkEditShowQuickSearchInToolbar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.checkEditShowIconsOnlyInToolbar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.panelControlToolbarHeader)).EndInit();
            this.panelControlToolbarHeader.ResumeLayout(false);
            this.panelControlToolbarHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.panelControlBottomControls)).EndInit();
            this.panelControlBottomControls.ResumeLayout(false);
            this.panelControlBottomControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.comboBoxContactsFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.panelControlContactsHeader)).EndInit();
            this.panelControlContactsHeader.ResumeLayout(false);
            this.panelControlContactsHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.pictureBoxTwitter)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.textTwitterPWD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.panelControlTwitterHeader)).EndInit();
            this.panelControlTwitterHeader.ResumeLayout(false);
            this.panelControlTwitterHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.textTwitterUID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.panelWatchHeader)).EndInit();
            this.panelWatchHeader.ResumeLayout(false);
            this.panelWatchHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.localSearchMaxResults.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.panelSearchHeader)).EndInit();
            this.panelSearchHeader.ResumeLayout(false);
            this.panelSearchHeader.PerformLayout();
            this.panelAppOptions.ResumeLayout(false);
            this.panelAppOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.trackBarInboxDelay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.trackBarInboxDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.checkEditSkipExchangeSmtpAddresses.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.checkEditSuppressMoveActionsOnSentMail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.comboBoxEditColorScheme.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.checkEditTaglineHeadersRemoved.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.checkEditConfigurationRoaming.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.checkEditEnableStatisticsChart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.textEditHTMLTagline.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.textEditPlainTagline.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.checkEditCustomTagline.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.checkEditAllTravelingTagsRemoved.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.checkEditTextTaglineRemoved.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.checkEditTagPrivateByDefault.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.checkEditIgnoreOPTs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.panelAppSettings)).EndInit();
            this.panelAppSettings.ResumeLayout(false);
            this.panelAppSettings.PerformLayout();
            this.panelAttachmentMute.ResumeLayout(false);
            this.panelAttachmentMute.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.textEditAttachmentKeywords.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.checkEditAttachmentsReminder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.panelControlAttachmentHeader)).EndInit();
            this.panelControlAttachmentHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.panelControlMutedMessagesHeader)).EndInit();
            this.panelControlMutedMessagesHeader.ResumeLayout(false);
            this.panelControlMutedMessagesHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.keyboardShortcutsHeader)).EndInit();
            this.keyboardShortcutsHeader.ResumeLayout(false);
            this.keyboardShortcutsHeader.PerformLayout();
            this.panelNotifications.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.checkEditAskToSkipExchangeSmtpAddresses.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.checkEditTagConversation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.checkEditShowModifyGroupTagsPrompt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.checkEditShowDeleteTagPrompt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.checkEditShowTagEditorForNewTag.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.checkEditCreateNewTags.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.checkEditShowHintForRssFeedCopy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.checkEditUpdateContentOnTagDelete.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.checkEditUpdateContentOnTagRename.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.checkEditHintToAddSubscription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.checkEditMessageHasTagsOnSend.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.panelNotificationsHeader)).EndInit();
            this.panelNotificationsHeader.ResumeLayout(false);
            this.panelNotificationsHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.panelSettingsHeader)).EndInit();
            this.panelSettingsHeader.ResumeLayout(false);
            this.panelSettingsHeader.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
