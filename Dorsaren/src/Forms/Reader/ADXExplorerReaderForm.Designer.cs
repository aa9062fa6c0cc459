namespace Dorsaren.Forms.Reader
{
    partial class ADXExplorerReaderForm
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
            this.conversationReader = new Dorsaren.Forms.Reader.ConversationReader();
            this.SuspendLayout();
            // 
            // conversationReader
            // 
            this.conversationReader.BackColor = System.Drawing.Color.Transparent;
            this.conversationReader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.conversationReader.Location = new System.Drawing.Point(0, 0);
            this.conversationReader.Name = "conversationReader";
            this.conversationReader.Size = new System.Drawing.Size(612, 416);
            this.conversationReader.TabIndex = 0;
            // 
            // ADXExplorerReaderForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(612, 416);
            this.Controls.Add(this.conversationReader);
            this.Name = "ADXExplorerReaderForm";
            this.Text = "Dorsaren Conversation Reader";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.ADXExplorerReaderForm_Closing);
            this.ADXAfterFormHide += this.ADXExplorerReaderForm_ADXAfterFormHide;
            this.ResumeLayout(false);

        }

        #endregion

        private ConversationReader conversationReader;
    }
}
