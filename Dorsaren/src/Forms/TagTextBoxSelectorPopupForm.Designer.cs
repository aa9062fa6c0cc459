namespace Dorsaren.Forms
{
    partial class TagTextBoxSelectorPopupForm
    {
        private System.ComponentModel.IContainer components = null;
        internal DevExpress.XtraEditors.ListBoxControl suggestionsBox;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.suggestionsBox = new DevExpress.XtraEditors.ListBoxControl();
            ((System.ComponentModel.ISupportInitialize)(this.suggestionsBox)).BeginInit();
            this.SuspendLayout();
            // 
            // suggestionsBox
            // 
            this.suggestionsBox.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.suggestionsBox.Appearance.Options.UseFont = true;
            this.suggestionsBox.Location = new System.Drawing.Point(0, 0);
            this.suggestionsBox.Name = "suggestionsBox";
            this.suggestionsBox.Padding = new System.Windows.Forms.Padding(3);
            this.suggestionsBox.Size = new System.Drawing.Size(103, 50);
            this.suggestionsBox.TabIndex = 1;
            // 
            // TagTextBoxSelectorPopupForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(106, 50);
            this.Controls.Add(this.suggestionsBox);
            this.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TagTextBoxSelectorPopupForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "PopupForm";
            ((System.ComponentModel.ISupportInitialize)(this.suggestionsBox)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
