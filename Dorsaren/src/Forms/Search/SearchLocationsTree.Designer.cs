namespace Dorsaren.Forms.Search
{
    partial class SearchLocationsTree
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
            this.treeLocations = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // treeLocations
            // 
            this.treeLocations.CheckBoxes = true;
            this.treeLocations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeLocations.HideSelection = false;
            this.treeLocations.Location = new System.Drawing.Point(0, 0);
            this.treeLocations.Name = "treeLocations";
            this.treeLocations.Size = new System.Drawing.Size(301, 164);
            this.treeLocations.TabIndex = 0;
            // 
            // SearchLocationsTree
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.treeLocations);
            this.Size = new System.Drawing.Size(301, 164);
            this.Name = "SearchLocationsTree";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TreeView treeLocations;
    }
}
