namespace Dorsaren.Forms.Config.Tags
{
    partial class TagsStatusPanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.labelStatusBar = new DevExpress.XtraEditors.LabelControl();
            this.syncProgress1 = new Dorsaren.Forms.Config.Sync.SyncProgress();
            this.SuspendLayout();
            // 
            // labelStatusBar
            // 
            this.labelStatusBar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.labelStatusBar.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(82)))), ((int)(((byte)(50)))));
            this.labelStatusBar.Appearance.Options.UseForeColor = true;
            this.labelStatusBar.Location = new System.Drawing.Point(42, 2);
            this.labelStatusBar.Name = "labelStatusBar";
            this.labelStatusBar.Size = new System.Drawing.Size(109, 13);
            this.labelStatusBar.TabIndex = 68;
            this.labelStatusBar.Text = "8 of 224 Tags selected";
            this.labelStatusBar.Visible = false;
            // 
            // syncProgress1
            // 
            this.syncProgress1.BackColor = System.Drawing.Color.Transparent;
            this.syncProgress1.Location = new System.Drawing.Point(0, 0);
            this.syncProgress1.Name = "syncProgress1";
            this.syncProgress1.Size = new System.Drawing.Size(162, 21);
            this.syncProgress1.TabIndex = 69;
            this.syncProgress1.Visible = false;
            // 
            // TagsStatusPanel
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.syncProgress1);
            this.Controls.Add(this.labelStatusBar);
            this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "TagsStatusPanel";
            this.Size = new System.Drawing.Size(181, 21);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelStatusBar;
        private Dorsaren.Forms.Config.Sync.SyncProgress syncProgress1;
    }
}
