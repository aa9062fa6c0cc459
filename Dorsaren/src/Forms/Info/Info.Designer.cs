namespace Dorsaren.Forms.Info
{
    partial class Info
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
            this.splitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
            this.scrollableContactAndConversations = new DevExpress.XtraEditors.XtraScrollableControl();
            this.contactInfo = new Dorsaren.Forms.Info.ContactInfo();
            this.conversationInfo = new Dorsaren.Forms.Info.ConversationInfo();
            this.panelInviteOrTagCloud = new DevExpress.XtraEditors.PanelControl();
            this.inviteOrTagCloudInfo = new Dorsaren.Forms.Info.InviteOrTagCloudInfo();
            this.splitContainerControl.SuspendLayout();
            this.scrollableContactAndConversations.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelInviteOrTagCloud)).BeginInit();
            this.panelInviteOrTagCloud.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerControl
            // 
            this.splitContainerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitContainerControl.Horizontal = false;
            this.splitContainerControl.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl.Name = "splitContainerControl";
            this.splitContainerControl.Panel1.Controls.Add(this.scrollableContactAndConversations);
            this.splitContainerControl.Panel1.MinSize = 119;
            this.splitContainerControl.Panel2.Controls.Add(this.panelInviteOrTagCloud);
            this.splitContainerControl.Size = new System.Drawing.Size(192, 360);
            this.splitContainerControl.SplitterPosition = 105;
            this.splitContainerControl.TabIndex = 0;
            // 
            // scrollableContactAndConversations
            // 
            this.scrollableContactAndConversations.AutoScroll = true;
            this.scrollableContactAndConversations.Controls.Add(this.contactInfo);
            this.scrollableContactAndConversations.Controls.Add(this.conversationInfo);
            this.scrollableContactAndConversations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scrollableContactAndConversations.Location = new System.Drawing.Point(0, 0);
            this.scrollableContactAndConversations.Name = "scrollableContactAndConversations";
            this.scrollableContactAndConversations.Size = new System.Drawing.Size(192, 249);
            this.scrollableContactAndConversations.TabIndex = 0;
            // 
            // contactInfo
            // 
            this.contactInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.contactInfo.Location = new System.Drawing.Point(0, 0);
            this.contactInfo.Name = "contactInfo";
            this.contactInfo.Size = new System.Drawing.Size(192, 95);
            this.contactInfo.TabIndex = 0;
            // 
            // conversationInfo
            // 
            this.conversationInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.conversationInfo.Location = new System.Drawing.Point(0, 95);
            this.conversationInfo.Name = "conversationInfo";
            this.conversationInfo.Size = new System.Drawing.Size(192, 154);
            this.conversationInfo.TabIndex = 1;
            // 
            // panelInviteOrTagCloud
            // 
            this.panelInviteOrTagCloud.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelInviteOrTagCloud.Controls.Add(this.inviteOrTagCloudInfo);
            this.panelInviteOrTagCloud.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelInviteOrTagCloud.Location = new System.Drawing.Point(0, 0);
            this.panelInviteOrTagCloud.Name = "panelInviteOrTagCloud";
            this.panelInviteOrTagCloud.Size = new System.Drawing.Size(192, 105);
            this.panelInviteOrTagCloud.TabIndex = 0;
            // 
            // inviteOrTagCloudInfo
            // 
            this.inviteOrTagCloudInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inviteOrTagCloudInfo.Location = new System.Drawing.Point(0, 0);
            this.inviteOrTagCloudInfo.Name = "inviteOrTagCloudInfo";
            this.inviteOrTagCloudInfo.Size = new System.Drawing.Size(192, 105);
            this.inviteOrTagCloudInfo.TabIndex = 0;
            // 
            // Info
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.splitContainerControl);
            this.Name = "Info";
            this.Size = new System.Drawing.Size(192, 360);
            this.splitContainerControl.ResumeLayout(false);
            this.scrollableContactAndConversations.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelInviteOrTagCloud)).EndInit();
            this.panelInviteOrTagCloud.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public DevExpress.XtraEditors.SplitContainerControl splitContainerControl;
        private DevExpress.XtraEditors.XtraScrollableControl scrollableContactAndConversations;
        private ContactInfo contactInfo;
        public ConversationInfo conversationInfo;
        private DevExpress.XtraEditors.PanelControl panelInviteOrTagCloud;
        private InviteOrTagCloudInfo inviteOrTagCloudInfo;
    }
}
