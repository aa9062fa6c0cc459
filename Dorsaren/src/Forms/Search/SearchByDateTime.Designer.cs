namespace Dorsaren.Forms.Search
{
    partial class SearchByDateTime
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
            DevExpress.Utils.SuperToolTip superToolTipTo = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItemTo = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTipFrom = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItemFrom = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTipRange = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItemRange = new DevExpress.Utils.ToolTipItem();
            this.labelControlDateRange = new DevExpress.XtraEditors.LabelControl();
            this.dateEditTo = new DevExpress.XtraEditors.DateEdit();
            this.dateEditFrom = new DevExpress.XtraEditors.DateEdit();
            this.labelControlTo = new DevExpress.XtraEditors.LabelControl();
            this.rangeTrackBarControlDate = new DevExpress.XtraEditors.RangeTrackBarControl();
            this.radioGroupTime = new DevExpress.XtraEditors.RadioGroup();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rangeTrackBarControlDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rangeTrackBarControlDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupTime.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControlDateRange
            // 
            this.labelControlDateRange.Appearance.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.labelControlDateRange.Appearance.Options.UseForeColor = true;
            this.labelControlDateRange.Location = new System.Drawing.Point(9, 48);
            this.labelControlDateRange.Name = "labelControlDateRange";
            this.labelControlDateRange.Size = new System.Drawing.Size(28, 13);
            this.labelControlDateRange.TabIndex = 31;
            this.labelControlDateRange.Text = "From:";
            // 
            // dateEditTo
            // 
            this.dateEditTo.EditValue = null;
            this.dateEditTo.Location = new System.Drawing.Point(95, 64);
            this.dateEditTo.Name = "dateEditTo";
            this.dateEditTo.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dateEditTo.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.dateEditTo.Properties.Appearance.Options.UseFont = true;
            this.dateEditTo.Properties.Appearance.Options.UseForeColor = true;
            this.dateEditTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditTo.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dateEditTo.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEditTo.Size = new System.Drawing.Size(82, 20);
            toolTipItemTo.Text = "Later date";
            superToolTipTo.Items.Add(toolTipItemTo);
            this.dateEditTo.SuperTip = superToolTipTo;
            this.dateEditTo.TabIndex = 3;
            this.dateEditTo.DateTimeChanged += new System.EventHandler(this.dateEditTo_DateTimeChanged);
            this.dateEditTo.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.dateEditTo_ButtonClick);
            this.dateEditTo.EditValueChanged += new System.EventHandler(this.dateEditTo_EditValueChanged);
            this.dateEditTo.Enter += new System.EventHandler(this.dateEditTo_Enter);
            this.dateEditTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dateEditTo_KeyDown);
            // 
            // dateEditFrom
            // 
            this.dateEditFrom.EditValue = null;
            this.dateEditFrom.Location = new System.Drawing.Point(7, 64);
            this.dateEditFrom.Name = "dateEditFrom";
            this.dateEditFrom.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dateEditFrom.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.dateEditFrom.Properties.Appearance.Options.UseFont = true;
            this.dateEditFrom.Properties.Appearance.Options.UseForeColor = true;
            this.dateEditFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditFrom.Properties.Mask.IgnoreMaskBlank = false;
            this.dateEditFrom.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dateEditFrom.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateEditFrom.Size = new System.Drawing.Size(82, 20);
            toolTipItemFrom.Text = "Earlier date";
            superToolTipFrom.Items.Add(toolTipItemFrom);
            this.dateEditFrom.SuperTip = superToolTipFrom;
            this.dateEditFrom.TabIndex = 2;
            this.dateEditFrom.DateTimeChanged += new System.EventHandler(this.dateEditFrom_DateTimeChanged);
            this.dateEditFrom.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.dateEditFrom_ButtonClick);
            this.dateEditFrom.EditValueChanged += new System.EventHandler(this.dateEditFrom_EditValueChanged);
            this.dateEditFrom.Enter += new System.EventHandler(this.dateEditFrom_Enter);
            this.dateEditFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dateEditFrom_KeyDown);
            // 
            // labelControlTo
            // 
            this.labelControlTo.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelControlTo.Appearance.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.labelControlTo.Appearance.Options.UseFont = true;
            this.labelControlTo.Appearance.Options.UseForeColor = true;
            this.labelControlTo.Location = new System.Drawing.Point(97, 48);
            this.labelControlTo.Name = "labelControlTo";
            this.labelControlTo.Size = new System.Drawing.Size(16, 13);
            this.labelControlTo.TabIndex = 27;
            this.labelControlTo.Text = "To:";
            // 
            // rangeTrackBarControlDate
            // 
            this.rangeTrackBarControlDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rangeTrackBarControlDate.EditValue = new DevExpress.XtraEditors.Repository.TrackBarRange(8, 8);
            this.rangeTrackBarControlDate.Location = new System.Drawing.Point(2, 19);
            this.rangeTrackBarControlDate.Name = "rangeTrackBarControlDate";
            this.rangeTrackBarControlDate.Properties.AllowFocused = false;
            this.rangeTrackBarControlDate.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rangeTrackBarControlDate.Properties.Maximum = 8;
            this.rangeTrackBarControlDate.Size = new System.Drawing.Size(182, 45);
            toolTipItemRange.Text = "Drag the bars to dynamically set a date range for search results";
            superToolTipRange.Items.Add(toolTipItemRange);
            this.rangeTrackBarControlDate.SuperTip = superToolTipRange;
            this.rangeTrackBarControlDate.TabIndex = 1;
            this.rangeTrackBarControlDate.Value = new DevExpress.XtraEditors.Repository.TrackBarRange(8, 8);
            this.rangeTrackBarControlDate.ValueChanged += new System.EventHandler(this.rangeTrackBarControlDate_ValueChanged);
            this.rangeTrackBarControlDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rangeTrackBarControlDate_KeyDown);
            // 
            // radioGroupTime
            // 
            this.radioGroupTime.Location = new System.Drawing.Point(2, 2);
            this.radioGroupTime.Name = "radioGroupTime";
            this.radioGroupTime.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioGroupTime.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.radioGroupTime.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.radioGroupTime.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupTime.Properties.Appearance.Options.UseFont = true;
            this.radioGroupTime.Properties.Appearance.Options.UseForeColor = true;
            this.radioGroupTime.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupTime.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Any"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "In Range:")});
            this.radioGroupTime.Size = new System.Drawing.Size(138, 21);
            this.radioGroupTime.TabIndex = 0;
            this.radioGroupTime.SelectedIndexChanged += new System.EventHandler(this.radioGroupTime_SelectedIndexChanged);
            this.radioGroupTime.KeyDown += new System.Windows.Forms.KeyEventHandler(this.radioGroupTime_KeyDown);
            // 
            // SearchByDateTime
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.labelControlDateRange);
            this.Controls.Add(this.dateEditTo);
            this.Controls.Add(this.dateEditFrom);
            this.Controls.Add(this.labelControlTo);
            this.Controls.Add(this.rangeTrackBarControlDate);
            this.Controls.Add(this.radioGroupTime);
            this.Name = "SearchByDateTime";
            this.Size = new System.Drawing.Size(187, 89);
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rangeTrackBarControlDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rangeTrackBarControlDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupTime.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControlDateRange;
        private DevExpress.XtraEditors.DateEdit dateEditTo;
        private DevExpress.XtraEditors.DateEdit dateEditFrom;
        private DevExpress.XtraEditors.LabelControl labelControlTo;
        private DevExpress.XtraEditors.RangeTrackBarControl rangeTrackBarControlDate;
        private DevExpress.XtraEditors.RadioGroup radioGroupTime;
    }
}
