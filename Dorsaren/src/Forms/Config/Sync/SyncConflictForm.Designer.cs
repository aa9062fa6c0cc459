namespace Dorsaren.Forms.Config.Sync
{
    partial class SyncConflictForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControlInfo = new DevExpress.XtraEditors.LabelControl();
            this.gridConflicts = new System.Windows.Forms.DataGridView();
            this.columnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnResolution = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridConflicts)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControlInfo
            // 
            this.labelControlInfo.Location = new System.Drawing.Point(12, 12);
            this.labelControlInfo.Name = "labelControlInfo";
            this.labelControlInfo.Size = new System.Drawing.Size(396, 13);
            this.labelControlInfo.TabIndex = 0;
            this.labelControlInfo.Text = "These tag configurations were changed here and on the server. Choose which copy to keep.";
            // 
            // gridConflicts
            // 
            this.gridConflicts.AllowUserToAddRows = false;
            this.gridConflicts.AllowUserToDeleteRows = false;
            this.gridConflicts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridConflicts.AutoGenerateColumns = false;
            this.gridConflicts.BackgroundColor = System.Drawing.Color.White;
            this.gridConflicts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnName,
            this.columnResolution});
            this.gridConflicts.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.gridConflicts.Location = new System.Drawing.Point(12, 34);
            this.gridConflicts.Name = "gridConflicts";
            this.gridConflicts.RowHeadersVisible = false;
            this.gridConflicts.Size = new System.Drawing.Size(416, 150);
            this.gridConflicts.TabIndex = 1;
            // 
            // columnName
            // 
            this.columnName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.columnName.DataPropertyName = "Name";
            this.columnName.HeaderText = "Configuration";
            this.columnName.Name = "columnName";
            this.columnName.ReadOnly = true;
            // 
            // columnResolution
            // 
            this.columnResolution.DataPropertyName = "Resolution";
            this.columnResolution.HeaderText = "Keep";
            this.columnResolution.Name = "columnResolution";
            this.columnResolution.Width = 160;
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButtonOK.Location = new System.Drawing.Point(283, 194);
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.Size = new System.Drawing.Size(69, 21);
            this.simpleButtonOK.TabIndex = 2;
            this.simpleButtonOK.Text = "OK";
            this.simpleButtonOK.Click += new System.EventHandler(this.simpleButtonOK_Click);
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonCancel.Location = new System.Drawing.Point(359, 194);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(69, 21);
            this.simpleButtonCancel.TabIndex = 3;
            this.simpleButtonCancel.Text = "Cancel";
            // 
            // SyncConflictForm
            // 
            this.AcceptButton = this.simpleButtonOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.simpleButtonCancel;
            this.ClientSize = new System.Drawing.Size(440, 224);
            this.Controls.Add(this.labelControlInfo);
            this.Controls.Add(this.gridConflicts);
            this.Controls.Add(this.simpleButtonOK);
            this.Controls.Add(this.simpleButtonCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(360, 200);
            this.Name = "SyncConflictForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Synchronisation Conflict";
            ((System.ComponentModel.ISupportInitialize)(this.gridConflicts)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControlInfo;
        private System.Windows.Forms.DataGridView gridConflicts;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnName;
        private System.Windows.Forms.DataGridViewComboBoxColumn columnResolution;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
    }
}
