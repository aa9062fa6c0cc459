namespace Dorsaren.Forms
{
    partial class TagActionsPopUpForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            this.cmdCancelAll = new DevExpress.XtraEditors.SimpleButton();
            this.cmdRunActions = new DevExpress.XtraEditors.SimpleButton();
            this.txtActions = new DevExpress.XtraEditors.MemoEdit();
            this.panelControlTagActionsPopup = new DevExpress.XtraEditors.PanelControl();
            this.dorsarenSimpleButtonClose = new Dorsaren.Forms.Controls.DorsarenSimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtActions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlTagActionsPopup)).BeginInit();
            this.panelControlTagActionsPopup.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdCancelAll
            // 
            this.cmdCancelAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdCancelAll.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cmdCancelAll.Appearance.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.cmdCancelAll.Appearance.Options.UseFont = true;
            this.cmdCancelAll.Appearance.Options.UseForeColor = true;
            this.cmdCancelAll.Location = new System.Drawing.Point(103, 72);
            this.cmdCancelAll.Name = "cmdCancelAll";
            this.cmdCancelAll.Size = new System.Drawing.Size(90, 21);
            this.cmdCancelAll.TabIndex = 1;
            this.cmdCancelAll.Text = "Cancel Actions";
            this.cmdCancelAll.Click += new System.EventHandler(this.cmdCancelAll_Click);
            // 
            // cmdRunActions
            // 
            this.cmdRunActions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdRunActions.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cmdRunActions.Appearance.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.cmdRunActions.Appearance.Options.UseFont = true;
            this.cmdRunActions.Appearance.Options.UseForeColor = true;
            this.cmdRunActions.Location = new System.Drawing.Point(6, 72);
            this.cmdRunActions.Name = "cmdRunActions";
            this.cmdRunActions.Size = new System.Drawing.Size(90, 21);
            this.cmdRunActions.TabIndex = 0;
            this.cmdRunActions.Text = "Run Now";
            this.cmdRunActions.Click += new System.EventHandler(this.cmdRunActions_Click);
            // 
            // txtActions
            // 
            this.txtActions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtActions.EditValue = "";
            this.txtActions.Location = new System.Drawing.Point(1, 2);
            this.txtActions.Name = "txtActions";
            this.txtActions.Properties.AllowFocused = false;
            this.txtActions.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.txtActions.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtActions.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.txtActions.Properties.Appearance.Options.UseBackColor = true;
            this.txtActions.Properties.Appearance.Options.UseFont = true;
            this.txtActions.Properties.Appearance.Options.UseForeColor = true;
            this.txtActions.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtActions.Properties.ReadOnly = true;
            this.txtActions.Size = new System.Drawing.Size(372, 63);
            this.txtActions.TabIndex = 9;
            this.txtActions.TabStop = false;
            // 
            // panelControlTagActionsPopup
            // 
            this.panelControlTagActionsPopup.Controls.Add(this.dorsarenSimpleButtonClose);
            this.panelControlTagActionsPopup.Controls.Add(this.cmdCancelAll);
            this.panelControlTagActionsPopup.Controls.Add(this.txtActions);
            this.panelControlTagActionsPopup.Controls.Add(this.cmdRunActions);
            this.panelControlTagActionsPopup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControlTagActionsPopup.Location = new System.Drawing.Point(0, 0);
            this.panelControlTagActionsPopup.LookAndFeel.SkinName = "Office 2007 Silver";
            this.panelControlTagActionsPopup.Name = "panelControlTagActionsPopup";
            this.panelControlTagActionsPopup.Size = new System.Drawing.Size(374, 98);
            this.panelControlTagActionsPopup.TabIndex = 10;
            // 
            // dorsarenSimpleButtonClose
            // 
            this.dorsarenSimpleButtonClose.AllowFocus = false;
            this.dorsarenSimpleButtonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.dorsarenSimpleButtonClose.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.dorsarenSimpleButtonClose.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dorsarenSimpleButtonClose.Appearance.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.dorsarenSimpleButtonClose.Appearance.Options.UseBackColor = true;
            this.dorsarenSimpleButtonClose.Appearance.Options.UseFont = true;
            this.dorsarenSimpleButtonClose.Appearance.Options.UseForeColor = true;
            this.dorsarenSimpleButtonClose.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.dorsarenSimpleButtonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.dorsarenSimpleButtonClose.Image = Dorsaren.Properties.Resources.CloseSmall12x12;
            this.dorsarenSimpleButtonClose.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.dorsarenSimpleButtonClose.Location = new System.Drawing.Point(345, 71);
            this.dorsarenSimpleButtonClose.Name = "dorsarenSimpleButtonClose";
            this.dorsarenSimpleButtonClose.Size = new System.Drawing.Size(26, 24);
            toolTipItem1.Text = "Close";
            superToolTip1.Items.Add(toolTipItem1);
            this.dorsarenSimpleButtonClose.SuperTip = superToolTip1;
            this.dorsarenSimpleButtonClose.TabIndex = 2;
            this.dorsarenSimpleButtonClose.Click += new System.EventHandler(this.dorsarenSimpleButtonClose_Click);
            // 
            // TagActionsPopUpForm
            // 
            this.AcceptButton = this.cmdRunActions;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.dorsarenSimpleButtonClose;
            this.ClientSize = new System.Drawing.Size(374, 98);
            this.Controls.Add(this.panelControlTagActionsPopup);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TagActionsPopUpForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "TagActionsPopUpForm";
            this.TopMost = true;
            this.Activated += new System.EventHandler(this.TagActionsPopUpForm_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.txtActions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlTagActionsPopup)).EndInit();
            this.panelControlTagActionsPopup.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.SimpleButton cmdCancelAll;
        private DevExpress.XtraEditors.SimpleButton cmdRunActions;
        private DevExpress.XtraEditors.MemoEdit txtActions;
        private DevExpress.XtraEditors.PanelControl panelControlTagActionsPopup;
        private Dorsaren.Forms.Controls.DorsarenSimpleButton dorsarenSimpleButtonClose;
    }
}
