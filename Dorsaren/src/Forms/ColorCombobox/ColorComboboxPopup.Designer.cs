namespace Dorsaren.Forms.ColorCombobox
{
    partial class ColorComboboxPopup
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.listBoxColors = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // listBoxColors
            // 
            this.listBoxColors.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listBoxColors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxColors.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listBoxColors.ItemHeight = 18;
            this.listBoxColors.Location = new System.Drawing.Point(0, 0);
            this.listBoxColors.Name = "listBoxColors";
            this.listBoxColors.Size = new System.Drawing.Size(140, 240);
            this.listBoxColors.TabIndex = 0;
            this.listBoxColors.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBoxColors_DrawItem);
            this.listBoxColors.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listBoxColors_MouseClick);
            // 
            // ColorComboboxPopup
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(140, 240);
            this.Controls.Add(this.listBoxColors);
            this.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.Name = "ColorComboboxPopup";
            this.Deactivate += new System.EventHandler(this.ColorComboboxPopup_Deactivate);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox listBoxColors;
    }
}
