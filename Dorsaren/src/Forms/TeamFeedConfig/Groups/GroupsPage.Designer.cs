namespace Dorsaren.Forms.TeamFeedConfig.Groups
{
    partial class GroupsPage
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
            this.labelControlTitle = new DevExpress.XtraEditors.LabelControl();
            this.labelControlStatus = new DevExpress.XtraEditors.LabelControl();
            this.columnGroup = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnMember = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnRole = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridMembers = new System.Windows.Forms.DataGridView();
            this.labelControlGroupName = new DevExpress.XtraEditors.LabelControl();
            this.textEditGroupName = new DevExpress.XtraEditors.TextEdit();
            this.labelControlGroupAddress = new DevExpress.XtraEditors.LabelControl();
            this.textEditGroupAddress = new DevExpress.XtraEditors.TextEdit();
            this.simpleButtonCreateGroup = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonRenameGroup = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDeleteGroup = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonJoinGroup = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAddMembers = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonInvite = new DevExpress.XtraEditors.SimpleButton();
            this.comboBoxEditRole = new DevExpress.XtraEditors.ComboBoxEdit();
            this.simpleButtonChangeRole = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonRemove = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridMembers)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControlTitle
            // 
            this.labelControlTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelControlTitle.Appearance.Options.UseFont = true;
            this.labelControlTitle.Location = new System.Drawing.Point(12, 8);
            this.labelControlTitle.Name = "labelControlTitle";
            this.labelControlTitle.TabIndex = 0;
            this.labelControlTitle.Text = "My Groups";
            // 
            // labelControlStatus
            // 
            this.labelControlStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControlStatus.AutoEllipsis = true;
            this.labelControlStatus.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControlStatus.Location = new System.Drawing.Point(12, 26);
            this.labelControlStatus.Name = "labelControlStatus";
            this.labelControlStatus.Size = new System.Drawing.Size(446, 13);
            this.labelControlStatus.TabIndex = 0;
            this.labelControlStatus.Text = "";
            // 
            // columnGroup
            // 
            this.columnGroup.DataPropertyName = "GroupFormattedStr";
            this.columnGroup.HeaderText = "Group";
            this.columnGroup.Name = "columnGroup";
            this.columnGroup.ReadOnly = true;
            this.columnGroup.Width = 110;
            // 
            // columnMember
            // 
            this.columnMember.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.columnMember.DataPropertyName = "UserName";
            this.columnMember.HeaderText = "Member";
            this.columnMember.Name = "columnMember";
            this.columnMember.ReadOnly = true;
            // 
            // columnRole
            // 
            this.columnRole.DataPropertyName = "Role";
            this.columnRole.HeaderText = "Role";
            this.columnRole.Name = "columnRole";
            this.columnRole.ReadOnly = true;
            this.columnRole.Width = 70;
            // 
            // columnStatus
            // 
            this.columnStatus.DataPropertyName = "InviteDisplayText";
            this.columnStatus.HeaderText = "Status";
            this.columnStatus.Name = "columnStatus";
            this.columnStatus.ReadOnly = true;
            this.columnStatus.Width = 110;
            // 
            // gridMembers
            // 
            this.gridMembers.AllowUserToAddRows = false;
            this.gridMembers.AllowUserToDeleteRows = false;
            this.gridMembers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gridMembers.AutoGenerateColumns = false;
            this.gridMembers.BackgroundColor = System.Drawing.Color.White;
            this.gridMembers.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnGroup,
            this.columnMember,
            this.columnRole,
            this.columnStatus});
            this.gridMembers.Location = new System.Drawing.Point(12, 44);
            this.gridMembers.MultiSelect = false;
            this.gridMembers.Name = "gridMembers";
            this.gridMembers.ReadOnly = true;
            this.gridMembers.RowHeadersVisible = false;
            this.gridMembers.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridMembers.Size = new System.Drawing.Size(446, 226);
            this.gridMembers.TabIndex = 0;
            this.gridMembers.SelectionChanged += new System.EventHandler(this.gridMembers_SelectionChanged);
            this.gridMembers.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridMembers_CellFormatting);
            // 
            // labelControlGroupName
            // 
            this.labelControlGroupName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControlGroupName.Location = new System.Drawing.Point(12, 281);
            this.labelControlGroupName.Name = "labelControlGroupName";
            this.labelControlGroupName.TabIndex = 0;
            this.labelControlGroupName.Text = "Group:";
            // 
            // textEditGroupName
            // 
            this.textEditGroupName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textEditGroupName.Location = new System.Drawing.Point(60, 278);
            this.textEditGroupName.Name = "textEditGroupName";
            this.textEditGroupName.Size = new System.Drawing.Size(150, 20);
            this.textEditGroupName.TabIndex = 1;
            // 
            // labelControlGroupAddress
            // 
            this.labelControlGroupAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControlGroupAddress.Location = new System.Drawing.Point(218, 281);
            this.labelControlGroupAddress.Name = "labelControlGroupAddress";
            this.labelControlGroupAddress.TabIndex = 0;
            this.labelControlGroupAddress.Text = "Address:";
            // 
            // textEditGroupAddress
            // 
            this.textEditGroupAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textEditGroupAddress.Location = new System.Drawing.Point(270, 278);
            this.textEditGroupAddress.Name = "textEditGroupAddress";
            this.textEditGroupAddress.Size = new System.Drawing.Size(188, 20);
            this.textEditGroupAddress.TabIndex = 2;
            // 
            // simpleButtonCreateGroup
            // 
            this.simpleButtonCreateGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButtonCreateGroup.Location = new System.Drawing.Point(12, 306);
            this.simpleButtonCreateGroup.Name = "simpleButtonCreateGroup";
            this.simpleButtonCreateGroup.Size = new System.Drawing.Size(106, 21);
            this.simpleButtonCreateGroup.TabIndex = 3;
            this.simpleButtonCreateGroup.Text = "New Group";
            this.simpleButtonCreateGroup.Click += new System.EventHandler(this.simpleButtonCreateGroup_Click);
            // 
            // simpleButtonRenameGroup
            // 
            this.simpleButtonRenameGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButtonRenameGroup.Location = new System.Drawing.Point(124, 306);
            this.simpleButtonRenameGroup.Name = "simpleButtonRenameGroup";
            this.simpleButtonRenameGroup.Size = new System.Drawing.Size(106, 21);
            this.simpleButtonRenameGroup.TabIndex = 4;
            this.simpleButtonRenameGroup.Text = "Rename Group";
            this.simpleButtonRenameGroup.Click += new System.EventHandler(this.simpleButtonRenameGroup_Click);
            // 
            // simpleButtonDeleteGroup
            // 
            this.simpleButtonDeleteGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButtonDeleteGroup.Location = new System.Drawing.Point(236, 306);
            this.simpleButtonDeleteGroup.Name = "simpleButtonDeleteGroup";
            this.simpleButtonDeleteGroup.Size = new System.Drawing.Size(106, 21);
            this.simpleButtonDeleteGroup.TabIndex = 5;
            this.simpleButtonDeleteGroup.Text = "Delete Group";
            this.simpleButtonDeleteGroup.Click += new System.EventHandler(this.simpleButtonDeleteGroup_Click);
            // 
            // simpleButtonJoinGroup
            // 
            this.simpleButtonJoinGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButtonJoinGroup.Location = new System.Drawing.Point(348, 306);
            this.simpleButtonJoinGroup.Name = "simpleButtonJoinGroup";
            this.simpleButtonJoinGroup.Size = new System.Drawing.Size(110, 21);
            this.simpleButtonJoinGroup.TabIndex = 6;
            this.simpleButtonJoinGroup.Text = "Join a Group...";
            this.simpleButtonJoinGroup.Click += new System.EventHandler(this.simpleButtonJoinGroup_Click);
            // 
            // simpleButtonAddMembers
            // 
            this.simpleButtonAddMembers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButtonAddMembers.Location = new System.Drawing.Point(12, 340);
            this.simpleButtonAddMembers.Name = "simpleButtonAddMembers";
            this.simpleButtonAddMembers.Size = new System.Drawing.Size(106, 21);
            this.simpleButtonAddMembers.TabIndex = 7;
            this.simpleButtonAddMembers.Text = "Add Members...";
            this.simpleButtonAddMembers.Click += new System.EventHandler(this.simpleButtonAddMembers_Click);
            // 
            // simpleButtonInvite
            // 
            this.simpleButtonInvite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButtonInvite.Location = new System.Drawing.Point(124, 340);
            this.simpleButtonInvite.Name = "simpleButtonInvite";
            this.simpleButtonInvite.Size = new System.Drawing.Size(106, 21);
            this.simpleButtonInvite.TabIndex = 8;
            this.simpleButtonInvite.Text = "Invite...";
            this.simpleButtonInvite.Click += new System.EventHandler(this.simpleButtonInvite_Click);
            // 
            // comboBoxEditRole
            // 
            this.comboBoxEditRole.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.comboBoxEditRole.Location = new System.Drawing.Point(236, 340);
            this.comboBoxEditRole.Name = "comboBoxEditRole";
            this.comboBoxEditRole.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditRole.Size = new System.Drawing.Size(80, 20);
            this.comboBoxEditRole.TabIndex = 9;
            // 
            // simpleButtonChangeRole
            // 
            this.simpleButtonChangeRole.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButtonChangeRole.Location = new System.Drawing.Point(322, 340);
            this.simpleButtonChangeRole.Name = "simpleButtonChangeRole";
            this.simpleButtonChangeRole.Size = new System.Drawing.Size(66, 21);
            this.simpleButtonChangeRole.TabIndex = 10;
            this.simpleButtonChangeRole.Text = "Set Role";
            this.simpleButtonChangeRole.Click += new System.EventHandler(this.simpleButtonChangeRole_Click);
            // 
            // simpleButtonRemove
            // 
            this.simpleButtonRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButtonRemove.Location = new System.Drawing.Point(394, 340);
            this.simpleButtonRemove.Name = "simpleButtonRemove";
            this.simpleButtonRemove.Size = new System.Drawing.Size(64, 21);
            this.simpleButtonRemove.TabIndex = 11;
            this.simpleButtonRemove.Text = "Remove";
            this.simpleButtonRemove.Click += new System.EventHandler(this.simpleButtonRemove_Click);
            // 
            // GroupsPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.labelControlTitle);
            this.Controls.Add(this.labelControlStatus);
            this.Controls.Add(this.gridMembers);
            this.Controls.Add(this.labelControlGroupName);
            this.Controls.Add(this.textEditGroupName);
            this.Controls.Add(this.labelControlGroupAddress);
            this.Controls.Add(this.textEditGroupAddress);
            this.Controls.Add(this.simpleButtonCreateGroup);
            this.Controls.Add(this.simpleButtonRenameGroup);
            this.Controls.Add(this.simpleButtonDeleteGroup);
            this.Controls.Add(this.simpleButtonJoinGroup);
            this.Controls.Add(this.simpleButtonAddMembers);
            this.Controls.Add(this.simpleButtonInvite);
            this.Controls.Add(this.comboBoxEditRole);
            this.Controls.Add(this.simpleButtonChangeRole);
            this.Controls.Add(this.simpleButtonRemove);
            this.Size = new System.Drawing.Size(470, 403);
            this.Name = "GroupsPage";
            this.VisibleChanged += new System.EventHandler(this.GroupsPage_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.gridMembers)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControlTitle;
        private DevExpress.XtraEditors.LabelControl labelControlStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnGroup;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnMember;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnRole;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnStatus;
        private System.Windows.Forms.DataGridView gridMembers;
        private DevExpress.XtraEditors.LabelControl labelControlGroupName;
        private DevExpress.XtraEditors.TextEdit textEditGroupName;
        private DevExpress.XtraEditors.LabelControl labelControlGroupAddress;
        private DevExpress.XtraEditors.TextEdit textEditGroupAddress;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCreateGroup;
        private DevExpress.XtraEditors.SimpleButton simpleButtonRenameGroup;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDeleteGroup;
        private DevExpress.XtraEditors.SimpleButton simpleButtonJoinGroup;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAddMembers;
        private DevExpress.XtraEditors.SimpleButton simpleButtonInvite;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditRole;
        private DevExpress.XtraEditors.SimpleButton simpleButtonChangeRole;
        private DevExpress.XtraEditors.SimpleButton simpleButtonRemove;
    }
}
