namespace Dorsaren.Forms.Controls
{
    partial class QuickSearchToolBar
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
            this.searchMiniKeywordBar = new Dorsaren.Forms.Controls.SearchMiniKeywordBar();
            this.SuspendLayout();
            // 
            // searchMiniKeywordBar
            // 
            this.searchMiniKeywordBar.BackColor = System.Drawing.Color.Transparent;
            this.searchMiniKeywordBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchMiniKeywordBar.Location = new System.Drawing.Point(0, 0);
            this.searchMiniKeywordBar.Margin = new System.Windows.Forms.Padding(0);
            this.searchMiniKeywordBar.Name = "searchMiniKeywordBar";
            this.searchMiniKeywordBar.Size = new System.Drawing.Size(200, 21);
            this.searchMiniKeywordBar.TabIndex = 0;
            // 
            // QuickSearchToolBar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.searchMiniKeywordBar);
            this.Name = "QuickSearchToolBar";
            this.Size = new System.Drawing.Size(200, 21);
            this.ResumeLayout(false);

        }

        #endregion

        private SearchMiniKeywordBar searchMiniKeywordBar;
    }
}
