namespace Dorsaren.Forms.Config
{
    partial class ToolsPage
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
            this.labelControlBulkTagging = new DevExpress.XtraEditors.LabelControl();
            this.labelControlBulkTaggingInfo = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonTagFolders = new DevExpress.XtraEditors.SimpleButton();
            this.labelControlImport = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonImportCategories = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonImportV1 = new DevExpress.XtraEditors.SimpleButton();
            this.labelControlDeliciousUser = new DevExpress.XtraEditors.LabelControl();
            this.textEditDeliciousUser = new DevExpress.XtraEditors.TextEdit();
            this.labelControlDeliciousPassword = new DevExpress.XtraEditors.LabelControl();
            this.textEditDeliciousPassword = new DevExpress.XtraEditors.TextEdit();
            this.simpleButtonImportDelicious = new DevExpress.XtraEditors.SimpleButton();
            this.labelControlImportStatus = new DevExpress.XtraEditors.LabelControl();
            this.labelControlTagNames = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonAddBrackets = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonRemoveBrackets = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonStopConversion = new DevExpress.XtraEditors.SimpleButton();
            this.labelControlConversionStatus = new DevExpress.XtraEditors.LabelControl();
            this.labelControlSupport = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonRequestSupport = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCheckForUpdates = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // labelControlBulkTagging
            // 
            this.labelControlBulkTagging.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelControlBulkTagging.Appearance.Options.UseFont = true;
            this.labelControlBulkTagging.Location = new System.Drawing.Point(12, 12);
            this.labelControlBulkTagging.Name = "labelControlBulkTagging";
            this.labelControlBulkTagging.TabIndex = 0;
            this.labelControlBulkTagging.Text = "Bulk tagging";
            // 
            // labelControlBulkTaggingInfo
            // 
            this.labelControlBulkTaggingInfo.Location = new System.Drawing.Point(24, 32);
            this.labelControlBulkTaggingInfo.Name = "labelControlBulkTaggingInfo";
            this.labelControlBulkTaggingInfo.TabIndex = 0;
            this.labelControlBulkTaggingInfo.Text = "Tag every message in chosen folders at once.";
            // 
            // simpleButtonTagFolders
            // 
            this.simpleButtonTagFolders.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonTagFolders.Location = new System.Drawing.Point(330, 28);
            this.simpleButtonTagFolders.Name = "simpleButtonTagFolders";
            this.simpleButtonTagFolders.Size = new System.Drawing.Size(128, 21);
            this.simpleButtonTagFolders.TabIndex = 1;
            this.simpleButtonTagFolders.Text = "Tag Folders...";
            this.simpleButtonTagFolders.Click += new System.EventHandler(this.simpleButtonTagFolders_Click);
            // 
            // labelControlImport
            // 
            this.labelControlImport.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelControlImport.Appearance.Options.UseFont = true;
            this.labelControlImport.Location = new System.Drawing.Point(12, 64);
            this.labelControlImport.Name = "labelControlImport";
            this.labelControlImport.TabIndex = 0;
            this.labelControlImport.Text = "Import tags";
            // 
            // simpleButtonImportCategories
            // 
            this.simpleButtonImportCategories.Location = new System.Drawing.Point(24, 84);
            this.simpleButtonImportCategories.Name = "simpleButtonImportCategories";
            this.simpleButtonImportCategories.Size = new System.Drawing.Size(140, 21);
            this.simpleButtonImportCategories.TabIndex = 2;
            this.simpleButtonImportCategories.Text = "Outlook Categories";
            this.simpleButtonImportCategories.Click += new System.EventHandler(this.simpleButtonImportCategories_Click);
            // 
            // simpleButtonImportV1
            // 
            this.simpleButtonImportV1.Location = new System.Drawing.Point(170, 84);
            this.simpleButtonImportV1.Name = "simpleButtonImportV1";
            this.simpleButtonImportV1.Size = new System.Drawing.Size(140, 21);
            this.simpleButtonImportV1.TabIndex = 3;
            this.simpleButtonImportV1.Text = "Dorsaren 1.x Tags";
            this.simpleButtonImportV1.Click += new System.EventHandler(this.simpleButtonImportV1_Click);
            // 
            // labelControlDeliciousUser
            // 
            this.labelControlDeliciousUser.Location = new System.Drawing.Point(24, 117);
            this.labelControlDeliciousUser.Name = "labelControlDeliciousUser";
            this.labelControlDeliciousUser.TabIndex = 0;
            this.labelControlDeliciousUser.Text = "del.icio.us user:";
            // 
            // textEditDeliciousUser
            // 
            this.textEditDeliciousUser.Location = new System.Drawing.Point(116, 114);
            this.textEditDeliciousUser.Name = "textEditDeliciousUser";
            this.textEditDeliciousUser.Size = new System.Drawing.Size(100, 20);
            this.textEditDeliciousUser.TabIndex = 4;
            // 
            // labelControlDeliciousPassword
            // 
            this.labelControlDeliciousPassword.Location = new System.Drawing.Point(224, 117);
            this.labelControlDeliciousPassword.Name = "labelControlDeliciousPassword";
            this.labelControlDeliciousPassword.TabIndex = 0;
            this.labelControlDeliciousPassword.Text = "password:";
            // 
            // textEditDeliciousPassword
            // 
            this.textEditDeliciousPassword.Location = new System.Drawing.Point(280, 114);
            this.textEditDeliciousPassword.Name = "textEditDeliciousPassword";
            this.textEditDeliciousPassword.Properties.PasswordChar = '*';
            this.textEditDeliciousPassword.Size = new System.Drawing.Size(90, 20);
            this.textEditDeliciousPassword.TabIndex = 5;
            // 
            // simpleButtonImportDelicious
            // 
            this.simpleButtonImportDelicious.Location = new System.Drawing.Point(376, 113);
            this.simpleButtonImportDelicious.Name = "simpleButtonImportDelicious";
            this.simpleButtonImportDelicious.Size = new System.Drawing.Size(82, 21);
            this.simpleButtonImportDelicious.TabIndex = 6;
            this.simpleButtonImportDelicious.Text = "Import";
            this.simpleButtonImportDelicious.Click += new System.EventHandler(this.simpleButtonImportDelicious_Click);
            // 
            // labelControlImportStatus
            // 
            this.labelControlImportStatus.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControlImportStatus.Location = new System.Drawing.Point(24, 142);
            this.labelControlImportStatus.Name = "labelControlImportStatus";
            this.labelControlImportStatus.Size = new System.Drawing.Size(434, 13);
            this.labelControlImportStatus.TabIndex = 0;
            this.labelControlImportStatus.Text = "";
            // 
            // labelControlTagNames
            // 
            this.labelControlTagNames.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelControlTagNames.Appearance.Options.UseFont = true;
            this.labelControlTagNames.Location = new System.Drawing.Point(12, 170);
            this.labelControlTagNames.Name = "labelControlTagNames";
            this.labelControlTagNames.TabIndex = 0;
            this.labelControlTagNames.Text = "Tag names in mail";
            // 
            // simpleButtonAddBrackets
            // 
            this.simpleButtonAddBrackets.Location = new System.Drawing.Point(24, 190);
            this.simpleButtonAddBrackets.Name = "simpleButtonAddBrackets";
            this.simpleButtonAddBrackets.Size = new System.Drawing.Size(120, 21);
            this.simpleButtonAddBrackets.TabIndex = 7;
            this.simpleButtonAddBrackets.Text = "Add [Brackets]";
            this.simpleButtonAddBrackets.Click += new System.EventHandler(this.simpleButtonAddBrackets_Click);
            // 
            // simpleButtonRemoveBrackets
            // 
            this.simpleButtonRemoveBrackets.Location = new System.Drawing.Point(150, 190);
            this.simpleButtonRemoveBrackets.Name = "simpleButtonRemoveBrackets";
            this.simpleButtonRemoveBrackets.Size = new System.Drawing.Size(120, 21);
            this.simpleButtonRemoveBrackets.TabIndex = 8;
            this.simpleButtonRemoveBrackets.Text = "Remove Brackets";
            this.simpleButtonRemoveBrackets.Click += new System.EventHandler(this.simpleButtonRemoveBrackets_Click);
            // 
            // simpleButtonStopConversion
            // 
            this.simpleButtonStopConversion.Enabled = false;
            this.simpleButtonStopConversion.Location = new System.Drawing.Point(276, 190);
            this.simpleButtonStopConversion.Name = "simpleButtonStopConversion";
            this.simpleButtonStopConversion.Size = new System.Drawing.Size(70, 21);
            this.simpleButtonStopConversion.TabIndex = 9;
            this.simpleButtonStopConversion.Text = "Stop";
            this.simpleButtonStopConversion.Click += new System.EventHandler(this.simpleButtonStopConversion_Click);
            // 
            // labelControlConversionStatus
            // 
            this.labelControlConversionStatus.AutoEllipsis = true;
            this.labelControlConversionStatus.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControlConversionStatus.Location = new System.Drawing.Point(24, 218);
            this.labelControlConversionStatus.Name = "labelControlConversionStatus";
            this.labelControlConversionStatus.Size = new System.Drawing.Size(434, 13);
            this.labelControlConversionStatus.TabIndex = 0;
            this.labelControlConversionStatus.Text = "";
            // 
            // labelControlSupport
            // 
            this.labelControlSupport.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelControlSupport.Appearance.Options.UseFont = true;
            this.labelControlSupport.Location = new System.Drawing.Point(12, 246);
            this.labelControlSupport.Name = "labelControlSupport";
            this.labelControlSupport.TabIndex = 0;
            this.labelControlSupport.Text = "Support";
            // 
            // simpleButtonRequestSupport
            // 
            this.simpleButtonRequestSupport.Location = new System.Drawing.Point(24, 266);
            this.simpleButtonRequestSupport.Name = "simpleButtonRequestSupport";
            this.simpleButtonRequestSupport.Size = new System.Drawing.Size(140, 21);
            this.simpleButtonRequestSupport.TabIndex = 10;
            this.simpleButtonRequestSupport.Text = "Request Support...";
            this.simpleButtonRequestSupport.Click += new System.EventHandler(this.simpleButtonRequestSupport_Click);
            // 
            // simpleButtonCheckForUpdates
            // 
            this.simpleButtonCheckForUpdates.Location = new System.Drawing.Point(170, 266);
            this.simpleButtonCheckForUpdates.Name = "simpleButtonCheckForUpdates";
            this.simpleButtonCheckForUpdates.Size = new System.Drawing.Size(140, 21);
            this.simpleButtonCheckForUpdates.TabIndex = 11;
            this.simpleButtonCheckForUpdates.Text = "Check for Updates";
            this.simpleButtonCheckForUpdates.Click += new System.EventHandler(this.simpleButtonCheckForUpdates_Click);
            // 
            // ToolsPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.labelControlBulkTagging);
            this.Controls.Add(this.labelControlBulkTaggingInfo);
            this.Controls.Add(this.simpleButtonTagFolders);
            this.Controls.Add(this.labelControlImport);
            this.Controls.Add(this.simpleButtonImportCategories);
            this.Controls.Add(this.simpleButtonImportV1);
            this.Controls.Add(this.labelControlDeliciousUser);
            this.Controls.Add(this.textEditDeliciousUser);
            this.Controls.Add(this.labelControlDeliciousPassword);
            this.Controls.Add(this.textEditDeliciousPassword);
            this.Controls.Add(this.simpleButtonImportDelicious);
            this.Controls.Add(this.labelControlImportStatus);
            this.Controls.Add(this.labelControlTagNames);
            this.Controls.Add(this.simpleButtonAddBrackets);
            this.Controls.Add(this.simpleButtonRemoveBrackets);
            this.Controls.Add(this.simpleButtonStopConversion);
            this.Controls.Add(this.labelControlConversionStatus);
            this.Controls.Add(this.labelControlSupport);
            this.Controls.Add(this.simpleButtonRequestSupport);
            this.Controls.Add(this.simpleButtonCheckForUpdates);
            this.Size = new System.Drawing.Size(470, 402);
            this.Name = "ToolsPage";
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControlBulkTagging;
        private DevExpress.XtraEditors.LabelControl labelControlBulkTaggingInfo;
        private DevExpress.XtraEditors.SimpleButton simpleButtonTagFolders;
        private DevExpress.XtraEditors.LabelControl labelControlImport;
        private DevExpress.XtraEditors.SimpleButton simpleButtonImportCategories;
        private DevExpress.XtraEditors.SimpleButton simpleButtonImportV1;
        private DevExpress.XtraEditors.LabelControl labelControlDeliciousUser;
        private DevExpress.XtraEditors.TextEdit textEditDeliciousUser;
        private DevExpress.XtraEditors.LabelControl labelControlDeliciousPassword;
        private DevExpress.XtraEditors.TextEdit textEditDeliciousPassword;
        private DevExpress.XtraEditors.SimpleButton simpleButtonImportDelicious;
        private DevExpress.XtraEditors.LabelControl labelControlImportStatus;
        private DevExpress.XtraEditors.LabelControl labelControlTagNames;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAddBrackets;
        private DevExpress.XtraEditors.SimpleButton simpleButtonRemoveBrackets;
        private DevExpress.XtraEditors.SimpleButton simpleButtonStopConversion;
        private DevExpress.XtraEditors.LabelControl labelControlConversionStatus;
        private DevExpress.XtraEditors.LabelControl labelControlSupport;
        private DevExpress.XtraEditors.SimpleButton simpleButtonRequestSupport;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCheckForUpdates;
    }
}
