/*
 * Hosts a ServerLogin control that fills the dialog and turns its close event into the dialog's
 * result. Construction restores the saved position from the application configuration, and every
 * close writes it back as top and left. An ok status sets OK and flags the add-in module for
 * synchronisation; any other status sets Cancel. The dialog's height follows the adjustments the
 * control reports.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Management;
using System.Web;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Dorsaren.Forms
{
    public class ServerLoginForm:XtraForm
    {
        #region Design Components
        private IContainer components;
        private ServerLogin serverLogin1;
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.serverLogin1 = new Dorsaren.Forms.ServerLogin();
            this.SuspendLayout();
            // 
            // serverLogin1
            // 
            this.serverLogin1.BackColor = System.Drawing.Color.White;
            this.serverLogin1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.serverLogin1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.serverLogin1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.serverLogin1.Location = new System.Drawing.Point(0, 0);
            this.serverLogin1.Margin = new System.Windows.Forms.Padding(0);
            this.serverLogin1.Name = "serverLogin1";
            this.serverLogin1.Size = new System.Drawing.Size(362, 524);
            this.serverLogin1.TabIndex = 0;
            this.serverLogin1.ResizeForAdvancedPanel += new Dorsaren.Forms.ServerLogin.ResizeForAdvancedPanelHandler(this.serverLogin1_ResizeForAdvancedPanel);
            this.serverLogin1.ServerLoginClosed += new Dorsaren.Forms.ServerLogin.ServerLoginClosedHandler(this.serverLogin1_ServerLoginClosed);
            // 
            // ServerLoginForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(362, 524);
            this.Controls.Add(this.serverLogin1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(100, 50);
            this.MaximizeBox = false;
            this.Name = "ServerLoginForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "TeamFeed Sign In";
            this.Move += new System.EventHandler(this.ServerLoginForm_Move);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ServerLoginForm_KeyDown);
            this.ResumeLayout(false);

        }

        public ServerLoginForm()
        {
            InitializeComponent();

            ApplicationConfiguration _appConfig = ApplicationConfiguration.GetInstance();
            string pos = _appConfig.SignInDialogPosition;
            Utils.SetWindowPosition(this, pos);

            // Every Close call ends up here, including the ones from login completion and Escape,
            // so the position is saved on each path.
            this.Closing += new CancelEventHandler(ServerLoginForm_Closing);
        }

        void ServerLoginForm_Closing(object sender, CancelEventArgs e)
        {
            ApplicationConfiguration _appConfig = ApplicationConfiguration.GetInstance();
            // Top comes before left, each followed by a semicolon; Top 50 and Left 100 give
            // "50;100;".
            _appConfig.SignInDialogPosition = this.Top + ";" + this.Left + ";";
        }

        void serverLogin1_ServerLoginClosed(ServerLoginClosedEventArgs e)
        {
            switch (e.Status)
            {

                // Only ok counts as a completed sign-in: it returns OK and marks a
                // synchronisation as required and in progress. Every other status returns Cancel.
                case ServerLoginClosedEventArgs.LoginCompletionStatus.ok:
                    DialogResult = DialogResult.OK;
                    AddinModule module = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
                    module.MasterConfiguration.SyncRequired = true;
                    module.SyncConfigModel.CurrentSyncState = Dorsaren.Model.Config.Sync.SyncConfigModel.SyncState.synchronizing;
                    break;

                default:
                    DialogResult = DialogResult.Cancel;
                    break;

            }
            // The result is set before closing, so the caller that shows this dialog receives it.
            Close();
        }

        /// <summary>
        /// Forward the resize for expanded and contracted status to the parent form.
        /// </summary>
        void serverLogin1_ResizeForAdvancedPanel(int heightAdj)
        {
            // With a height of 524, an adjustment of 150 gives 674; a negative adjustment shrinks
            // the dialog.
            Height = Height + heightAdj;
        }

        void ServerLoginForm_Move(object sender, EventArgs e)
        {
        }

        private void ServerLoginForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see keys even when a child control has focus. KeyData must
            // equal Escape exactly, so Shift+Escape does not match.
            if (e.KeyData == Keys.Escape)
            {
                Close();
            }
        }
    }
}
