namespace Dorsaren.Forms
{
    partial class InPlaceTagEditorForm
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

            if (disposing && this.tagsModel != null)
            {
                this.tagsModel.Dispose();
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
            this.textEdit_TagName = new DevExpress.XtraEditors.TextEdit();
            this.labelControlName = new DevExpress.XtraEditors.LabelControl();
            this.Ok = new DevExpress.XtraEditors.SimpleButton();
            this.Cancel = new DevExpress.XtraEditors.SimpleButton();
            this.panelMainBorder = new DevExpress.XtraEditors.PanelControl();
            this.buttonDelete = new DevExpress.XtraEditors.SimpleButton();
            this.tagProperties1 = new Dorsaren.Forms.Config.Tags.TagProperties();
            this.panelControlBackground = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_TagName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMainBorder)).BeginInit();
            this.panelMainBorder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBackground)).BeginInit();
            this.SuspendLayout();
            // 
            // textEdit_TagName
            // 
            this.textEdit_TagName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.textEdit_TagName.Location = new System.Drawing.Point(79, 12);
            this.textEdit_TagName.Name = "textEdit_TagName";
            this.textEdit_TagName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.textEdit_TagName.Properties.Appearance.Options.UseFont = true;
            this.textEdit_TagName.Size = new System.Drawing.Size(182, 20);
            this.textEdit_TagName.TabIndex = 0;
            // 
            // labelControlName
            // 
            this.labelControlName.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelControlName.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelControlName.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.labelControlName.Appearance.Options.UseBackColor = true;
            this.labelControlName.Appearance.Options.UseFont = true;
            this.labelControlName.Appearance.Options.UseForeColor = true;
            this.labelControlName.Location = new System.Drawing.Point(11, 15);
            this.labelControlName.Name = "labelControlName";
            this.labelControlName.Size = new System.Drawing.Size(59, 13);
            this.labelControlName.TabIndex = 2;
            this.labelControlName.Text = "Tag Name:";
            // 
            // Ok
            // 
            this.Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Ok.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Ok.Appearance.Options.UseFont = true;
            this.Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Ok.Location = new System.Drawing.Point(112, 510);
            this.Ok.Name = "Ok";
            this.Ok.Size = new System.Drawing.Size(71, 21);
            this.Ok.TabIndex = 3;
            this.Ok.Text = "OK";
            this.Ok.Click += new System.EventHandler(this.Ok_Click);
            // 
            // Cancel
            // 
            this.Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Cancel.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Cancel.Appearance.Options.UseFont = true;
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Location = new System.Drawing.Point(188, 510);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(74, 21);
            this.Cancel.TabIndex = 4;
            this.Cancel.Text = "Cancel";
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // panelMainBorder
            // 
            this.panelMainBorder.Controls.Add(this.buttonDelete);
            this.panelMainBorder.Controls.Add(this.Cancel);
            this.panelMainBorder.Controls.Add(this.textEdit_TagName);
            this.panelMainBorder.Controls.Add(this.Ok);
            this.panelMainBorder.Controls.Add(this.labelControlName);
            this.panelMainBorder.Controls.Add(this.tagProperties1);
            this.panelMainBorder.Controls.Add(this.panelControlBackground);
            this.panelMainBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMainBorder.Location = new System.Drawing.Point(0, 0);
            this.panelMainBorder.Name = "panelMainBorder";
            this.panelMainBorder.Size = new System.Drawing.Size(273, 541);
            this.panelMainBorder.TabIndex = 5;
            // 
            // buttonDelete
            // 
            this.buttonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDelete.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.buttonDelete.Appearance.Options.UseFont = true;
            this.buttonDelete.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonDelete.Location = new System.Drawing.Point(10, 510);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(97, 21);
            this.buttonDelete.TabIndex = 5;
            this.buttonDelete.Text = "Delete this Tag";
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // tagProperties1
            // 
            this.tagProperties1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tagProperties1.Appearance.BackColor = System.Drawing.Color.White;
            this.tagProperties1.Appearance.BorderColor = System.Drawing.Color.White;
            this.tagProperties1.Appearance.Options.UseBackColor = true;
            this.tagProperties1.Appearance.Options.UseBorderColor = true;
            this.tagProperties1.Location = new System.Drawing.Point(11, 39);
            this.tagProperties1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.tagProperties1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tagProperties1.MasterConfiguration = null;
            this.tagProperties1.Name = "tagProperties1";
            this.tagProperties1.Size = new System.Drawing.Size(250, 465);
            this.tagProperties1.TabIndex = 1;
            // 
            // panelControlBackground
            // 
            this.panelControlBackground.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelControlBackground.Appearance.Options.UseBackColor = true;
            this.panelControlBackground.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControlBackground.Location = new System.Drawing.Point(2, 2);
            this.panelControlBackground.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControlBackground.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControlBackground.Name = "panelControlBackground";
            this.panelControlBackground.Size = new System.Drawing.Size(269, 537);
            this.panelControlBackground.TabIndex = 6;
            // 
            // InPlaceTagEditorForm
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.Cancel;
            this.ClientSize = new System.Drawing.Size(273, 541);
            this.ControlBox = false;
            this.Controls.Add(this.panelMainBorder);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.MinimumSize = new System.Drawing.Size(273, 250);
            this.Name = "InPlaceTagEditorForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Edit Tag Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.InPlaceEditorForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.InPlaceTagEditorForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_TagName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMainBorder)).EndInit();
            this.panelMainBorder.ResumeLayout(false);
            this.panelMainBorder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBackground)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.TextEdit textEdit_TagName;
        private Dorsaren.Forms.Config.Tags.TagProperties tagProperties1;
        private DevExpress.XtraEditors.LabelControl labelControlName;
        private DevExpress.XtraEditors.SimpleButton Ok;
        private DevExpress.XtraEditors.SimpleButton Cancel;
        private DevExpress.XtraEditors.PanelControl panelMainBorder;
        private DevExpress.XtraEditors.SimpleButton buttonDelete;
        private DevExpress.XtraEditors.PanelControl panelControlBackground;
    }
}
