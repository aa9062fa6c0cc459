namespace Dorsaren.Forms
{
    partial class TrialInfoForm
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
            this.labelControlMessage = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonBuy = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonActivate = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonClose = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditDontShow = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.Image = global::Dorsaren.Properties.Resources.DorsarenTransBg214x44;
            this.pictureBoxLogo.Location = new System.Drawing.Point(12, 12);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new System.Drawing.Size(214, 44);
            this.pictureBoxLogo.TabIndex = 0;
            this.pictureBoxLogo.TabStop = false;
            // 
            // labelControlMessage
            // 
            this.labelControlMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControlMessage.Location = new System.Drawing.Point(12, 68);
            this.labelControlMessage.Name = "labelControlMessage";
            this.labelControlMessage.Size = new System.Drawing.Size(366, 44);
            this.labelControlMessage.TabIndex = 1;
            this.labelControlMessage.Text = "Your Dorsaren Professional trial has ended. Dorsaren now runs as the Standard Edition.";
            // 
            // simpleButtonBuy
            // 
            this.simpleButtonBuy.Location = new System.Drawing.Point(12, 120);
            this.simpleButtonBuy.Name = "simpleButtonBuy";
            this.simpleButtonBuy.Size = new System.Drawing.Size(150, 23);
            this.simpleButtonBuy.TabIndex = 2;
            this.simpleButtonBuy.Text = "Upgrade to Professional";
            this.simpleButtonBuy.Click += new System.EventHandler(this.simpleButtonBuy_Click);
            // 
            // simpleButtonActivate
            // 
            this.simpleButtonActivate.Location = new System.Drawing.Point(168, 120);
            this.simpleButtonActivate.Name = "simpleButtonActivate";
            this.simpleButtonActivate.Size = new System.Drawing.Size(150, 23);
            this.simpleButtonActivate.TabIndex = 3;
            this.simpleButtonActivate.Text = "Enter activation code...";
            this.simpleButtonActivate.Click += new System.EventHandler(this.simpleButtonActivate_Click);
            // 
            // checkEditDontShow
            // 
            this.checkEditDontShow.Location = new System.Drawing.Point(10, 156);
            this.checkEditDontShow.Name = "checkEditDontShow";
            this.checkEditDontShow.Properties.Caption = "Don't show this again";
            this.checkEditDontShow.Size = new System.Drawing.Size(250, 19);
            this.checkEditDontShow.TabIndex = 4;
            // 
            // simpleButtonClose
            // 
            this.simpleButtonClose.Location = new System.Drawing.Point(309, 154);
            this.simpleButtonClose.Name = "simpleButtonClose";
            this.simpleButtonClose.Size = new System.Drawing.Size(69, 21);
            this.simpleButtonClose.TabIndex = 5;
            this.simpleButtonClose.Text = "Close";
            this.simpleButtonClose.Click += new System.EventHandler(this.simpleButtonClose_Click);
            // 
            // TrialInfoForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.simpleButtonClose;
            this.ClientSize = new System.Drawing.Size(390, 186);
            this.Controls.Add(this.pictureBoxLogo);
            this.Controls.Add(this.labelControlMessage);
            this.Controls.Add(this.simpleButtonBuy);
            this.Controls.Add(this.simpleButtonActivate);
            this.Controls.Add(this.checkEditDontShow);
            this.Controls.Add(this.simpleButtonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TrialInfoForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Dorsaren Professional";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TrialInfoForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBoxLogo;
        private DevExpress.XtraEditors.LabelControl labelControlMessage;
        private DevExpress.XtraEditors.SimpleButton simpleButtonBuy;
        private DevExpress.XtraEditors.SimpleButton simpleButtonActivate;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClose;
        private DevExpress.XtraEditors.CheckEdit checkEditDontShow;
    }
}
