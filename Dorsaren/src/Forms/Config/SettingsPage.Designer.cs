namespace Dorsaren.Forms.Config
{
    partial class SettingsPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            panelPrefsMain = new DevExpress.XtraEditors.PanelControl();
            panelTitleBackground = new DevExpress.XtraEditors.PanelControl();
            pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            labelInstructions = new DevExpress.XtraEditors.LabelControl();
            labelTitle = new DevExpress.XtraEditors.LabelControl();
            panelPrefsBorder = new DevExpress.XtraEditors.PanelControl();
            xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            panelToolbar = new System.Windows.Forms.Panel();
            labelControlTagBar = new DevExpress.XtraEditors.LabelControl();
            labelControlDorsarenToolbar = new DevExpress.XtraEditors.LabelControl();
            checkEditShowTaggerButtonInToolbar = new DevExpress.XtraEditors.CheckEdit();
            checkEditShowSearchInToolbar = new DevExpress.XtraEditors.CheckEdit();
            checkEditShowReaderOnToolbar = new DevExpress.XtraEditors.CheckEdit();
            checkEditShowFilterOnToolbar = new DevExpress.XtraEditors.CheckEdit();
            checkEditShowMuteInToolbar = new DevExpress.XtraEditors.CheckEdit();
            checkEditShowTagBar = new DevExpress.XtraEditors.CheckEdit();
            labelControlTagger = new DevExpress.XtraEditors.LabelControl();
            cbEmbeddedTaggerOptions = new DevExpress.XtraEditors.ComboBoxEdit();
            checkEditShowStatusInToolbar = new DevExpress.XtraEditors.CheckEdit();
            checkEditShowColorsInTagBar = new DevExpress.XtraEditors.CheckEdit();
            checkEditShowQuickSearchInToolbar = new DevExpress.XtraEditors.CheckEdit();
            checkEditShowIconsOnlyInToolbar = new DevExpress.XtraEditors.CheckEdit();
            panelControlToolbarHeader = new DevExpress.XtraEditors.PanelControl();
            dorsarenSimpleButtonToolbars = new Controls.DorsarenSimpleButton();
            labelControlDorsarenToolbarHeader = new DevExpress.XtraEditors.LabelControl();
            panelControlBottomControls = new DevExpress.XtraEditors.PanelControl();
            labelControlContactsInlineHelp = new DevExpress.XtraEditors.LabelControl();
            comboBoxContactsFolder = new DevExpress.XtraEditors.ComboBoxEdit();
            panelControlContactsHeader = new DevExpress.XtraEditors.PanelControl();
            dorsarenSimpleButtonHelpContacts = new Controls.DorsarenSimpleButton();
            labelContacts = new DevExpress.XtraEditors.LabelControl();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            cmdWatchSentFoldersConfig = new DevExpress.XtraEditors.SimpleButton();
            pictureBoxTwitter = new System.Windows.Forms.PictureBox();
            textTwitterPWD = new DevExpress.XtraEditors.TextEdit();
            labelControlSpecFolders = new DevExpress.XtraEditors.LabelControl();
            labelControlTwitterPW = new DevExpress.XtraEditors.LabelControl();
            panelControlTwitterHeader = new DevExpress.XtraEditors.PanelControl();
            dorsarenSimpleButtonTwitter = new Controls.DorsarenSimpleButton();
            labelTwitterHeading = new DevExpress.XtraEditors.LabelControl();
            textTwitterUID = new DevExpress.XtraEditors.TextEdit();
            labelControlTwitterUser = new DevExpress.XtraEditors.LabelControl();
            cmdWatchFoldersConfig = new DevExpress.XtraEditors.SimpleButton();
            panelWatchHeader = new DevExpress.XtraEditors.PanelControl();
            dorsarenSimpleButtonMonitorFolders = new Controls.DorsarenSimpleButton();
            labelWatch = new DevExpress.XtraEditors.LabelControl();
            labelMaxGroupSearchResults = new DevExpress.XtraEditors.LabelControl();
            labelControlMaxSearchGroups = new DevExpress.XtraEditors.LabelControl();
            labelControlMaxSearchResults = new DevExpress.XtraEditors.LabelControl();
            localSearchMaxResults = new DevExpress.XtraEditors.SpinEdit();
            panelSearchHeader = new DevExpress.XtraEditors.PanelControl();
            dorsarenSimpleButtonHelpSearch = new Controls.DorsarenSimpleButton();
            labelSearch = new DevExpress.XtraEditors.LabelControl();
            panelAppOptions = new System.Windows.Forms.Panel();
            labelInboxDelayValue = new DevExpress.XtraEditors.LabelControl();
            dorsarenSimpleButtonRoamingConfigHelp = new Controls.DorsarenSimpleButton();
            labelInboxDelay = new DevExpress.XtraEditors.LabelControl();
            trackBarInboxDelay = new DevExpress.XtraEditors.TrackBarControl();
            checkEditSkipExchangeSmtpAddresses = new DevExpress.XtraEditors.CheckEdit();
            checkEditSuppressMoveActionsOnSentMail = new DevExpress.XtraEditors.CheckEdit();
            comboBoxEditColorScheme = new DevExpress.XtraEditors.ComboBoxEdit();
            labelControlColorScheme = new DevExpress.XtraEditors.LabelControl();
            checkEditTaglineHeadersRemoved = new DevExpress.XtraEditors.CheckEdit();
            cbDefaultTagColor = new ColorCombobox.ColorCombobox();
            labelControlTagColor = new DevExpress.XtraEditors.LabelControl();
            checkEditConfigurationRoaming = new DevExpress.XtraEditors.CheckEdit();
            checkEditEnableStatisticsChart = new DevExpress.XtraEditors.CheckEdit();
            textEditHTMLTagline = new DevExpress.XtraEditors.TextEdit();
            labelHTMLtext = new DevExpress.XtraEditors.LabelControl();
            textEditPlainTagline = new DevExpress.XtraEditors.TextEdit();
            labelPlainText = new DevExpress.XtraEditors.LabelControl();
            checkEditCustomTagline = new DevExpress.XtraEditors.CheckEdit();
            checkEditAllTravelingTagsRemoved = new DevExpress.XtraEditors.CheckEdit();
            checkEditTextTaglineRemoved = new DevExpress.XtraEditors.CheckEdit();
            checkEditTagPrivateByDefault = new DevExpress.XtraEditors.CheckEdit();
            checkEditIgnoreOPTs = new DevExpress.XtraEditors.CheckEdit();
            panelAppSettings = new DevExpress.XtraEditors.PanelControl();
            dorsarenSimpleButtonAppOptions = new Controls.DorsarenSimpleButton();
            labelControlAppOptions = new DevExpress.XtraEditors.LabelControl();
            panelAttachmentMute = new System.Windows.Forms.Panel();
            textEditAttachmentKeywords = new DevExpress.XtraEditors.TextEdit();
            labelControlAttachKeywords = new DevExpress.XtraEditors.LabelControl();
            checkEditAttachmentsReminder = new DevExpress.XtraEditors.CheckEdit();
            panelControlAttachmentHeader = new DevExpress.XtraEditors.PanelControl();
            dorsarenSimpleButtonReminder = new Controls.DorsarenSimpleButton();
            labelControlAttachmentReminder = new DevExpress.XtraEditors.LabelControl();
            labelControlMoveMuted = new DevExpress.XtraEditors.LabelControl();
            panelControlMutedMessagesHeader = new DevExpress.XtraEditors.PanelControl();
            dorsarenSimpleButtonMute = new Controls.DorsarenSimpleButton();
            labelControlMuteConversationHeader = new DevExpress.XtraEditors.LabelControl();
            labelMutedFolderSelectFolder = new DevExpress.XtraEditors.LabelControl();
            cmdMutedFolderSelectFolder = new DevExpress.XtraEditors.SimpleButton();
            labelControlConvViewerSC = new DevExpress.XtraEditors.LabelControl();
            cboConversation = new System.Windows.Forms.ComboBox();
            keyboardShortcutsHeader = new DevExpress.XtraEditors.PanelControl();
            dorsarenSimpleButtonHelpKeyboard = new Controls.DorsarenSimpleButton();
            labelControlShortCuts = new DevExpress.XtraEditors.LabelControl();
            labelControlToolbarSC = new DevExpress.XtraEditors.LabelControl();
            labelControlFilterSC = new DevExpress.XtraEditors.LabelControl();
            labelControlSearchSC = new DevExpress.XtraEditors.LabelControl();
            cboTagger = new System.Windows.Forms.ComboBox();
            cboFilter = new System.Windows.Forms.ComboBox();
            cboSearch = new System.Windows.Forms.ComboBox();
            panelNotifications = new System.Windows.Forms.Panel();
            checkEditAskToSkipExchangeSmtpAddresses = new DevExpress.XtraEditors.CheckEdit();
            checkEditTagConversation = new DevExpress.XtraEditors.CheckEdit();
            checkEditShowModifyGroupTagsPrompt = new DevExpress.XtraEditors.CheckEdit();
            checkEditShowDeleteTagPrompt = new DevExpress.XtraEditors.CheckEdit();
            checkEditShowTagEditorForNewTag = new DevExpress.XtraEditors.CheckEdit();
            checkEditCreateNewTags = new DevExpress.XtraEditors.CheckEdit();
            checkEditShowHintForRssFeedCopy = new DevExpress.XtraEditors.CheckEdit();
            checkEditUpdateContentOnTagDelete = new DevExpress.XtraEditors.CheckEdit();
            checkEditUpdateContentOnTagRename = new DevExpress.XtraEditors.CheckEdit();
            checkEditHintToAddSubscription = new DevExpress.XtraEditors.CheckEdit();
            checkEditMessageHasTagsOnSend = new DevExpress.XtraEditors.CheckEdit();
            panelNotificationsHeader = new DevExpress.XtraEditors.PanelControl();
            dorsarenSimpleButtonNotifications = new Controls.DorsarenSimpleButton();
            labelControlNotificationsHeader = new DevExpress.XtraEditors.LabelControl();
            panelSettingsHeader = new DevExpress.XtraEditors.PanelControl();
            labelSettings = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(panelPrefsMain)).BeginInit();
            panelPrefsMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(panelTitleBackground)).BeginInit();
            panelTitleBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelPrefsBorder)).BeginInit();
            panelPrefsBorder.SuspendLayout();
            xtraScrollableControl1.SuspendLayout();
            panelToolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(checkEditShowTaggerButtonInToolbar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditShowSearchInToolbar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditShowReaderOnToolbar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditShowFilterOnToolbar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditShowMuteInToolbar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditShowTagBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cbEmbeddedTaggerOptions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditShowStatusInToolbar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditShowColorsInTagBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditShowQuickSearchInToolbar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditShowIconsOnlyInToolbar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelControlToolbarHeader)).BeginInit();
            panelControlToolbarHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(panelControlBottomControls)).BeginInit();
            panelControlBottomControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(comboBoxContactsFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelControlContactsHeader)).BeginInit();
            panelControlContactsHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBoxTwitter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textTwitterPWD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelControlTwitterHeader)).BeginInit();
            panelControlTwitterHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(textTwitterUID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelWatchHeader)).BeginInit();
            panelWatchHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(localSearchMaxResults.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelSearchHeader)).BeginInit();
            panelSearchHeader.SuspendLayout();
            panelAppOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(trackBarInboxDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(trackBarInboxDelay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditSkipExchangeSmtpAddresses.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditSuppressMoveActionsOnSentMail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(comboBoxEditColorScheme.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditTaglineHeadersRemoved.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditConfigurationRoaming.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditEnableStatisticsChart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textEditHTMLTagline.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textEditPlainTagline.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditCustomTagline.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditAllTravelingTagsRemoved.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditTextTaglineRemoved.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditTagPrivateByDefault.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditIgnoreOPTs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelAppSettings)).BeginInit();
            panelAppSettings.SuspendLayout();
            panelAttachmentMute.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(textEditAttachmentKeywords.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditAttachmentsReminder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelControlAttachmentHeader)).BeginInit();
            panelControlAttachmentHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(panelControlMutedMessagesHeader)).BeginInit();
            panelControlMutedMessagesHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(keyboardShortcutsHeader)).BeginInit();
            keyboardShortcutsHeader.SuspendLayout();
            panelNotifications.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(checkEditAskToSkipExchangeSmtpAddresses.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditTagConversation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditShowModifyGroupTagsPrompt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditShowDeleteTagPrompt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditShowTagEditorForNewTag.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditCreateNewTags.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditShowHintForRssFeedCopy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditUpdateContentOnTagDelete.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditUpdateContentOnTagRename.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditHintToAddSubscription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditMessageHasTagsOnSend.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelNotificationsHeader)).BeginInit();
            panelNotificationsHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(panelSettingsHeader)).BeginInit();
            panelSettingsHeader.SuspendLayout();
            SuspendLayout();
            // 
            // panelPrefsMain
            // 
            panelPrefsMain.Appearance.BackColor = System.Drawing.Color.White;
            panelPrefsMain.Appearance.Options.UseBackColor = true;
            panelPrefsMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            panelPrefsMain.Controls.Add(panelTitleBackground);
            panelPrefsMain.Controls.Add(panelPrefsBorder);
            panelPrefsMain.Dock = System.Windows.Forms.DockStyle.Fill;
            panelPrefsMain.Location = new System.Drawing.Point(0, 0);
            panelPrefsMain.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            panelPrefsMain.LookAndFeel.UseDefaultLookAndFeel = false;
            panelPrefsMain.Name = "panelPrefsMain";
            panelPrefsMain.Size = new System.Drawing.Size(400, 1768);
            panelPrefsMain.TabIndex = 76;
            // 
            // panelTitleBackground
            // 
            panelTitleBackground.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            panelTitleBackground.Appearance.BackColor = System.Drawing.Color.White;
            panelTitleBackground.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            panelTitleBackground.Appearance.Options.UseBackColor = true;
            panelTitleBackground.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelTitleBackground.Controls.Add(pictureEdit1);
            panelTitleBackground.Controls.Add(labelInstructions);
            panelTitleBackground.Controls.Add(labelTitle);
            panelTitleBackground.Location = new System.Drawing.Point(1, 1);
            panelTitleBackground.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            panelTitleBackground.LookAndFeel.UseDefaultLookAndFeel = false;
            panelTitleBackground.Name = "panelTitleBackground";
            panelTitleBackground.Size = new System.Drawing.Size(398, 53);
            panelTitleBackground.TabIndex = 82;
            // 
            // pictureEdit1
            // 
            pictureEdit1.EditValue = Properties.Resources.DorsarenLogoNoTextTransBgnd54x27;
            pictureEdit1.Location = new System.Drawing.Point(8, 10);
            pictureEdit1.Name = "pictureEdit1";
            pictureEdit1.Properties.AllowFocused = false;
            pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pictureEdit1.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            pictureEdit1.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            pictureEdit1.Properties.ShowMenu = false;
            pictureEdit1.Size = new System.Drawing.Size(57, 29);
            pictureEdit1.TabIndex = 62;
            // 
            // labelInstructions
            // 
            labelInstructions.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular,
                                                                        System.Drawing.GraphicsUnit.Pixel);
            labelInstructions.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            labelInstructions.Appearance.Options.UseFont = true;
            labelInstructions.Appearance.Options.UseForeColor = true;
            labelInstructions.Location = new System.Drawing.Point(71, 28);
            labelInstructions.Name = "labelInstructions";
            labelInstructions.Size = new System.Drawing.Size(242, 13);
            labelInstructions.TabIndex = 61;
            labelInstructions.Text = "Set application options to suit your way of working";
            // 
            // labelTitle
            // 
            labelTitle.Appearance.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            labelTitle.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            labelTitle.Appearance.Options.UseFont = true;
            labelTitle.Appearance.Options.UseForeColor = true;
            labelTitle.Location = new System.Drawing.Point(70, 10);
            labelTitle.Name = "labelTitle";
            labelTitle.Size = new System.Drawing.Size(165, 18);
            labelTitle.TabIndex = 0;
            labelTitle.Text = "Your Dorsaren Settings";
            // 
            // panelPrefsBorder
            // 
            panelPrefsBorder.Anchor =
                (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) |
                                                     System.Windows.Forms.AnchorStyles.Left) |
                                                    System.Windows.Forms.AnchorStyles.Right);
            panelPrefsBorder.Appearance.BackColor = System.Drawing.Color.White;
            panelPrefsBorder.Appearance.BorderColor = System.Drawing.Color.Silver;
            panelPrefsBorder.Appearance.Options.UseBackColor = true;
            panelPrefsBorder.Appearance.Options.UseBorderColor = true;
            panelPrefsBorder.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelPrefsBorder.Controls.Add(xtraScrollableControl1);
            panelPrefsBorder.Controls.Add(panelSettingsHeader);
            panelPrefsBorder.Location = new System.Drawing.Point(1, 54);
            panelPrefsBorder.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            panelPrefsBorder.LookAndFeel.UseDefaultLookAndFeel = false;
            panelPrefsBorder.Name = "panelPrefsBorder";
            panelPrefsBorder.Size = new System.Drawing.Size(398, 1713);
            panelPrefsBorder.TabIndex = 80;
            // 
            // xtraScrollableControl1
            // 
            xtraScrollableControl1.Anchor =
                (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) |
                                                     System.Windows.Forms.AnchorStyles.Left) |
                                                    System.Windows.Forms.AnchorStyles.Right);
            xtraScrollableControl1.Appearance.BackColor = System.Drawing.Color.White;
            xtraScrollableControl1.Appearance.Options.UseBackColor = true;
            xtraScrollableControl1.Controls.Add(panelToolbar);
            xtraScrollableControl1.Controls.Add(panelControlBottomControls);
            xtraScrollableControl1.Controls.Add(panelAppOptions);
            xtraScrollableControl1.Controls.Add(panelAttachmentMute);
            xtraScrollableControl1.Controls.Add(labelControlConvViewerSC);
            xtraScrollableControl1.Controls.Add(cboConversation);
            xtraScrollableControl1.Controls.Add(keyboardShortcutsHeader);
            xtraScrollableControl1.Controls.Add(labelControlToolbarSC);
            xtraScrollableControl1.Controls.Add(labelControlFilterSC);
            xtraScrollableControl1.Controls.Add(labelControlSearchSC);
            xtraScrollableControl1.Controls.Add(cboTagger);
            xtraScrollableControl1.Controls.Add(cboFilter);
            xtraScrollableControl1.Controls.Add(cboSearch);
            xtraScrollableControl1.Controls.Add(panelNotifications);
            xtraScrollableControl1.Location = new System.Drawing.Point(1, 22);
            xtraScrollableControl1.Name = "xtraScrollableControl1";
            xtraScrollableControl1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            xtraScrollableControl1.Size = new System.Drawing.Size(397, 1690);
            xtraScrollableControl1.TabIndex = 0;
            // 
            // panelToolbar
            // 
            panelToolbar.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            panelToolbar.Controls.Add(labelControlTagBar);
            panelToolbar.Controls.Add(labelControlDorsarenToolbar);
            panelToolbar.Controls.Add(checkEditShowTaggerButtonInToolbar);
            panelToolbar.Controls.Add(checkEditShowSearchInToolbar);
            panelToolbar.Controls.Add(checkEditShowReaderOnToolbar);
            panelToolbar.Controls.Add(checkEditShowFilterOnToolbar);
            panelToolbar.Controls.Add(checkEditShowMuteInToolbar);
            panelToolbar.Controls.Add(checkEditShowTagBar);
            panelToolbar.Controls.Add(labelControlTagger);
            panelToolbar.Controls.Add(cbEmbeddedTaggerOptions);
            panelToolbar.Controls.Add(checkEditShowStatusInToolbar);
            panelToolbar.Controls.Add(checkEditShowColorsInTagBar);
            panelToolbar.Controls.Add(checkEditShowQuickSearchInToolbar);
            panelToolbar.Controls.Add(checkEditShowIconsOnlyInToolbar);
            panelToolbar.Controls.Add(panelControlToolbarHeader);
            panelToolbar.Location = new System.Drawing.Point(0, 570);
            panelToolbar.Name = "panelToolbar";
            panelToolbar.Size = new System.Drawing.Size(426, 303);
            panelToolbar.TabIndex = 142;
            // 
            // labelControlTagBar
            // 
            labelControlTagBar.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            labelControlTagBar.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            labelControlTagBar.Appearance.Options.UseFont = true;
            labelControlTagBar.Appearance.Options.UseForeColor = true;
            labelControlTagBar.Location = new System.Drawing.Point(18, 244);
            labelControlTagBar.Name = "labelControlTagBar";
            labelControlTagBar.Size = new System.Drawing.Size(46, 13);
            labelControlTagBar.TabIndex = 12;
            labelControlTagBar.Text = "Tag Bar:";
            // 
            // labelControlDorsarenToolbar
            // 
            labelControlDorsarenToolbar.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            labelControlDorsarenToolbar.Appearance.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            labelControlDorsarenToolbar.Appearance.Options.UseFont = true;
            labelControlDorsarenToolbar.Appearance.Options.UseForeColor = true;
            labelControlDorsarenToolbar.Location = new System.Drawing.Point(18, 60);
            labelControlDorsarenToolbar.Name = "labelControlDorsarenToolbar";
            labelControlDorsarenToolbar.Size = new System.Drawing.Size(101, 13);
            labelControlDorsarenToolbar.TabIndex = 3;
            labelControlDorsarenToolbar.Text = "Dorsaren Toolbar:";
            // 
            // checkEditShowTaggerButtonInToolbar
            // 
            checkEditShowTaggerButtonInToolbar.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            checkEditShowTaggerButtonInToolbar.Location = new System.Drawing.Point(17, 97);
            checkEditShowTaggerButtonInToolbar.Name = "checkEditShowTaggerButtonInToolbar";
            checkEditShowTaggerButtonInToolbar.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            checkEditShowTaggerButtonInToolbar.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            checkEditShowTaggerButtonInToolbar.Properties.Appearance.Options.UseFont = true;
            checkEditShowTaggerButtonInToolbar.Properties.Appearance.Options.UseForeColor = true;
            checkEditShowTaggerButtonInToolbar.Properties.Caption = "Show the Tagger button";
            checkEditShowTaggerButtonInToolbar.Size = new System.Drawing.Size(351, 19);
            checkEditShowTaggerButtonInToolbar.TabIndex = 9;
            // 
            // checkEditShowSearchInToolbar
            // 
            checkEditShowSearchInToolbar.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            checkEditShowSearchInToolbar.Location = new System.Drawing.Point(17, 117);
            checkEditShowSearchInToolbar.Name = "checkEditShowSearchInToolbar";
            checkEditShowSearchInToolbar.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            checkEditShowSearchInToolbar.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            checkEditShowSearchInToolbar.Properties.Appearance.Options.UseFont = true;
            checkEditShowSearchInToolbar.Properties.Appearance.Options.UseForeColor = true;
            checkEditShowSearchInToolbar.Properties.Caption = "Show the Search button";
            checkEditShowSearchInToolbar.Size = new System.Drawing.Size(351, 19);
            checkEditShowSearchInToolbar.TabIndex = 5;
            // 
            // checkEditShowReaderOnToolbar
            // 
            checkEditShowReaderOnToolbar.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            checkEditShowReaderOnToolbar.Location = new System.Drawing.Point(17, 157);
            checkEditShowReaderOnToolbar.Name = "checkEditShowReaderOnToolbar";
            checkEditShowReaderOnToolbar.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            checkEditShowReaderOnToolbar.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            checkEditShowReaderOnToolbar.Properties.Appearance.Options.UseFont = true;
            checkEditShowReaderOnToolbar.Properties.Appearance.Options.UseForeColor = true;
            checkEditShowReaderOnToolbar.Properties.Caption = "Show the Reader button";
            checkEditShowReaderOnToolbar.Size = new System.Drawing.Size(351, 19);
            checkEditShowReaderOnToolbar.TabIndex = 7;
            // 
            // checkEditShowFilterOnToolbar
            // 
            checkEditShowFilterOnToolbar.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            checkEditShowFilterOnToolbar.Location = new System.Drawing.Point(17, 137);
            checkEditShowFilterOnToolbar.Name = "checkEditShowFilterOnToolbar";
            checkEditShowFilterOnToolbar.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            checkEditShowFilterOnToolbar.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            checkEditShowFilterOnToolbar.Properties.Appearance.Options.UseFont = true;
            checkEditShowFilterOnToolbar.Properties.Appearance.Options.UseForeColor = true;
            checkEditShowFilterOnToolbar.Properties.Caption = "Show the Filter button";
            checkEditShowFilterOnToolbar.Size = new System.Drawing.Size(351, 19);
            checkEditShowFilterOnToolbar.TabIndex = 6;
            // 
            // checkEditShowMuteInToolbar
            // 
            checkEditShowMuteInToolbar.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            checkEditShowMuteInToolbar.Location = new System.Drawing.Point(17, 177);
            checkEditShowMuteInToolbar.Name = "checkEditShowMuteInToolbar";
            checkEditShowMuteInToolbar.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            checkEditShowMuteInToolbar.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            checkEditShowMuteInToolbar.Properties.Appearance.Options.UseFont = true;
            checkEditShowMuteInToolbar.Properties.Appearance.Options.UseForeColor = true;
            checkEditShowMuteInToolbar.Properties.Caption = "Show the Mute Conversation button";
            checkEditShowMuteInToolbar.Size = new System.Drawing.Size(351, 19);
            checkEditShowMuteInToolbar.TabIndex = 8;
            // 
            // checkEditShowTagBar
            // 
            checkEditShowTagBar.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            checkEditShowTagBar.Location = new System.Drawing.Point(17, 260);
            checkEditShowTagBar.Name = "checkEditShowTagBar";
            checkEditShowTagBar.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            checkEditShowTagBar.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            checkEditShowTagBar.Properties.Appearance.Options.UseFont = true;
            checkEditShowTagBar.Properties.Appearance.Options.UseForeColor = true;
            checkEditShowTagBar.Properties.Caption = "Show the Tag Bar toolbar";
            checkEditShowTagBar.Size = new System.Drawing.Size(353, 19);
            toolTipItem1.Text = "Uncheck this option if you don't want to see the Dorsaren Tag Bar toolbar in Outlook even if you have tags set to show on it.";
            superToolTip1.Items.Add(toolTipItem1);
            checkEditShowTagBar.SuperTip = superToolTip1;
            checkEditShowTagBar.TabIndex = 13;
            // 
            // labelControlTagger
            // 
            labelControlTagger.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            labelControlTagger.Appearance.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            labelControlTagger.Appearance.Options.UseFont = true;
            labelControlTagger.Appearance.Options.UseForeColor = true;
            labelControlTagger.Location = new System.Drawing.Point(18, 35);
            labelControlTagger.Name = "labelControlTagger";
            labelControlTagger.Size = new System.Drawing.Size(127, 13);
            labelControlTagger.TabIndex = 0;
            labelControlTagger.Text = "Dorsaren Tagger Location:";


            // cbEmbeddedTaggerOptions
            // 
            cbEmbeddedTaggerOptions.Location = new System.Drawing.Point(154, 32);
            cbEmbeddedTaggerOptions.Name = "cbEmbeddedTaggerOptions";
            cbEmbeddedTaggerOptions.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            cbEmbeddedTaggerOptions.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            cbEmbeddedTaggerOptions.Properties.Appearance.Options.UseForeColor = true;
            cbEmbeddedTaggerOptions.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cbEmbeddedTaggerOptions.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbEmbeddedTaggerOptions.Size = new System.Drawing.Size(178, 20);
            cbEmbeddedTaggerOptions.TabIndex = 1;
            cbEmbeddedTaggerOptions.SelectedIndexChanged += new System.EventHandler(this.cbEmbeddedTaggerOptions_SelectedIndexChanged);
            // 
            // checkEditShowStatusInToolbar
            // 
            checkEditShowStatusInToolbar.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            checkEditShowStatusInToolbar.Location = new System.Drawing.Point(17, 197);
            checkEditShowStatusInToolbar.Name = "checkEditShowStatusInToolbar";
            checkEditShowStatusInToolbar.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            checkEditShowStatusInToolbar.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            checkEditShowStatusInToolbar.Properties.Appearance.Options.UseFont = true;
            checkEditShowStatusInToolbar.Properties.Appearance.Options.UseForeColor = true;
            checkEditShowStatusInToolbar.Properties.Caption = "Show the Status button";
            checkEditShowStatusInToolbar.Size = new System.Drawing.Size(351, 19);
            checkEditShowStatusInToolbar.TabIndex = 10;
            // 
            // checkEditShowColorsInTagBar
            // 
            checkEditShowColorsInTagBar.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            checkEditShowColorsInTagBar.EditValue = true;
            checkEditShowColorsInTagBar.Location = new System.Drawing.Point(17, 280);
            checkEditShowColorsInTagBar.Name = "checkEditShowColorsInTagBar";
            checkEditShowColorsInTagBar.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            checkEditShowColorsInTagBar.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            checkEditShowColorsInTagBar.Properties.Appearance.Options.UseFont = true;
            checkEditShowColorsInTagBar.Properties.Appearance.Options.UseForeColor = true;
            checkEditShowColorsInTagBar.Properties.Caption = "Show tag colors";
            checkEditShowColorsInTagBar.Size = new System.Drawing.Size(354, 19);
            toolTipItem2.Text = "Show or hide tag colors on the Tag Bar. \r\n\r\nUncheck this setting to make more tags visible on the Tag Bar.";
            superToolTip2.Items.Add(toolTipItem2);
            checkEditShowColorsInTagBar.SuperTip = superToolTip2;
            checkEditShowColorsInTagBar.TabIndex = 14;
            checkEditShowColorsInTagBar.CheckedChanged += new System.EventHandler(checkEditShowColorsInTagBar_CheckedChanged);
            // 
            // checkEditShowQuickSearchInToolbar
            // 
            checkEditShowQuickSearchInToolbar.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            checkEditShowQuickSearchInToolbar.Location = new System.Drawing.Point(17, 217);
            checkEditShowQuickSearchInToolbar.Name = "checkEditShowQuickSearchInToolbar";
            checkEditShowQuickSearchInToolbar.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            checkEditShowQuickSearchInToolbar.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            checkEditShowQuickSearchInToolbar.Properties.Appearance.Options.UseFont = true;
            checkEditShowQuickSearchInToolbar.Properties.Appearance.Options.UseForeColor = true;
            checkEditShowQuickSearchInToolbar.Properties.Caption = "Show the Quick Search box";
            checkEditShowQuickSearchInToolbar.Size = new System.Drawing.Size(355, 19);
            checkEditShowQuickSearchInToolbar.TabIndex = 11;
            // 
            // checkEditShowIconsOnlyInToolbar
            // 
            checkEditShowIconsOnlyInToolbar.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            checkEditShowIconsOnlyInToolbar.Location = new System.Drawing.Point(17, 77);
            checkEditShowIconsOnlyInToolbar.Name = "checkEditShowIconsOnlyInToolbar";
            checkEditShowIconsOnlyInToolbar.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            checkEditShowIconsOnlyInToolbar.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            checkEditShowIconsOnlyInToolbar.Properties.Appearance.Options.UseFont = true;
            checkEditShowIconsOnlyInToolbar.Properties.Appearance.Options.UseForeColor = true;
            checkEditShowIconsOnlyInToolbar.Properties.Caption = "Show icons only";
            checkEditShowIconsOnlyInToolbar.Size = new System.Drawing.Size(353, 19);
            checkEditShowIconsOnlyInToolbar.TabIndex = 4;
            // 
            // panelControlToolbarHeader
            //
            panelControlToolbarHeader.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            panelControlToolbarHeader.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            panelControlToolbarHeader.Appearance.BorderColor = System.Drawing.Color.Gainsboro;
            panelControlToolbarHeader.Appearance.Options.UseBackColor = true;
            panelControlToolbarHeader.Appearance.Options.UseBorderColor = true;
            panelControlToolbarHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            panelControlToolbarHeader.Controls.Add(dorsarenSimpleButtonToolbars);
            panelControlToolbarHeader.Controls.Add(labelControlDorsarenToolbarHeader);
            panelControlToolbarHeader.Location = new System.Drawing.Point(8, 4);
            panelControlToolbarHeader.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            panelControlToolbarHeader.LookAndFeel.UseDefaultLookAndFeel = false;
            panelControlToolbarHeader.Name = "panelControlToolbarHeader";
            panelControlToolbarHeader.Size = new System.Drawing.Size(377, 20);
            panelControlToolbarHeader.TabIndex = 139;
            // 
            // dorsarenSimpleButtonToolbars
            //
            dorsarenSimpleButtonToolbars.AllowFocus = false;
            dorsarenSimpleButtonToolbars.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            dorsarenSimpleButtonToolbars.Appearance.BackColor = System.Drawing.Color.Transparent;
            dorsarenSimpleButtonToolbars.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dorsarenSimpleButtonToolbars.Appearance.ForeColor = System.Drawing.Color.Black;
            dorsarenSimpleButtonToolbars.Appearance.Options.UseBackColor = true;
            dorsarenSimpleButtonToolbars.Appearance.Options.UseFont = true;
            dorsarenSimpleButtonToolbars.Appearance.Options.UseForeColor = true;
            dorsarenSimpleButtonToolbars.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            dorsarenSimpleButtonToolbars.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            dorsarenSimpleButtonToolbars.Image = Properties.Resources.HelpButton16x16;
            dorsarenSimpleButtonToolbars.Location = new System.Drawing.Point(357, 0);
            dorsarenSimpleButtonToolbars.Name = "dorsarenSimpleButtonToolbars";
            dorsarenSimpleButtonToolbars.Size = new System.Drawing.Size(20, 20);
            toolTipItem3.Text = "Get help with Toolbars and Tagger";
            superToolTip3.Items.Add(toolTipItem3);
            dorsarenSimpleButtonToolbars.SuperTip = superToolTip3;
            dorsarenSimpleButtonToolbars.TabIndex = 66;
            dorsarenSimpleButtonToolbars.ToolTip = "Delete Group";
            dorsarenSimpleButtonToolbars.Click += new System.EventHandler(dorsarenSimpleButtonToolbars_Click);
            // 
            // labelControlDorsarenToolbarHeader
            // 
            labelControlDorsarenToolbarHeader.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            labelControlDorsarenToolbarHeader.Appearance.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            labelControlDorsarenToolbarHeader.Appearance.ForeColor = System.Drawing.Color.Black;
            labelControlDorsarenToolbarHeader.Appearance.Options.UseFont = true;
            labelControlDorsarenToolbarHeader.Appearance.Options.UseForeColor = true;
            labelControlDorsarenToolbarHeader.Location = new System.Drawing.Point(7, 3);
            labelControlDorsarenToolbarHeader.Name = "labelControlDorsarenToolbarHeader";
            labelControlDorsarenToolbarHeader.Size = new System.Drawing.Size(154, 14);
            labelControlDorsarenToolbarHeader.TabIndex = 0;
            labelControlDorsarenToolbarHeader.Text = "Dorsaren Toolbars & Tagger";
            labelControlDorsarenToolbarHeader.UseMnemonic = false;
            // 
            // panelControlBottomControls
            //
            panelControlBottomControls.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            panelControlBottomControls.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControlBottomControls.Controls.Add(labelControlContactsInlineHelp);
            panelControlBottomControls.Controls.Add(comboBoxContactsFolder);
            panelControlBottomControls.Controls.Add(panelControlContactsHeader);
            panelControlBottomControls.Controls.Add(labelControl1);
            panelControlBottomControls.Controls.Add(cmdWatchSentFoldersConfig);
            panelControlBottomControls.Controls.Add(pictureBoxTwitter);
            panelControlBottomControls.Controls.Add(textTwitterPWD);
            panelControlBottomControls.Controls.Add(labelControlSpecFolders);
            panelControlBottomControls.Controls.Add(labelControlTwitterPW);
            panelControlBottomControls.Controls.Add(panelControlTwitterHeader);
            panelControlBottomControls.Controls.Add(textTwitterUID);
            panelControlBottomControls.Controls.Add(labelControlTwitterUser);
            panelControlBottomControls.Controls.Add(cmdWatchFoldersConfig);
            panelControlBottomControls.Controls.Add(panelWatchHeader);
            panelControlBottomControls.Controls.Add(labelMaxGroupSearchResults);
            panelControlBottomControls.Controls.Add(labelControlMaxSearchGroups);
            panelControlBottomControls.Controls.Add(labelControlMaxSearchResults);
            panelControlBottomControls.Controls.Add(localSearchMaxResults);
            panelControlBottomControls.Controls.Add(panelSearchHeader);
            panelControlBottomControls.Location = new System.Drawing.Point(0, 1308);
            panelControlBottomControls.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            panelControlBottomControls.LookAndFeel.UseDefaultLookAndFeel = false;
            panelControlBottomControls.Name = "panelControlBottomControls";
            panelControlBottomControls.Size = new System.Drawing.Size(426, 382);
            panelControlBottomControls.TabIndex = 148;
            // 
            // labelControlContactsInlineHelp
            //
            labelControlContactsInlineHelp.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            labelControlContactsInlineHelp.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            labelControlContactsInlineHelp.Appearance.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            labelControlContactsInlineHelp.Appearance.Options.UseFont = true;
            labelControlContactsInlineHelp.Appearance.Options.UseForeColor = true;
            labelControlContactsInlineHelp.AutoEllipsis = true;
            labelControlContactsInlineHelp.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            labelControlContactsInlineHelp.Location = new System.Drawing.Point(13, 335);
            labelControlContactsInlineHelp.Name = "labelControlContactsInlineHelp";
            labelControlContactsInlineHelp.Size = new System.Drawing.Size(376, 18);

            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
        }

        #endregion
    }
}
