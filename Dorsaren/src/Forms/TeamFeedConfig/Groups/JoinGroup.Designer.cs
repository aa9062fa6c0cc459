namespace Dorsaren.Forms.TeamFeedConfig.Groups
{
    partial class JoinGroup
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
            this.labelControlInfo = new DevExpress.XtraEditors.LabelControl();
            this.labelControlGroupAddress = new DevExpress.XtraEditors.LabelControl();
            this.textEditGroupAddress = new DevExpress.XtraEditors.TextEdit();
            this.labelControlInviteCode = new DevExpress.XtraEditors.LabelControl();
            this.textEditInviteCode = new DevExpress.XtraEditors.TextEdit();
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // labelControlInfo
            // 
            this.labelControlInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControlInfo.Location = new System.Drawing.Point(12, 12);
            this.labelControlInfo.Name = "labelControlInfo";
            this.labelControlInfo.Size = new System.Drawing.Size(308, 13);
            this.labelControlInfo.TabIndex = 0;
            this.labelControlInfo.Text = "Enter the group address and the invitation code from your invitation mail.";
            // 
            // labelControlGroupAddress
            // 
            this.labelControlGroupAddress.Location = new System.Drawing.Point(12, 63);
            this.labelControlGroupAddress.Name = "labelControlGroupAddress";
            this.labelControlGroupAddress.TabIndex = 0;
            this.labelControlGroupAddress.Text = "Group address:";
            // 
            // textEditGroupAddress
            // 
            this.textEditGroupAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textEditGroupAddress.Location = new System.Drawing.Point(110, 60);
            this.textEditGroupAddress.Name = "textEditGroupAddress";
            this.textEditGroupAddress.Size = new System.Drawing.Size(210, 20);
            this.textEditGroupAddress.TabIndex = 1;
            // 
            // labelControlInviteCode
            // 
            this.labelControlInviteCode.Location = new System.Drawing.Point(12, 95);
            this.labelControlInviteCode.Name = "labelControlInviteCode";
            this.labelControlInviteCode.TabIndex = 0;
            this.labelControlInviteCode.Text = "Invitation code:";
            // 
            // textEditInviteCode
            // 
            this.textEditInviteCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textEditInviteCode.Location = new System.Drawing.Point(110, 92);
            this.textEditInviteCode.Name = "textEditInviteCode";
            this.textEditInviteCode.Size = new System.Drawing.Size(210, 20);
            this.textEditInviteCode.TabIndex = 2;
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonOK.Location = new System.Drawing.Point(168, 164);
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.Size = new System.Drawing.Size(73, 21);
            this.simpleButtonOK.TabIndex = 3;
            this.simpleButtonOK.Text = "Join";
            this.simpleButtonOK.Click += new System.EventHandler(this.simpleButtonOK_Click);
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonCancel.Location = new System.Drawing.Point(247, 164);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(73, 21);
            this.simpleButtonCancel.TabIndex = 4;
            this.simpleButtonCancel.Text = "Cancel";
            this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
            // 
            // JoinGroup
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.labelControlInfo);
            this.Controls.Add(this.labelControlGroupAddress);
            this.Controls.Add(this.textEditGroupAddress);
            this.Controls.Add(this.labelControlInviteCode);
            this.Controls.Add(this.textEditInviteCode);
            this.Controls.Add(this.simpleButtonOK);
            this.Controls.Add(this.simpleButtonCancel);
            this.Size = new System.Drawing.Size(332, 196);
            this.Name = "JoinGroup";
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControlInfo;
        private DevExpress.XtraEditors.LabelControl labelControlGroupAddress;
        private DevExpress.XtraEditors.TextEdit textEditGroupAddress;
        private DevExpress.XtraEditors.LabelControl labelControlInviteCode;
        private DevExpress.XtraEditors.TextEdit textEditInviteCode;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
    }
}
