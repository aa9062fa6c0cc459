/*
 * Hosts a TeamFeedConfig control in a window that takes its position and window state from
 * ApplicationConfiguration when built and writes them back when closed. A user close asks
 * Yes/No/Cancel: Yes runs ValidateAndSave, Cancel keeps the window open, and No closes without
 * saving. When the hosted control raises its own Closing event, saveCheckRequired is cleared
 * first, so that close skips the prompt. After closing, the add-in module's reference to the form
 * is cleared and the owner window is activated.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Dorsaren.Properties;
using System.Drawing;
using AddinExpress.MSO;
using Dorsaren.Domain.Config;
using DevExpress.XtraEditors;

namespace Dorsaren.Forms.TeamFeedConfig
{
    /// <summary>
    /// TeamFeedConfigForm Form
    /// </summary>
    public class TeamFeedConfigForm : XtraForm
    {
        private TeamFeedConfig configControl;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Opens the control on the Settings page.
        /// </summary>
        public TeamFeedConfigForm(IWebServiceProxy webservice, MasterConfiguration configuration)
            : this(webservice, configuration, TeamFeedConfigPage.Settings)
        {
        }

        public TeamFeedConfigForm(IWebServiceProxy webservice, MasterConfiguration configuration, TeamFeedConfigPage openPage)
        {
            // Runs first because it sets StartPosition to Manual, so the location applied by
            // SetWindowPosition is kept.
            InitializeComponent();

            ApplicationConfiguration appConfig = ApplicationConfiguration.GetInstance();
            string position = appConfig.TeamFeedConfigFormPosition;
            Utils.SetWindowPosition(this, position);
            Utils.SetWindowsState(this, appConfig.TeamFeedConfigFormState);

            this.Closing += new System.ComponentModel.CancelEventHandler(form_Closing);

            // Assumes the current add-in instance is an AddinModule, whose ServerConnection is
            // passed to the control.
            AddinModule module = AddinModule.CurrentInstance as AddinModule;
            this.configControl = new TeamFeedConfig(webservice, configuration, module.ServerConnection, openPage);
            this.configControl.Closing += new EventHandler(configControl_Closing);
            this.Controls.Add(this.configControl);
            this.configControl.Dock = DockStyle.Fill;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TeamFeedConfigForm_FormClosed);
        }

        private void TeamFeedConfigForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            AddinModule module = AddinModule.CurrentInstance as AddinModule;
            // Clears the module's reference so that it no longer points at this closed form.
            module.TeamFeedConfigForm = null;

            ApplicationConfiguration appConfig = ApplicationConfiguration.GetInstance();
            // Saved as "Top;Left;Width;Height", for example "100;200;641;571", in the same setting
            // the constructor passes to SetWindowPosition.
            appConfig.TeamFeedConfigFormPosition = this.Top + ";" + this.Left + ";" + this.Width + ";" + this.Height;
            appConfig.TeamFeedConfigFormState = this.WindowState.ToString();

            // activate Outlook
            OutlookWin32Window window = new OutlookWin32Window();
            window.ActivateOwner(this);
        }

        private void form_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The window validates its pages before closing and cancels on an invalid one (an emptied
            // TeamFeed address); that page is not saved, but only the prompt's Cancel keeps the window open.
            e.Cancel = false;
            if (this.saveCheckRequired)
            {
                DialogResultEx result = MessageAndProgressForm.Show(Resources.EM_Config_SaveBeforeClosing, Resources.EM_TeamFeedConfig_SaveBeforeClosing_Caption, MessageBoxButtonsEx.YesNoCancel, MessageBoxIcon.Question);

                if (result == DialogResultEx.Yes)
                {
                    configControl.ValidateAndSave();
                }
                else
                    if (result == DialogResultEx.Cancel)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Starts true so that every close asks first; only configControl_Closing clears it.
        /// </summary>
        private bool saveCheckRequired = true;
        private void configControl_Closing(object sender, EventArgs e)
        {
            // Cleared before Close because Close raises form_Closing, which then skips the save
            // prompt.
            saveCheckRequired = false;
            this.Close();
        }

        private void TeamFeedConfigForm_Load(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TeamFeedConfigForm));
            this.SuspendLayout();
            // 
            // Configuration form
            // 
			base.Appearance.Font =new System.Drawing.Font("Tahoma",11F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Pixel);
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(641, 571);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "TeamFeedConfigForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "TeamFeed Configuration";
            this.Load += new System.EventHandler(this.TeamFeedConfigForm_Load);
            this.ResumeLayout(false);
        }//InitializeComponent method
    }
}
