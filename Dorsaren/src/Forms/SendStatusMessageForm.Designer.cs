namespace Dorsaren.Forms
{
    partial class SendStatusMessageForm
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
            this.sendStatusMessage = new Dorsaren.Forms.SendStatusMessage();
            this.SuspendLayout();
            // 
            // sendStatusMessage
            // 
            this.sendStatusMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sendStatusMessage.Location = new System.Drawing.Point(0, 0);
            this.sendStatusMessage.Name = "sendStatusMessage";
            this.sendStatusMessage.Size = new System.Drawing.Size(435, 133);
            this.sendStatusMessage.TabIndex = 0;
            // 
            // SendStatusMessageForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(435, 133);
            this.Controls.Add(this.sendStatusMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SendStatusMessageForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Status";
            this.ResumeLayout(false);

        }

        #endregion

        private SendStatusMessage sendStatusMessage;
    }
}
