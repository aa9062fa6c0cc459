namespace Dorsaren.Forms.Config.Tags
{
    partial class TagProperties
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
            this.labelControlTagName = new DevExpress.XtraEditors.LabelControl();
            this.labelControlColor = new DevExpress.XtraEditors.LabelControl();
            this.colorCombobox = new Dorsaren.Forms.ColorCombobox.ColorCombobox();
            this.checkEditPrivate = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditShowOnTagBar = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButtonConfigureTagBar = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditExcludeFromConversations = new DevExpress.XtraEditors.CheckEdit();
            this.labelControlActions = new DevExpress.XtraEditors.LabelControl();
            this.checkEditMoveTo = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButtonChooseFolder = new DevExpress.XtraEditors.SimpleButton();
            this.labelControlMoveToFolder = new DevExpress.XtraEditors.LabelControl();
            this.checkEditRunOnIncomingMail = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditSetTags = new DevExpress.XtraEditors.CheckEdit();
            this.tagTextBoxSelectorSetTags = new Dorsaren.Forms.TagTextBoxSelector();
            this.checkEditUnsetTags = new DevExpress.XtraEditors.CheckEdit();
            this.tagTextBoxSelectorUnsetTags = new Dorsaren.Forms.TagTextBoxSelector();
            this.checkEditMarkRead = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditMarkUnread = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditCreateTask = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditCreateAppointment = new DevExpress.XtraEditors.CheckEdit();
            this.panelControlSettings = new DevExpress.XtraEditors.PanelControl();
            this.panelControlSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelControlTagName
            // 
            this.labelControlTagName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControlTagName.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelControlTagName.Appearance.Options.UseFont = true;
            this.labelControlTagName.AutoEllipsis = true;
            this.labelControlTagName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControlTagName.Location = new System.Drawing.Point(6, 6);
            this.labelControlTagName.Name = "labelControlTagName";
            this.labelControlTagName.Size = new System.Drawing.Size(238, 13);
            this.labelControlTagName.TabIndex = 0;
            this.labelControlTagName.Text = "";
            // 
            // labelControlColor
            // 
            this.labelControlColor.Location = new System.Drawing.Point(6, 33);
            this.labelControlColor.Name = "labelControlColor";
            this.labelControlColor.TabIndex = 0;
            this.labelControlColor.Text = "Color:";
            // 
            // colorCombobox
            // 
            this.colorCombobox.Location = new System.Drawing.Point(80, 28);
            this.colorCombobox.Name = "colorCombobox";
            this.colorCombobox.Size = new System.Drawing.Size(112, 23);
            this.colorCombobox.TabIndex = 1;
            this.colorCombobox.ColorChanged += new System.EventHandler(this.setting_Changed);
            // 
            // checkEditPrivate
            // 
            this.checkEditPrivate.Location = new System.Drawing.Point(4, 56);
            this.checkEditPrivate.Name = "checkEditPrivate";
            this.checkEditPrivate.Properties.Caption = "Private (does not travel with mail)";
            this.checkEditPrivate.Size = new System.Drawing.Size(240, 19);
            this.checkEditPrivate.TabIndex = 2;
            this.checkEditPrivate.CheckedChanged += new System.EventHandler(this.setting_Changed);
            // 
            // checkEditShowOnTagBar
            // 
            this.checkEditShowOnTagBar.Location = new System.Drawing.Point(4, 78);
            this.checkEditShowOnTagBar.Name = "checkEditShowOnTagBar";
            this.checkEditShowOnTagBar.Properties.Caption = "Show on tag bar";
            this.checkEditShowOnTagBar.Size = new System.Drawing.Size(150, 19);
            this.checkEditShowOnTagBar.TabIndex = 3;
            this.checkEditShowOnTagBar.CheckedChanged += new System.EventHandler(this.setting_Changed);
            // 
            // simpleButtonConfigureTagBar
            // 
            this.simpleButtonConfigureTagBar.Location = new System.Drawing.Point(160, 77);
            this.simpleButtonConfigureTagBar.Name = "simpleButtonConfigureTagBar";
            this.simpleButtonConfigureTagBar.Size = new System.Drawing.Size(84, 21);
            this.simpleButtonConfigureTagBar.TabIndex = 4;
            this.simpleButtonConfigureTagBar.Text = "Tag Bar...";
            this.simpleButtonConfigureTagBar.Click += new System.EventHandler(this.simpleButtonConfigureTagBar_Click);
            // 
            // checkEditExcludeFromConversations
            // 
            this.checkEditExcludeFromConversations.Location = new System.Drawing.Point(4, 100);
            this.checkEditExcludeFromConversations.Name = "checkEditExcludeFromConversations";
            this.checkEditExcludeFromConversations.Properties.Caption = "Not applied to conversations";
            this.checkEditExcludeFromConversations.Size = new System.Drawing.Size(240, 19);
            this.checkEditExcludeFromConversations.TabIndex = 5;
            this.checkEditExcludeFromConversations.CheckedChanged += new System.EventHandler(this.setting_Changed);
            // 
            // labelControlActions
            // 
            this.labelControlActions.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelControlActions.Appearance.Options.UseFont = true;
            this.labelControlActions.Location = new System.Drawing.Point(6, 128);
            this.labelControlActions.Name = "labelControlActions";
            this.labelControlActions.TabIndex = 0;
            this.labelControlActions.Text = "When the tag is assigned:";
            // 
            // checkEditMoveTo
            // 
            this.checkEditMoveTo.Location = new System.Drawing.Point(4, 146);
            this.checkEditMoveTo.Name = "checkEditMoveTo";
            this.checkEditMoveTo.Properties.Caption = "Move to folder";
            this.checkEditMoveTo.Size = new System.Drawing.Size(150, 19);
            this.checkEditMoveTo.TabIndex = 6;
            this.checkEditMoveTo.CheckedChanged += new System.EventHandler(this.setting_Changed);
            // 
            // simpleButtonChooseFolder
            // 
            this.simpleButtonChooseFolder.Location = new System.Drawing.Point(160, 145);
            this.simpleButtonChooseFolder.Name = "simpleButtonChooseFolder";
            this.simpleButtonChooseFolder.Size = new System.Drawing.Size(84, 21);
            this.simpleButtonChooseFolder.TabIndex = 7;
            this.simpleButtonChooseFolder.Text = "Folder...";
            this.simpleButtonChooseFolder.Click += new System.EventHandler(this.simpleButtonChooseFolder_Click);
            // 
            // labelControlMoveToFolder
            // 
            this.labelControlMoveToFolder.AutoEllipsis = true;
            this.labelControlMoveToFolder.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControlMoveToFolder.Location = new System.Drawing.Point(24, 169);
            this.labelControlMoveToFolder.Name = "labelControlMoveToFolder";
            this.labelControlMoveToFolder.Size = new System.Drawing.Size(220, 13);
            this.labelControlMoveToFolder.TabIndex = 0;
            this.labelControlMoveToFolder.Text = "";
            // 
            // checkEditRunOnIncomingMail
            // 
            this.checkEditRunOnIncomingMail.Location = new System.Drawing.Point(4, 188);
            this.checkEditRunOnIncomingMail.Name = "checkEditRunOnIncomingMail";
            this.checkEditRunOnIncomingMail.Properties.Caption = "Also on incoming mail";
            this.checkEditRunOnIncomingMail.Size = new System.Drawing.Size(220, 19);
            this.checkEditRunOnIncomingMail.TabIndex = 8;
            this.checkEditRunOnIncomingMail.CheckedChanged += new System.EventHandler(this.setting_Changed);
            // 
            // checkEditSetTags
            // 
            this.checkEditSetTags.Location = new System.Drawing.Point(4, 210);
            this.checkEditSetTags.Name = "checkEditSetTags";
            this.checkEditSetTags.Properties.Caption = "Add the tags";
            this.checkEditSetTags.Size = new System.Drawing.Size(220, 19);
            this.checkEditSetTags.TabIndex = 9;
            this.checkEditSetTags.CheckedChanged += new System.EventHandler(this.setting_Changed);
            // 
            // tagTextBoxSelectorSetTags
            // 
            this.tagTextBoxSelectorSetTags.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tagTextBoxSelectorSetTags.Location = new System.Drawing.Point(24, 232);
            this.tagTextBoxSelectorSetTags.Name = "tagTextBoxSelectorSetTags";
            this.tagTextBoxSelectorSetTags.Size = new System.Drawing.Size(220, 20);
            this.tagTextBoxSelectorSetTags.TabIndex = 10;
            // 
            // checkEditUnsetTags
            // 
            this.checkEditUnsetTags.Location = new System.Drawing.Point(4, 258);
            this.checkEditUnsetTags.Name = "checkEditUnsetTags";
            this.checkEditUnsetTags.Properties.Caption = "Remove the tags";
            this.checkEditUnsetTags.Size = new System.Drawing.Size(220, 19);
            this.checkEditUnsetTags.TabIndex = 11;
            this.checkEditUnsetTags.CheckedChanged += new System.EventHandler(this.setting_Changed);
            // 
            // tagTextBoxSelectorUnsetTags
            // 
            this.tagTextBoxSelectorUnsetTags.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tagTextBoxSelectorUnsetTags.Location = new System.Drawing.Point(24, 280);
            this.tagTextBoxSelectorUnsetTags.Name = "tagTextBoxSelectorUnsetTags";
            this.tagTextBoxSelectorUnsetTags.Size = new System.Drawing.Size(220, 20);
            this.tagTextBoxSelectorUnsetTags.TabIndex = 12;
            // 
            // checkEditMarkRead
            // 
            this.checkEditMarkRead.Location = new System.Drawing.Point(4, 306);
            this.checkEditMarkRead.Name = "checkEditMarkRead";
            this.checkEditMarkRead.Properties.Caption = "Mark as read";
            this.checkEditMarkRead.Size = new System.Drawing.Size(220, 19);
            this.checkEditMarkRead.TabIndex = 13;
            this.checkEditMarkRead.CheckedChanged += new System.EventHandler(this.setting_Changed);
            // 
            // checkEditMarkUnread
            // 
            this.checkEditMarkUnread.Location = new System.Drawing.Point(4, 328);
            this.checkEditMarkUnread.Name = "checkEditMarkUnread";
            this.checkEditMarkUnread.Properties.Caption = "Mark as unread";
            this.checkEditMarkUnread.Size = new System.Drawing.Size(220, 19);
            this.checkEditMarkUnread.TabIndex = 14;
            this.checkEditMarkUnread.CheckedChanged += new System.EventHandler(this.setting_Changed);
            // 
            // checkEditCreateTask
            // 
            this.checkEditCreateTask.Location = new System.Drawing.Point(4, 350);
            this.checkEditCreateTask.Name = "checkEditCreateTask";
            this.checkEditCreateTask.Properties.Caption = "Create a task";
            this.checkEditCreateTask.Size = new System.Drawing.Size(220, 19);
            this.checkEditCreateTask.TabIndex = 15;
            this.checkEditCreateTask.CheckedChanged += new System.EventHandler(this.setting_Changed);
            // 
            // checkEditCreateAppointment
            // 
            this.checkEditCreateAppointment.Location = new System.Drawing.Point(4, 372);
            this.checkEditCreateAppointment.Name = "checkEditCreateAppointment";
            this.checkEditCreateAppointment.Properties.Caption = "Create an appointment";
            this.checkEditCreateAppointment.Size = new System.Drawing.Size(220, 19);
            this.checkEditCreateAppointment.TabIndex = 16;
            this.checkEditCreateAppointment.CheckedChanged += new System.EventHandler(this.setting_Changed);
            // 
            // panelControlSettings
            // 
            this.panelControlSettings.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlSettings.Controls.Add(this.labelControlTagName);
            this.panelControlSettings.Controls.Add(this.labelControlColor);
            this.panelControlSettings.Controls.Add(this.colorCombobox);
            this.panelControlSettings.Controls.Add(this.checkEditPrivate);
            this.panelControlSettings.Controls.Add(this.checkEditShowOnTagBar);
            this.panelControlSettings.Controls.Add(this.simpleButtonConfigureTagBar);
            this.panelControlSettings.Controls.Add(this.checkEditExcludeFromConversations);
            this.panelControlSettings.Controls.Add(this.labelControlActions);
            this.panelControlSettings.Controls.Add(this.checkEditMoveTo);
            this.panelControlSettings.Controls.Add(this.simpleButtonChooseFolder);
            this.panelControlSettings.Controls.Add(this.labelControlMoveToFolder);
            this.panelControlSettings.Controls.Add(this.checkEditRunOnIncomingMail);
            this.panelControlSettings.Controls.Add(this.checkEditSetTags);
            this.panelControlSettings.Controls.Add(this.tagTextBoxSelectorSetTags);
            this.panelControlSettings.Controls.Add(this.checkEditUnsetTags);
            this.panelControlSettings.Controls.Add(this.tagTextBoxSelectorUnsetTags);
            this.panelControlSettings.Controls.Add(this.checkEditMarkRead);
            this.panelControlSettings.Controls.Add(this.checkEditMarkUnread);
            this.panelControlSettings.Controls.Add(this.checkEditCreateTask);
            this.panelControlSettings.Controls.Add(this.checkEditCreateAppointment);
            this.panelControlSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControlSettings.Location = new System.Drawing.Point(0, 0);
            this.panelControlSettings.Name = "panelControlSettings";
            this.panelControlSettings.Size = new System.Drawing.Size(251, 413);
            this.panelControlSettings.TabIndex = 0;
            // 
            // TagProperties
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelControlSettings);
            this.Size = new System.Drawing.Size(251, 413);
            this.Name = "TagProperties";
            this.panelControlSettings.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControlTagName;
        private DevExpress.XtraEditors.LabelControl labelControlColor;
        private Dorsaren.Forms.ColorCombobox.ColorCombobox colorCombobox;
        private DevExpress.XtraEditors.CheckEdit checkEditPrivate;
        private DevExpress.XtraEditors.CheckEdit checkEditShowOnTagBar;
        private DevExpress.XtraEditors.SimpleButton simpleButtonConfigureTagBar;
        private DevExpress.XtraEditors.CheckEdit checkEditExcludeFromConversations;
        private DevExpress.XtraEditors.LabelControl labelControlActions;
        private DevExpress.XtraEditors.CheckEdit checkEditMoveTo;
        private DevExpress.XtraEditors.SimpleButton simpleButtonChooseFolder;
        private DevExpress.XtraEditors.LabelControl labelControlMoveToFolder;
        private DevExpress.XtraEditors.CheckEdit checkEditRunOnIncomingMail;
        private DevExpress.XtraEditors.CheckEdit checkEditSetTags;
        private Dorsaren.Forms.TagTextBoxSelector tagTextBoxSelectorSetTags;
        private DevExpress.XtraEditors.CheckEdit checkEditUnsetTags;
        private Dorsaren.Forms.TagTextBoxSelector tagTextBoxSelectorUnsetTags;
        private DevExpress.XtraEditors.CheckEdit checkEditMarkRead;
        private DevExpress.XtraEditors.CheckEdit checkEditMarkUnread;
        private DevExpress.XtraEditors.CheckEdit checkEditCreateTask;
        private DevExpress.XtraEditors.CheckEdit checkEditCreateAppointment;
        private DevExpress.XtraEditors.PanelControl panelControlSettings;
    }
}
