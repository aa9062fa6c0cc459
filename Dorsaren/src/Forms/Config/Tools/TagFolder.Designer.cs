namespace Dorsaren.Domain
{
    partial class TagFolder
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
            this.labelControlFolders = new DevExpress.XtraEditors.LabelControl();
            this.searchLocationsTree = new Dorsaren.Forms.Search.SearchLocationsTree();
            this.labelControlAssign = new DevExpress.XtraEditors.LabelControl();
            this.tagTextBoxSelectorAssign = new Dorsaren.Forms.TagTextBoxSelector();
            this.labelControlRemove = new DevExpress.XtraEditors.LabelControl();
            this.tagTextBoxSelectorRemove = new Dorsaren.Forms.TagTextBoxSelector();
            this.checkEditFolderNames = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditParentFolderNames = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditMoveTo = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButtonChooseFolder = new DevExpress.XtraEditors.SimpleButton();
            this.labelControlMoveToFolder = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // labelControlFolders
            // 
            this.labelControlFolders.Location = new System.Drawing.Point(0, 0);
            this.labelControlFolders.Name = "labelControlFolders";
            this.labelControlFolders.TabIndex = 0;
            this.labelControlFolders.Text = "Folders:";
            // 
            // searchLocationsTree
            // 
            this.searchLocationsTree.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.searchLocationsTree.Location = new System.Drawing.Point(0, 18);
            this.searchLocationsTree.Name = "searchLocationsTree";
            this.searchLocationsTree.OutlookFoldersOnlyView = true;
            this.searchLocationsTree.Size = new System.Drawing.Size(220, 289);
            this.searchLocationsTree.TabIndex = 1;
            // 
            // labelControlAssign
            // 
            this.labelControlAssign.Location = new System.Drawing.Point(232, 0);
            this.labelControlAssign.Name = "labelControlAssign";
            this.labelControlAssign.TabIndex = 0;
            this.labelControlAssign.Text = "Add these tags:";
            // 
            // tagTextBoxSelectorAssign
            // 
            this.tagTextBoxSelectorAssign.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tagTextBoxSelectorAssign.Location = new System.Drawing.Point(232, 18);
            this.tagTextBoxSelectorAssign.Name = "tagTextBoxSelectorAssign";
            this.tagTextBoxSelectorAssign.Size = new System.Drawing.Size(258, 20);
            this.tagTextBoxSelectorAssign.TabIndex = 2;
            // 
            // labelControlRemove
            // 
            this.labelControlRemove.Location = new System.Drawing.Point(232, 46);
            this.labelControlRemove.Name = "labelControlRemove";
            this.labelControlRemove.TabIndex = 0;
            this.labelControlRemove.Text = "Remove these tags:";
            // 
            // tagTextBoxSelectorRemove
            // 
            this.tagTextBoxSelectorRemove.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tagTextBoxSelectorRemove.Location = new System.Drawing.Point(232, 64);
            this.tagTextBoxSelectorRemove.Name = "tagTextBoxSelectorRemove";
            this.tagTextBoxSelectorRemove.Size = new System.Drawing.Size(258, 20);
            this.tagTextBoxSelectorRemove.TabIndex = 3;
            // 
            // checkEditFolderNames
            // 
            this.checkEditFolderNames.Location = new System.Drawing.Point(230, 94);
            this.checkEditFolderNames.Name = "checkEditFolderNames";
            this.checkEditFolderNames.Properties.Caption = "Add each folder name as a tag";
            this.checkEditFolderNames.Size = new System.Drawing.Size(260, 19);
            this.checkEditFolderNames.TabIndex = 4;
            this.checkEditFolderNames.CheckedChanged += new System.EventHandler(this.checkEditFolderNames_CheckedChanged);
            // 
            // checkEditParentFolderNames
            // 
            this.checkEditParentFolderNames.Enabled = false;
            this.checkEditParentFolderNames.Location = new System.Drawing.Point(246, 116);
            this.checkEditParentFolderNames.Name = "checkEditParentFolderNames";
            this.checkEditParentFolderNames.Properties.Caption = "and the names of its parent folders";
            this.checkEditParentFolderNames.Size = new System.Drawing.Size(244, 19);
            this.checkEditParentFolderNames.TabIndex = 5;
            // 
            // checkEditMoveTo
            // 
            this.checkEditMoveTo.Location = new System.Drawing.Point(230, 146);
            this.checkEditMoveTo.Name = "checkEditMoveTo";
            this.checkEditMoveTo.Properties.Caption = "Move the items to";
            this.checkEditMoveTo.Size = new System.Drawing.Size(150, 19);
            this.checkEditMoveTo.TabIndex = 6;
            // 
            // simpleButtonChooseFolder
            // 
            this.simpleButtonChooseFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonChooseFolder.Location = new System.Drawing.Point(390, 145);
            this.simpleButtonChooseFolder.Name = "simpleButtonChooseFolder";
            this.simpleButtonChooseFolder.Size = new System.Drawing.Size(100, 21);
            this.simpleButtonChooseFolder.TabIndex = 7;
            this.simpleButtonChooseFolder.Text = "Folder...";
            this.simpleButtonChooseFolder.Click += new System.EventHandler(this.simpleButtonChooseFolder_Click);
            // 
            // labelControlMoveToFolder
            // 
            this.labelControlMoveToFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControlMoveToFolder.AutoEllipsis = true;
            this.labelControlMoveToFolder.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControlMoveToFolder.Location = new System.Drawing.Point(248, 170);
            this.labelControlMoveToFolder.Name = "labelControlMoveToFolder";
            this.labelControlMoveToFolder.Size = new System.Drawing.Size(242, 13);
            this.labelControlMoveToFolder.TabIndex = 0;
            this.labelControlMoveToFolder.Text = "";
            // 
            // TagFolder
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.labelControlFolders);
            this.Controls.Add(this.searchLocationsTree);
            this.Controls.Add(this.labelControlAssign);
            this.Controls.Add(this.tagTextBoxSelectorAssign);
            this.Controls.Add(this.labelControlRemove);
            this.Controls.Add(this.tagTextBoxSelectorRemove);
            this.Controls.Add(this.checkEditFolderNames);
            this.Controls.Add(this.checkEditParentFolderNames);
            this.Controls.Add(this.checkEditMoveTo);
            this.Controls.Add(this.simpleButtonChooseFolder);
            this.Controls.Add(this.labelControlMoveToFolder);
            this.Size = new System.Drawing.Size(490, 307);
            this.Name = "TagFolder";
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControlFolders;
        private Dorsaren.Forms.Search.SearchLocationsTree searchLocationsTree;
        private DevExpress.XtraEditors.LabelControl labelControlAssign;
        private Dorsaren.Forms.TagTextBoxSelector tagTextBoxSelectorAssign;
        private DevExpress.XtraEditors.LabelControl labelControlRemove;
        private Dorsaren.Forms.TagTextBoxSelector tagTextBoxSelectorRemove;
        private DevExpress.XtraEditors.CheckEdit checkEditFolderNames;
        private DevExpress.XtraEditors.CheckEdit checkEditParentFolderNames;
        private DevExpress.XtraEditors.CheckEdit checkEditMoveTo;
        private DevExpress.XtraEditors.SimpleButton simpleButtonChooseFolder;
        private DevExpress.XtraEditors.LabelControl labelControlMoveToFolder;
    }
}
