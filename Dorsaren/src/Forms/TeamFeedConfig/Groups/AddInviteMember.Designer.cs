namespace Dorsaren.Forms.TeamFeedConfig.Groups
{
    partial class AddInviteMember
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
            this.labelControlGroup = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditGroup = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControlAddresses = new DevExpress.XtraEditors.LabelControl();
            this.memoEditAddresses = new DevExpress.XtraEditors.MemoEdit();
            this.labelControlRole = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditRole = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControlError = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // labelControlGroup
            // 
            this.labelControlGroup.Location = new System.Drawing.Point(12, 15);
            this.labelControlGroup.Name = "labelControlGroup";
            this.labelControlGroup.TabIndex = 0;
            this.labelControlGroup.Text = "Group:";
            // 
            // comboBoxEditGroup
            // 
            this.comboBoxEditGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxEditGroup.Location = new System.Drawing.Point(90, 12);
            this.comboBoxEditGroup.Name = "comboBoxEditGroup";
            this.comboBoxEditGroup.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditGroup.Size = new System.Drawing.Size(219, 20);
            this.comboBoxEditGroup.TabIndex = 1;
            // 
            // labelControlAddresses
            // 
            this.labelControlAddresses.Location = new System.Drawing.Point(12, 42);
            this.labelControlAddresses.Name = "labelControlAddresses";
            this.labelControlAddresses.TabIndex = 0;
            this.labelControlAddresses.Text = "E-mail addresses (one per line):";
            // 
            // memoEditAddresses
            // 
            this.memoEditAddresses.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.memoEditAddresses.Location = new System.Drawing.Point(12, 60);
            this.memoEditAddresses.Name = "memoEditAddresses";
            this.memoEditAddresses.Size = new System.Drawing.Size(297, 110);
            this.memoEditAddresses.TabIndex = 2;
            // 
            // labelControlRole
            // 
            this.labelControlRole.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControlRole.Location = new System.Drawing.Point(12, 181);
            this.labelControlRole.Name = "labelControlRole";
            this.labelControlRole.TabIndex = 0;
            this.labelControlRole.Text = "Role:";
            // 
            // comboBoxEditRole
            // 
            this.comboBoxEditRole.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.comboBoxEditRole.Location = new System.Drawing.Point(90, 178);
            this.comboBoxEditRole.Name = "comboBoxEditRole";
            this.comboBoxEditRole.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditRole.Size = new System.Drawing.Size(120, 20);
            this.comboBoxEditRole.TabIndex = 3;
            // 
            // labelControlError
            // 
            this.labelControlError.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControlError.Appearance.ForeColor = System.Drawing.Color.Firebrick;
            this.labelControlError.Appearance.Options.UseForeColor = true;
            this.labelControlError.AutoEllipsis = true;
            this.labelControlError.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControlError.Location = new System.Drawing.Point(12, 208);
            this.labelControlError.Name = "labelControlError";
            this.labelControlError.Size = new System.Drawing.Size(297, 13);
            this.labelControlError.TabIndex = 0;
            this.labelControlError.Text = "";
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonOK.Location = new System.Drawing.Point(157, 236);
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.Size = new System.Drawing.Size(73, 21);
            this.simpleButtonOK.TabIndex = 4;
            this.simpleButtonOK.Text = "OK";
            this.simpleButtonOK.Click += new System.EventHandler(this.simpleButtonOK_Click);
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonCancel.Location = new System.Drawing.Point(236, 236);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(73, 21);
            this.simpleButtonCancel.TabIndex = 5;
            this.simpleButtonCancel.Text = "Cancel";
            this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
            // 
            // AddInviteMember
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.labelControlGroup);
            this.Controls.Add(this.comboBoxEditGroup);
            this.Controls.Add(this.labelControlAddresses);
            this.Controls.Add(this.memoEditAddresses);
            this.Controls.Add(this.labelControlRole);
            this.Controls.Add(this.comboBoxEditRole);
            this.Controls.Add(this.labelControlError);
            this.Controls.Add(this.simpleButtonOK);
            this.Controls.Add(this.simpleButtonCancel);
            this.Size = new System.Drawing.Size(321, 268);
            this.Name = "AddInviteMember";
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControlGroup;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditGroup;
        private DevExpress.XtraEditors.LabelControl labelControlAddresses;
        private DevExpress.XtraEditors.MemoEdit memoEditAddresses;
        private DevExpress.XtraEditors.LabelControl labelControlRole;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditRole;
        private DevExpress.XtraEditors.LabelControl labelControlError;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
    }
}
