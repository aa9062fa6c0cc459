namespace Dorsaren.Forms
{
    partial class ADXExplorerTaggerForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelBackground = new DevExpress.XtraEditors.PanelControl();
            this.tagSuggestionsControl1 = new Dorsaren.Forms.TagSuggestions.TagSuggestionsControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelBackground)).BeginInit();
            this.panelBackground.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBackground
            // 
            this.panelBackground.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBackground.Appearance.BorderColor = System.Drawing.Color.Gray;
            this.panelBackground.Appearance.Options.UseBorderColor = true;
            this.panelBackground.Controls.Add(this.tagSuggestionsControl1);
            this.panelBackground.Location = new System.Drawing.Point(0, 0);
            this.panelBackground.Name = "panelBackground";
            this.panelBackground.Size = new System.Drawing.Size(1000, 1000);
            this.panelBackground.TabIndex = 0;
            // 
            // tagSuggestionsControl1
            // 
            this.tagSuggestionsControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tagSuggestionsControl1.Location = new System.Drawing.Point(2, 2);
            this.tagSuggestionsControl1.Name = "tagSuggestionsControl1";
            this.tagSuggestionsControl1.Size = new System.Drawing.Size(996, 996);
            this.tagSuggestionsControl1.TabIndex = 0;
            this.tagSuggestionsControl1.CloseClicked += new System.EventHandler(this.tagSuggestionsControl1_CloseClicked);
            // 
            // ADXExplorerTaggerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(158, 179);
            this.Controls.Add(this.panelBackground);
            this.MinimumSize = new System.Drawing.Size(158, 184);
            this.Name = "ADXExplorerTaggerForm";
            this.Text = "Dorsaren";
            this.TopMost = true;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.ADXExplorerTaggerForm_Closing);
            this.ADXBeforeFormShow += new AddinExpress.OL.ADXBeforeFormShowEventHandler(this.ADXExplorerTaggerForm_ADXBeforeFormShow);
            this.Deactivate += new System.EventHandler(this.ADXExplorerTaggerForm_Deactivate);
            this.Resize += new System.EventHandler(this.ADXExplorerTaggerForm_Resize);
            this.Activated += new System.EventHandler(this.ADXExplorerTaggerForm_Activated);
            this.ADXLeave += new AddinExpress.OL.ADXLeaveEventHandler(this.ADXExplorerTaggerForm_ADXLeave);
            ((System.ComponentModel.ISupportInitialize)(this.panelBackground)).EndInit();
            this.panelBackground.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelBackground;
        private Dorsaren.Forms.TagSuggestions.TagSuggestionsControl tagSuggestionsControl1;
    }
}
