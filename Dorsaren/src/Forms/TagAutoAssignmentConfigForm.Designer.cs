namespace Dorsaren.Forms
{
    partial class TagAutoAssignmentConfigForm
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
            this.tagAutoAssignmentPage = new Dorsaren.Forms.Config.TagAutoAssignment.TagAutoAssignmentPage();
            this.simpleButtonHelp = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // tagAutoAssignmentPage
            // 
            this.tagAutoAssignmentPage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tagAutoAssignmentPage.Location = new System.Drawing.Point(0, 0);
            this.tagAutoAssignmentPage.Name = "tagAutoAssignmentPage";
            this.tagAutoAssignmentPage.Size = new System.Drawing.Size(609, 461);
            this.tagAutoAssignmentPage.TabIndex = 0;
            // 
            // simpleButtonHelp
            // 
            this.simpleButtonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButtonHelp.Image = global::Dorsaren.Properties.Resources.HelpButton16x16;
            this.simpleButtonHelp.Location = new System.Drawing.Point(9, 469);
            this.simpleButtonHelp.Name = "simpleButtonHelp";
            this.simpleButtonHelp.Size = new System.Drawing.Size(25, 21);
            this.simpleButtonHelp.TabIndex = 3;
            this.simpleButtonHelp.Click += new System.EventHandler(this.simpleButtonHelp_Click);
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonOK.Location = new System.Drawing.Point(455, 469);
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.Size = new System.Drawing.Size(69, 21);
            this.simpleButtonOK.TabIndex = 1;
            this.simpleButtonOK.Text = "OK";
            this.simpleButtonOK.Click += new System.EventHandler(this.simpleButtonOK_Click);
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonCancel.Location = new System.Drawing.Point(531, 469);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(69, 21);
            this.simpleButtonCancel.TabIndex = 2;
            this.simpleButtonCancel.Text = "Cancel";
            this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
            // 
            // TagAutoAssignmentConfigForm
            // 
            this.AcceptButton = this.simpleButtonOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.simpleButtonCancel;
            this.ClientSize = new System.Drawing.Size(609, 498);
            this.Controls.Add(this.tagAutoAssignmentPage);
            this.Controls.Add(this.simpleButtonHelp);
            this.Controls.Add(this.simpleButtonOK);
            this.Controls.Add(this.simpleButtonCancel);
            this.MinimumSize = new System.Drawing.Size(500, 400);
            this.Name = "TagAutoAssignmentConfigForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Auto-Assigned Tags";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TagAutoAssignmentConfigForm_FormClosed);
            this.ResumeLayout(false);

        }

        #endregion

        private Dorsaren.Forms.Config.TagAutoAssignment.TagAutoAssignmentPage tagAutoAssignmentPage;
        private DevExpress.XtraEditors.SimpleButton simpleButtonHelp;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
    }
}
