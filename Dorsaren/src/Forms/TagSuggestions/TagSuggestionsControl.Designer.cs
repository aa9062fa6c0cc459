namespace Dorsaren.Forms.TagSuggestions
{
    partial class TagSuggestionsControl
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

        private void InitializeComponent()
        {
            this.panelControlButtonBar = new DevExpress.XtraEditors.PanelControl();
            this.tagger1 = new Tagger();
            this.suggestionsPanel = new TagSuggestionsPanel();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtonBar)).BeginInit();
            this.panelControlButtonBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControlButtonBar
            // 
            this.panelControlButtonBar.Appearance.BackColor = System.Drawing.Color.FromArgb(240, 240, 180);
            this.panelControlButtonBar.Appearance.BackColor2 = System.Drawing.Color.FromArgb(220, 230, 40);
            this.panelControlButtonBar.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.panelControlButtonBar.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelControlButtonBar.Appearance.Options.UseBackColor = true;
            this.panelControlButtonBar.Appearance.Options.UseFont = true;
            this.panelControlButtonBar.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlButtonBar.Controls.Add(this.tagger1);
            this.panelControlButtonBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControlButtonBar.Location = new System.Drawing.Point(0, 0);
            this.panelControlButtonBar.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelControlButtonBar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControlButtonBar.Name = "panelControlButtonBar";
            this.panelControlButtonBar.Size = new System.Drawing.Size(259, 26);
            this.panelControlButtonBar.TabIndex = 38;
            // 
            // tagger1
            // 
            this.tagger1.AllowCreateNewTags = true;
            this.tagger1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tagger1.BackColor = System.Drawing.Color.Transparent;
            this.tagger1.DependantFormOpened = false;
            this.tagger1.EnableSaveOnLostFocus = true;
            this.tagger1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tagger1.Location = new System.Drawing.Point(4, 3);
            this.tagger1.Margin = new System.Windows.Forms.Padding(4);
            this.tagger1.Model = null;
            this.tagger1.Name = "tagger1";
            this.tagger1.ShowShortContextMenu = false;
            this.tagger1.Size = new System.Drawing.Size(251, 20);
            this.tagger1.TabIndex = 0;
            // 
            // suggestionsPanel
            // 
            this.suggestionsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.suggestionsPanel.Appearance.BackColor = System.Drawing.Color.White;
            this.suggestionsPanel.Appearance.BackColor2 = System.Drawing.Color.White;
            this.suggestionsPanel.Appearance.BorderColor = System.Drawing.Color.White;
            this.suggestionsPanel.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.suggestionsPanel.Appearance.ForeColor = System.Drawing.Color.FromArgb(255, 255, 128);
            this.suggestionsPanel.Appearance.Options.UseBackColor = true;
            this.suggestionsPanel.Appearance.Options.UseBorderColor = true;
            this.suggestionsPanel.Appearance.Options.UseFont = true;
            this.suggestionsPanel.Appearance.Options.UseForeColor = true;
            this.suggestionsPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.suggestionsPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.suggestionsPanel.EnableProEditionRestriction = false;
            this.suggestionsPanel.Location = new System.Drawing.Point(0, 26);
            this.suggestionsPanel.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.suggestionsPanel.LookAndFeel.UseDefaultLookAndFeel = false;
            this.suggestionsPanel.Margin = new System.Windows.Forms.Padding(0);
            this.suggestionsPanel.Name = "suggestionsPanel";
            this.suggestionsPanel.ShowCloseButton = false;
            this.suggestionsPanel.Size = new System.Drawing.Size(259, 60);
            this.suggestionsPanel.TabIndex = 1;
            // 
            // TagSuggestionsControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.suggestionsPanel);
            this.Controls.Add(this.panelControlButtonBar);
            this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "TagSuggestionsControl";
            this.Size = new System.Drawing.Size(259, 86);
            this.Load += new System.EventHandler(this.TagSuggestionsControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtonBar)).EndInit();
            this.panelControlButtonBar.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private TagSuggestionsPanel suggestionsPanel;
        private Tagger tagger1;
        private DevExpress.XtraEditors.PanelControl panelControlButtonBar;
    }
}
