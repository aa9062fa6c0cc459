namespace Dorsaren.Forms.Config.Sync
{
    partial class SyncProgress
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
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.synchronizedButton = new System.Windows.Forms.PictureBox();
            this.notSynchronizedButton = new DevExpress.XtraEditors.SimpleButton();
            this.syncMarquee = new System.Windows.Forms.PictureBox();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.syncProgressStateLabel = new DevExpress.XtraEditors.LabelControl();
            this.resolveConflictButton = new DevExpress.XtraEditors.SimpleButton();
            this.errorButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.synchronizedButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.syncMarquee)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.synchronizedButton);
            this.panelControl1.Controls.Add(this.notSynchronizedButton);
            this.panelControl1.Controls.Add(this.syncMarquee);
            this.panelControl1.Controls.Add(this.cancelButton);
            this.panelControl1.Controls.Add(this.syncProgressStateLabel);
            this.panelControl1.Controls.Add(this.resolveConflictButton);
            this.panelControl1.Controls.Add(this.errorButton);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(157, 21);
            this.panelControl1.TabIndex = 0;
            // 
            // synchronizedButton
            // 
            this.synchronizedButton.BackColor = System.Drawing.Color.Transparent;
            this.synchronizedButton.Image = global::Dorsaren.Properties.Resources.RefreshSmall;
            this.synchronizedButton.Location = new System.Drawing.Point(3, 3);
            this.synchronizedButton.Name = "synchronizedButton";
            this.synchronizedButton.Size = new System.Drawing.Size(16, 16);
            this.synchronizedButton.TabIndex = 40;
            this.synchronizedButton.TabStop = false;
            // 
            // notSynchronizedButton
            // 
            this.notSynchronizedButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.notSynchronizedButton.Image = global::Dorsaren.Properties.Resources.GoSmall;
            this.notSynchronizedButton.Location = new System.Drawing.Point(3, 1);
            this.notSynchronizedButton.Name = "notSynchronizedButton";
            this.notSynchronizedButton.Size = new System.Drawing.Size(19, 19);
            this.notSynchronizedButton.TabIndex = 39;
            this.notSynchronizedButton.ToolTip = "Not Synchronized";
            this.notSynchronizedButton.MouseLeave += new System.EventHandler(this.notSynchronizedButton_MouseLeave);
            this.notSynchronizedButton.MouseEnter += new System.EventHandler(this.notSynchronizedButton_MouseEnter);
            // 
            // syncMarquee
            // 
            this.syncMarquee.BackColor = System.Drawing.Color.Transparent;
            this.syncMarquee.Image = global::Dorsaren.Properties.Resources.Loading;
            this.syncMarquee.Location = new System.Drawing.Point(125, 7);
            this.syncMarquee.Name = "syncMarquee";
            this.syncMarquee.Size = new System.Drawing.Size(27, 7);
            this.syncMarquee.TabIndex = 36;
            this.syncMarquee.TabStop = false;
            // 
            // cancelButton
            // 
            this.cancelButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.cancelButton.Image = global::Dorsaren.Properties.Resources.CloseSmall12x12;
            this.cancelButton.Location = new System.Drawing.Point(3, 1);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(19, 19);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.ToolTip = "Stop";
            this.cancelButton.MouseLeave += new System.EventHandler(this.cancelButton_MouseLeave);
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            this.cancelButton.MouseEnter += new System.EventHandler(this.cancelButton_MouseEnter);
            // 
            // syncProgressStateLabel
            // 
            this.syncProgressStateLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.syncProgressStateLabel.Appearance.Options.UseFont = true;
            this.syncProgressStateLabel.Location = new System.Drawing.Point(27, 4);
            this.syncProgressStateLabel.Name = "syncProgressStateLabel";
            this.syncProgressStateLabel.Size = new System.Drawing.Size(84, 13);
            this.syncProgressStateLabel.TabIndex = 0;
            this.syncProgressStateLabel.Text = "Not Synchronized";
            // 
            // resolveConflictButton
            // 
            this.resolveConflictButton.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.resolveConflictButton.Appearance.Options.UseFont = true;
            this.resolveConflictButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.resolveConflictButton.Image = global::Dorsaren.Properties.Resources.UndoSmall;
            this.resolveConflictButton.Location = new System.Drawing.Point(3, 1);
            this.resolveConflictButton.Name = "resolveConflictButton";
            this.resolveConflictButton.Size = new System.Drawing.Size(19, 19);
            this.resolveConflictButton.TabIndex = 3;
            this.resolveConflictButton.ToolTip = "Resolve Conflict";
            this.resolveConflictButton.MouseLeave += new System.EventHandler(this.resolveConflictButton_MouseLeave);
            this.resolveConflictButton.Click += new System.EventHandler(this.resolveConflictButton_Click);
            this.resolveConflictButton.MouseEnter += new System.EventHandler(this.resolveConflictButton_MouseEnter);
            // 
            // errorButton
            // 
            this.errorButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.errorButton.Image = global::Dorsaren.Properties.Resources.SyncingErrorTag16x16WhiteBg;
            this.errorButton.Location = new System.Drawing.Point(3, 1);
            this.errorButton.Name = "errorButton";
            this.errorButton.Size = new System.Drawing.Size(19, 19);
            this.errorButton.TabIndex = 38;
            this.errorButton.ToolTip = "Error";
            this.errorButton.MouseLeave += new System.EventHandler(this.errorButton_MouseLeave);
            this.errorButton.MouseEnter += new System.EventHandler(this.errorButton_MouseEnter);
            // 
            // SyncProgress
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panelControl1);
            this.Name = "SyncProgress";
            this.Size = new System.Drawing.Size(157, 21);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.synchronizedButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.syncMarquee)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.LabelControl syncProgressStateLabel;
        private DevExpress.XtraEditors.SimpleButton resolveConflictButton;
        private System.Windows.Forms.PictureBox syncMarquee;
        private DevExpress.XtraEditors.SimpleButton errorButton;
        private DevExpress.XtraEditors.SimpleButton notSynchronizedButton;
        private System.Windows.Forms.PictureBox synchronizedButton;
    }
}
