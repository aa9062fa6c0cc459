namespace Dorsaren.Forms
{
    partial class PublishToGroupComboBox
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.PopupContainerEdit publishToGroupEdit;
        private DevExpress.XtraEditors.PopupContainerControl publishToGroupPopup;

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
        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PublishToGroupComboBox));
            this.publishToGroupEdit = new DevExpress.XtraEditors.PopupContainerEdit();
            this.publishToGroupPopup = new DevExpress.XtraEditors.PopupContainerControl();
            ((System.ComponentModel.ISupportInitialize)(this.publishToGroupEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.publishToGroupPopup)).BeginInit();
            this.SuspendLayout();
            // 
            // publishToGroupEdit
            // 
            this.publishToGroupEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.publishToGroupEdit.EditValue = "";
            this.publishToGroupEdit.Location = new System.Drawing.Point(0, 0);
            this.publishToGroupEdit.Name = "publishToGroupEdit";
            this.publishToGroupEdit.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.publishToGroupEdit.Properties.Appearance.Options.UseFont = true;
            this.publishToGroupEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.publishToGroupEdit.Properties.PopupControl = this.publishToGroupPopup;
            this.publishToGroupEdit.Size = new System.Drawing.Size(339, 20);
            toolTipTitleItem1.Text = "Publish To TeamFeed";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = resources.GetString("toolTipItem1.Text");
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.publishToGroupEdit.SuperTip = superToolTip1;
            this.publishToGroupEdit.TabIndex = 0;
            this.publishToGroupEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.publishToGroupEdit_QueryPopUp);
            this.publishToGroupEdit.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.publishToGroupEdit_Closed);

            // 
            // publishToGroupPopup
            // 
            this.publishToGroupPopup.Appearance.BackColor = System.Drawing.Color.White;
            this.publishToGroupPopup.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.publishToGroupPopup.Appearance.Options.UseBackColor = true;
            this.publishToGroupPopup.Appearance.Options.UseFont = true;
            this.publishToGroupPopup.AutoSize = true;
            this.publishToGroupPopup.Location = new System.Drawing.Point(83, 6);
            this.publishToGroupPopup.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.publishToGroupPopup.LookAndFeel.UseDefaultLookAndFeel = false;
            this.publishToGroupPopup.Name = "publishToGroupPopup";
            this.publishToGroupPopup.Size = new System.Drawing.Size(183, 100);
            this.publishToGroupPopup.TabIndex = 1;
            // 
            // PublishToGroupComboBox
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.publishToGroupPopup);
            this.Controls.Add(this.publishToGroupEdit);
            this.Name = "PublishToGroupComboBox";
            this.Size = new System.Drawing.Size(339, 20);
            ((System.ComponentModel.ISupportInitialize)(this.publishToGroupEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.publishToGroupPopup)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
