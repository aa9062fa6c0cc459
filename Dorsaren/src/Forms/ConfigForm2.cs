/*
 * Hosts the configuration control in a resizable dialog that restores its saved position and
 * window state. When it closes, it asks whether to save if the control's cancel button is enabled,
 * unless the control itself asked for the close. Once closed, it stores its bounds and state,
 * clears the add-in's reference to it and hands activation back to the Outlook window.
 */
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using log4net;
using Dorsaren.Domain.Config;
using Dorsaren.Forms.Config;
using Dorsaren.Properties;
using DevExpress.XtraEditors;

namespace Dorsaren.Forms
{
    public class ConfigForm2 : XtraForm
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private readonly ConfigControl2 cf;
        private MasterConfiguration masterConfiguration;
        private readonly IWebServiceProxy webservice;
        private IContainer components;
        /// <summary>
        /// Cleared when the control raises ClosingConfig, so a close that the control requests
        /// skips the save prompt.
        /// </summary>
        private bool saveCheckRequired = true;

        public ConfigForm2(IWebServiceProxy webservice, MasterConfiguration configuration)
        {
            log.Info("ConfigForm constructor entered");
            InitializeComponent();
            var ac = ApplicationConfiguration.GetInstance();
            var position = ac.ConfigDialogPosition;
            Utils.SetWindowPosition(this, position);
            Utils.SetWindowsState(this, ac.ConfigDialogWindowState);

            masterConfiguration = configuration;
            this.webservice = webservice;
            cf = new ConfigControl2(this.webservice, masterConfiguration);
            Controls.Add(cf);
            cf.Dock = DockStyle.Fill;
            cf.ClosingConfig += cf_ClosingConfig;

            Closing += ConfigForm2_Closing;
        }

        private void ConfigForm2_Closing(object sender, CancelEventArgs e)
        {
            if(saveCheckRequired) {
                // With the cancel button disabled, no question is asked and Yes is assumed, so the
                // control's ValidateAndSave still runs.
                var result = DialogResultEx.Yes;
                if(cf.simpleButtonCancel.Enabled)
                {
	                result = MessageAndProgressForm.Show(Resources.EM_Config_SaveBeforeClosing, Resources.EM_Config_SaveBeforeClosing_Caption, MessageBoxButtonsEx.YesNoCancel, MessageBoxIcon.Question);
                }
                // Yes saves and then closes, No closes without saving, and Cancel keeps the form
                // open.
                if (result == DialogResultEx.Yes)
                {
                    cf.ValidateAndSave();
                }
                else if (result == DialogResultEx.Cancel)
                {
                    e.Cancel = true;
                }
            }
        }

        private void cf_ClosingConfig(object sender, ConfigSaveEventArgs e)
        {
            saveCheckRequired = false;
            Close();
        }

        private void ConfigForm2_FormClosed(object sender, FormClosedEventArgs e)
        {
            var addin = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            addin.ConfigForm = null;
            var ac = ApplicationConfiguration.GetInstance();
            // Stored as Top;Left;Width;Height, for example '100;200;624;466'; the constructor
            // hands this string to Utils.SetWindowPosition.
            ac.ConfigDialogPosition = Top + ";" + Left + ";" + Width + ";" + Height;
            ac.ConfigDialogWindowState = WindowState.ToString();
            // Without this the configuration wizard causes the 
            // outlook window to become inactive.
            var win = new OutlookWin32Window();
            win.ActivateOwner(this);
        }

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

        /// <summary>
        /// The manual start position lets the saved position applied in the constructor take
        /// effect. FormClosed is wired here, while Closing is wired in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigForm2));
            this.SuspendLayout();
            // 
            // ConfigForm2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(624, 466);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(623, 380);
            this.Name = "ConfigForm2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Dorsaren Configuration";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ConfigForm2_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
