namespace Dorsaren.Forms.TagSuggestions
{
    partial class TagSuggestionsDialog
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
            this.tagSuggestionsControl = new Dorsaren.Forms.TagSuggestions.TagSuggestionsControl();
            this.simpleButtonSend = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonSendNoCopy = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonSendUntagged = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // tagSuggestionsControl
            // 
            this.tagSuggestionsControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tagSuggestionsControl.Location = new System.Drawing.Point(8, 8);
            this.tagSuggestionsControl.Name = "tagSuggestionsControl";
            this.tagSuggestionsControl.Size = new System.Drawing.Size(460, 170);
            this.tagSuggestionsControl.TabIndex = 0;
            // 
            // simpleButtonSend
            // 
            this.simpleButtonSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonSend.Location = new System.Drawing.Point(8, 186);
            this.simpleButtonSend.Name = "simpleButtonSend";
            this.simpleButtonSend.Size = new System.Drawing.Size(110, 21);
            this.simpleButtonSend.TabIndex = 1;
            this.simpleButtonSend.Text = "&Send with Tags";
            this.simpleButtonSend.Click += new System.EventHandler(this.simpleButtonSend_Click);
            // 
            // simpleButtonSendNoCopy
            // 
            this.simpleButtonSendNoCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonSendNoCopy.Location = new System.Drawing.Point(124, 186);
            this.simpleButtonSendNoCopy.Name = "simpleButtonSendNoCopy";
            this.simpleButtonSendNoCopy.Size = new System.Drawing.Size(150, 21);
            this.simpleButtonSendNoCopy.TabIndex = 2;
            this.simpleButtonSendNoCopy.Text = "Send, &Keep No Copy";
            this.simpleButtonSendNoCopy.Click += new System.EventHandler(this.simpleButtonSendNoCopy_Click);
            // 
            // simpleButtonSendUntagged
            // 
            this.simpleButtonSendUntagged.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonSendUntagged.Location = new System.Drawing.Point(280, 186);
            this.simpleButtonSendUntagged.Name = "simpleButtonSendUntagged";
            this.simpleButtonSendUntagged.Size = new System.Drawing.Size(110, 21);
            this.simpleButtonSendUntagged.TabIndex = 3;
            this.simpleButtonSendUntagged.Text = "Send &Untagged";
            this.simpleButtonSendUntagged.Click += new System.EventHandler(this.simpleButtonSendUntagged_Click);
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonCancel.Location = new System.Drawing.Point(396, 186);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(72, 21);
            this.simpleButtonCancel.TabIndex = 4;
            this.simpleButtonCancel.Text = "Cancel";
            this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
            // 
            // TagSuggestionsDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(476, 215);
            this.Controls.Add(this.tagSuggestionsControl);
            this.Controls.Add(this.simpleButtonSend);
            this.Controls.Add(this.simpleButtonSendNoCopy);
            this.Controls.Add(this.simpleButtonSendUntagged);
            this.Controls.Add(this.simpleButtonCancel);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 200);
            this.Name = "TagSuggestionsDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Suggested Tags";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TagSuggestionsDialog_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private TagSuggestionsControl tagSuggestionsControl;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSend;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSendNoCopy;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSendUntagged;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
    }
}
