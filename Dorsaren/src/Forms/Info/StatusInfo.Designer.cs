namespace Dorsaren.Forms.Info
{
    partial class StatusInfo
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.rtbStatus = new System.Windows.Forms.RichTextBox();
            this.linkLabelView = new System.Windows.Forms.LinkLabel();
            this.linkLabelReply = new System.Windows.Forms.LinkLabel();
            this.linkLabelViewAll = new System.Windows.Forms.LinkLabel();
            this.panelControlBackground = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBackground)).BeginInit();
            this.panelControlBackground.SuspendLayout();
            this.SuspendLayout();
            // 
            // rtbStatus
            // 
            this.rtbStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbStatus.BackColor = System.Drawing.Color.White;
            this.rtbStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbStatus.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.rtbStatus.Location = new System.Drawing.Point(4, 2);
            this.rtbStatus.Name = "rtbStatus";
            this.rtbStatus.ReadOnly = true;
            this.rtbStatus.Size = new System.Drawing.Size(145, 130);
            this.rtbStatus.TabIndex = 0;
            this.rtbStatus.Text = "TeamFeed Accounts";
            this.rtbStatus.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rtbStatus_LinkClicked);
            this.rtbStatus.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rtbStatus_MouseClick);
            // 
            // linkLabelView
            // 
            this.linkLabelView.ActiveLinkColor = System.Drawing.Color.Olive;
            this.linkLabelView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLabelView.AutoSize = true;
            this.linkLabelView.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.linkLabelView.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelView.LinkColor = System.Drawing.Color.RoyalBlue;
            this.linkLabelView.Location = new System.Drawing.Point(4, 133);
            this.linkLabelView.Name = "linkLabelView";
            this.linkLabelView.Size = new System.Drawing.Size(39, 14);
            this.linkLabelView.TabIndex = 1;
            this.linkLabelView.TabStop = true;
            this.linkLabelView.Text = "View..";
            this.linkLabelView.VisitedLinkColor = System.Drawing.Color.DodgerBlue;
            this.linkLabelView.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelView_LinkClicked);
            // 
            // linkLabelReply
            // 
            this.linkLabelReply.ActiveLinkColor = System.Drawing.Color.Olive;
            this.linkLabelReply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLabelReply.AutoSize = true;
            this.linkLabelReply.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.linkLabelReply.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelReply.LinkColor = System.Drawing.Color.RoyalBlue;
            this.linkLabelReply.Location = new System.Drawing.Point(106, 133);
            this.linkLabelReply.Name = "linkLabelReply";
            this.linkLabelReply.Size = new System.Drawing.Size(43, 14);
            this.linkLabelReply.TabIndex = 2;
            this.linkLabelReply.TabStop = true;
            this.linkLabelReply.Text = "Reply...";
            this.linkLabelReply.VisitedLinkColor = System.Drawing.Color.DodgerBlue;
            this.linkLabelReply.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelReply_LinkClicked);
            // 
            // linkLabelViewAll
            // 
            this.linkLabelViewAll.ActiveLinkColor = System.Drawing.Color.Olive;
            this.linkLabelViewAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLabelViewAll.AutoSize = true;
            this.linkLabelViewAll.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.linkLabelViewAll.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelViewAll.LinkColor = System.Drawing.Color.RoyalBlue;
            this.linkLabelViewAll.Location = new System.Drawing.Point(46, 133);
            this.linkLabelViewAll.Name = "linkLabelViewAll";
            this.linkLabelViewAll.Size = new System.Drawing.Size(57, 14);
            this.linkLabelViewAll.TabIndex = 3;
            this.linkLabelViewAll.TabStop = true;
            this.linkLabelViewAll.Text = "View All...";
            this.linkLabelViewAll.VisitedLinkColor = System.Drawing.Color.DodgerBlue;
            this.linkLabelViewAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelViewAll_LinkClicked);
            // 
            // panelControlBackground
            // 
            this.panelControlBackground.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControlBackground.Appearance.BackColor = System.Drawing.Color.White;
            this.panelControlBackground.Appearance.Options.UseBackColor = true;
            this.panelControlBackground.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlBackground.Controls.Add(this.rtbStatus);
            this.panelControlBackground.Location = new System.Drawing.Point(0, 0);
            this.panelControlBackground.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.panelControlBackground.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControlBackground.Name = "panelControlBackground";
            this.panelControlBackground.Size = new System.Drawing.Size(150, 133);
            this.panelControlBackground.TabIndex = 4;
            // 
            // StatusInfo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panelControlBackground);
            this.Controls.Add(this.linkLabelViewAll);
            this.Controls.Add(this.linkLabelReply);
            this.Controls.Add(this.linkLabelView);
            this.Name = "StatusInfo";
            ((System.ComponentModel.ISupportInitialize)(this.panelControlBackground)).EndInit();
            this.panelControlBackground.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.LinkLabel linkLabelView;
        private System.Windows.Forms.LinkLabel linkLabelReply;
        public System.Windows.Forms.RichTextBox rtbStatus;
        private System.Windows.Forms.LinkLabel linkLabelViewAll;
        private DevExpress.XtraEditors.PanelControl panelControlBackground;
    }
}
