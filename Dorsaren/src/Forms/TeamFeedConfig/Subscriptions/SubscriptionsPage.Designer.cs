namespace Dorsaren.Forms.TeamFeedConfig.Subscriptions
{
    partial class SubscriptionsPage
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
            this.columnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnGroup = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridSubscriptions = new System.Windows.Forms.DataGridView();
            this.simpleButtonRemove = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCopyFeedUri = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridSubscriptions)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControlTitle
            // 
            this.labelControlTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelControlTitle.Appearance.Options.UseFont = true;
            this.labelControlTitle.Location = new System.Drawing.Point(12, 8);
            this.labelControlTitle.Name = "labelControlTitle";
            this.labelControlTitle.TabIndex = 0;
            this.labelControlTitle.Text = "Alerts";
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
            // columnName
            // 
            this.columnName.DataPropertyName = "Name";
            this.columnName.HeaderText = "Alert";
            this.columnName.Name = "columnName";
            this.columnName.ReadOnly = true;
            this.columnName.Width = 110;
            // 
            // columnDescription
            // 
            this.columnDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.columnDescription.DataPropertyName = "Description";
            this.columnDescription.HeaderText = "Search";
            this.columnDescription.Name = "columnDescription";
            this.columnDescription.ReadOnly = true;
            // 
            // columnType
            // 
            this.columnType.DataPropertyName = "NotifyType";
            this.columnType.HeaderText = "Delivery";
            this.columnType.Name = "columnType";
            this.columnType.ReadOnly = true;
            this.columnType.Width = 80;
            // 
            // columnGroup
            // 
            this.columnGroup.DataPropertyName = "GroupEmail";
            this.columnGroup.HeaderText = "Group";
            this.columnGroup.Name = "columnGroup";
            this.columnGroup.ReadOnly = true;
            this.columnGroup.Width = 120;
            // 
            // gridSubscriptions
            // 
            this.gridSubscriptions.AllowUserToAddRows = false;
            this.gridSubscriptions.AllowUserToDeleteRows = false;
            this.gridSubscriptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gridSubscriptions.AutoGenerateColumns = false;
            this.gridSubscriptions.BackgroundColor = System.Drawing.Color.White;
            this.gridSubscriptions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnName,
            this.columnDescription,
            this.columnType,
            this.columnGroup});
            this.gridSubscriptions.Location = new System.Drawing.Point(12, 44);
            this.gridSubscriptions.MultiSelect = false;
            this.gridSubscriptions.Name = "gridSubscriptions";
            this.gridSubscriptions.ReadOnly = true;
            this.gridSubscriptions.RowHeadersVisible = false;
            this.gridSubscriptions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridSubscriptions.Size = new System.Drawing.Size(446, 310);
            this.gridSubscriptions.TabIndex = 0;
            this.gridSubscriptions.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridSubscriptions_CellFormatting);
            // 
            // simpleButtonRemove
            // 
            this.simpleButtonRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButtonRemove.Location = new System.Drawing.Point(12, 364);
            this.simpleButtonRemove.Name = "simpleButtonRemove";
            this.simpleButtonRemove.Size = new System.Drawing.Size(90, 21);
            this.simpleButtonRemove.TabIndex = 1;
            this.simpleButtonRemove.Text = "Remove";
            this.simpleButtonRemove.Click += new System.EventHandler(this.simpleButtonRemove_Click);
            // 
            // simpleButtonCopyFeedUri
            // 
            this.simpleButtonCopyFeedUri.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButtonCopyFeedUri.Location = new System.Drawing.Point(108, 364);
            this.simpleButtonCopyFeedUri.Name = "simpleButtonCopyFeedUri";
            this.simpleButtonCopyFeedUri.Size = new System.Drawing.Size(120, 21);
            this.simpleButtonCopyFeedUri.TabIndex = 2;
            this.simpleButtonCopyFeedUri.Text = "Copy Feed Address";
            this.simpleButtonCopyFeedUri.Click += new System.EventHandler(this.simpleButtonCopyFeedUri_Click);
            // 
            // SubscriptionsPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.labelControlTitle);
            this.Controls.Add(this.labelControlStatus);
            this.Controls.Add(this.gridSubscriptions);
            this.Controls.Add(this.simpleButtonRemove);
            this.Controls.Add(this.simpleButtonCopyFeedUri);
            this.Size = new System.Drawing.Size(470, 403);
            this.Name = "SubscriptionsPage";
            this.VisibleChanged += new System.EventHandler(this.SubscriptionsPage_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.gridSubscriptions)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControlTitle;
        private DevExpress.XtraEditors.LabelControl labelControlStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnType;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnGroup;
        private System.Windows.Forms.DataGridView gridSubscriptions;
        private DevExpress.XtraEditors.SimpleButton simpleButtonRemove;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCopyFeedUri;
    }
}
