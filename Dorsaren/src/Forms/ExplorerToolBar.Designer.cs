namespace Dorsaren.Forms
{
    partial class ExplorerToolBar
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
            this.panelToolbarTagger = new DevExpress.XtraEditors.PanelControl();
            this.tagger = new Tagger();
            ((System.ComponentModel.ISupportInitialize)(this.panelToolbarTagger)).BeginInit();
            this.panelToolbarTagger.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelToolbarTagger
            // 
            this.panelToolbarTagger.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelToolbarTagger.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelToolbarTagger.Appearance.BackColor2 = System.Drawing.SystemColors.Control;
            this.panelToolbarTagger.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.panelToolbarTagger.Appearance.Options.UseBackColor = true;
            this.panelToolbarTagger.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelToolbarTagger.Controls.Add(this.tagger);
            this.panelToolbarTagger.Location = new System.Drawing.Point(-1, -1);
            this.panelToolbarTagger.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.panelToolbarTagger.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelToolbarTagger.Name = "panelToolbarTagger";
            this.panelToolbarTagger.Size = new System.Drawing.Size(335, 22);
            this.panelToolbarTagger.TabIndex = 0;
            // 
            // tagger
            // 
            this.tagger.AllowCreateNewTags = true;
            this.tagger.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tagger.BackColor = System.Drawing.Color.Transparent;
            this.tagger.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tagger.DependantFormOpened = false;
            this.tagger.EnableSaveOnLostFocus = true;
            this.tagger.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.tagger.Location = new System.Drawing.Point(1, 2);
            this.tagger.Margin = new System.Windows.Forms.Padding(4);
            this.tagger.Model = null;
            this.tagger.Name = "tagger";
            this.tagger.ShowShortContextMenu = false;
            this.tagger.Size = new System.Drawing.Size(333, 20);
            this.tagger.TabIndex = 4;
            // 
            // ExplorerToolBar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panelToolbarTagger);
            this.Name = "ExplorerToolBar";
            this.Size = new System.Drawing.Size(334, 21);
            ((System.ComponentModel.ISupportInitialize)(this.panelToolbarTagger)).EndInit();
            this.panelToolbarTagger.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelToolbarTagger;
        private Tagger tagger;
    }
}
