namespace Dorsaren.Forms.Activation
{
    partial class WelcomeForm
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
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.labelControlWelcome = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonGettingStarted = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.Image = global::Dorsaren.Properties.Resources.TeamFeed311x47;
            this.pictureBoxLogo.Location = new System.Drawing.Point(12, 12);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new System.Drawing.Size(311, 47);
            this.pictureBoxLogo.TabIndex = 0;
            this.pictureBoxLogo.TabStop = false;
            // 
            // labelControlWelcome
            // 
            this.labelControlWelcome.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControlWelcome.Location = new System.Drawing.Point(12, 70);
            this.labelControlWelcome.Name = "labelControlWelcome";
            this.labelControlWelcome.Size = new System.Drawing.Size(366, 58);
            this.labelControlWelcome.TabIndex = 1;
            this.labelControlWelcome.Text = "Welcome to Dorsaren. Your TeamFeed account is ready: tag your mail, share tags with your groups and search by tags, people and dates.";
            // 
            // simpleButtonGettingStarted
            // 
            this.simpleButtonGettingStarted.Location = new System.Drawing.Point(12, 140);
            this.simpleButtonGettingStarted.Name = "simpleButtonGettingStarted";
            this.simpleButtonGettingStarted.Size = new System.Drawing.Size(120, 23);
            this.simpleButtonGettingStarted.TabIndex = 2;
            this.simpleButtonGettingStarted.Text = "Getting Started";
            this.simpleButtonGettingStarted.Click += new System.EventHandler(this.simpleButtonGettingStarted_Click);
            // 
            // simpleButtonClose
            // 
            this.simpleButtonClose.Location = new System.Drawing.Point(309, 141);
            this.simpleButtonClose.Name = "simpleButtonClose";
            this.simpleButtonClose.Size = new System.Drawing.Size(69, 21);
            this.simpleButtonClose.TabIndex = 3;
            this.simpleButtonClose.Text = "Close";
            this.simpleButtonClose.Click += new System.EventHandler(this.simpleButtonClose_Click);
            // 
            // WelcomeForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.simpleButtonClose;
            this.ClientSize = new System.Drawing.Size(390, 174);
            this.Controls.Add(this.pictureBoxLogo);
            this.Controls.Add(this.labelControlWelcome);
            this.Controls.Add(this.simpleButtonGettingStarted);
            this.Controls.Add(this.simpleButtonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WelcomeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Welcome to Dorsaren";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBoxLogo;
        private DevExpress.XtraEditors.LabelControl labelControlWelcome;
        private DevExpress.XtraEditors.SimpleButton simpleButtonGettingStarted;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClose;
    }
}
