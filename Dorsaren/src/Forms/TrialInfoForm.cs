using System;
using System.Diagnostics;
using DevExpress.XtraEditors;
using Dorsaren.Properties;

namespace Dorsaren.Forms
{
    /// <summary>
    /// Tells the user how many days of the Professional trial are left, or that it has ended, and
    /// offers to buy or to enter an activation code. The licence itself is checked elsewhere.
    /// </summary>
    public partial class TrialInfoForm : XtraForm
    {
        private readonly bool demoOver;

        public TrialInfoForm()
        {
            InitializeComponent();
            AddinModule addin = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            demoOver = addin.MailManager.DemoIsOver;
            // The designer text is the one for an ended trial.
            if (!demoOver)
            {
                labelControlMessage.Text = string.Format(Resources.About_Version_ProfessionalTrial, addin.MailManager.DemoDaysLeft);
            }
            simpleButtonBuy.Text = Resources.DorsarenToolbar_UpgradeToPro;
            simpleButtonActivate.Text = Resources.About_Activation;
            checkEditDontShow.Properties.Caption = Resources.EM_MessageAndProgressDontShowLabel;
        }

        private void simpleButtonBuy_Click(object sender, EventArgs e)
        {
            Process.Start("http://www.vendor.example/buy.html");
        }

        private void simpleButtonActivate_Click(object sender, EventArgs e)
        {
            // Closed first, as the about form does, so only the activation dialog stays on screen.
            Close();
            new ActivationForm().ShowDialog();
        }

        private void simpleButtonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// "Don't show again" turns off the prompt this form was shown for.
        /// </summary>
        private void TrialInfoForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            if (!checkEditDontShow.Checked)
            {
                return;
            }
            ApplicationConfiguration config = ApplicationConfiguration.GetInstance();
            if (demoOver)
            {
                config.ShowDemoOverPrompt = false;
            }
            else
            {
                config.ShowTrialInProgressPrompt = false;
            }
        }
    }
}
