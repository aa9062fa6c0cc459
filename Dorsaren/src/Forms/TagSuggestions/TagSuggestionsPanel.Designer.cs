namespace Dorsaren.Forms.TagSuggestions
{
    partial class TagSuggestionsPanel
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
            this.flowLayoutSuggestions = new System.Windows.Forms.FlowLayoutPanel();
            this.labelControlProOnly = new DevExpress.XtraEditors.LabelControl();
            this.linkLabelRefresh = new System.Windows.Forms.LinkLabel();
            this.linkLabelShowMore = new System.Windows.Forms.LinkLabel();
            this.linkLabelWds = new System.Windows.Forms.LinkLabel();
            this.linkLabelClose = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // flowLayoutSuggestions
            // 
            this.flowLayoutSuggestions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutSuggestions.AutoScroll = true;
            this.flowLayoutSuggestions.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutSuggestions.Name = "flowLayoutSuggestions";
            this.flowLayoutSuggestions.Size = new System.Drawing.Size(259, 42);
            this.flowLayoutSuggestions.TabIndex = 0;
            // 
            // labelControlProOnly
            // 
            this.labelControlProOnly.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControlProOnly.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControlProOnly.Location = new System.Drawing.Point(4, 4);
            this.labelControlProOnly.Name = "labelControlProOnly";
            this.labelControlProOnly.Size = new System.Drawing.Size(251, 13);
            this.labelControlProOnly.TabIndex = 0;
            this.labelControlProOnly.Text = "Suggested tags are part of Dorsaren Professional.";
            this.labelControlProOnly.Visible = false;
            // 
            // linkLabelRefresh
            // 
            this.linkLabelRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLabelRefresh.AutoSize = true;
            this.linkLabelRefresh.Location = new System.Drawing.Point(4, 44);
            this.linkLabelRefresh.Name = "linkLabelRefresh";
            this.linkLabelRefresh.TabIndex = 1;
            this.linkLabelRefresh.TabStop = true;
            this.linkLabelRefresh.Text = "Refresh";
            this.linkLabelRefresh.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelRefresh_LinkClicked);
            // 
            // linkLabelShowMore
            // 
            this.linkLabelShowMore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLabelShowMore.AutoSize = true;
            this.linkLabelShowMore.Location = new System.Drawing.Point(56, 44);
            this.linkLabelShowMore.Name = "linkLabelShowMore";
            this.linkLabelShowMore.TabIndex = 2;
            this.linkLabelShowMore.TabStop = true;
            this.linkLabelShowMore.Text = "Show more";
            this.linkLabelShowMore.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelShowMore_LinkClicked);
            // 
            // linkLabelWds
            // 
            this.linkLabelWds.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLabelWds.AutoSize = true;
            this.linkLabelWds.Location = new System.Drawing.Point(120, 44);
            this.linkLabelWds.Name = "linkLabelWds";
            this.linkLabelWds.TabIndex = 3;
            this.linkLabelWds.TabStop = true;
            this.linkLabelWds.Text = "Desktop search needed";
            this.linkLabelWds.Visible = false;
            this.linkLabelWds.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelWds_LinkClicked);
            // 
            // linkLabelClose
            // 
            this.linkLabelClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabelClose.AutoSize = true;
            this.linkLabelClose.Location = new System.Drawing.Point(220, 44);
            this.linkLabelClose.Name = "linkLabelClose";
            this.linkLabelClose.TabIndex = 4;
            this.linkLabelClose.TabStop = true;
            this.linkLabelClose.Text = "Close";
            this.linkLabelClose.Visible = false;
            this.linkLabelClose.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelClose_LinkClicked);
            // 
            // TagSuggestionsPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.flowLayoutSuggestions);
            this.Controls.Add(this.labelControlProOnly);
            this.Controls.Add(this.linkLabelRefresh);
            this.Controls.Add(this.linkLabelShowMore);
            this.Controls.Add(this.linkLabelWds);
            this.Controls.Add(this.linkLabelClose);
            this.Size = new System.Drawing.Size(259, 60);
            this.Name = "TagSuggestionsPanel";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutSuggestions;
        private DevExpress.XtraEditors.LabelControl labelControlProOnly;
        private System.Windows.Forms.LinkLabel linkLabelRefresh;
        private System.Windows.Forms.LinkLabel linkLabelShowMore;
        private System.Windows.Forms.LinkLabel linkLabelWds;
        private System.Windows.Forms.LinkLabel linkLabelClose;
    }
}
