/*
 * Runs a modal dialog that asks the user to accept terms and then creates an account for an email
 * address supplied by the caller. ShowModal stores the address, parents the form to the add-in's
 * active window and shows it, and Load builds the status text from that address. The create button
 * first validates the terms checkbox, then locks itself and starts an asynchronous service whose
 * callback either reports a failure, reports an existing account, or closes the form. The
 * activateOwner flag, read in OnFormClosed, decides whether the owner window is reactivated on
 * close.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using AddinExpress.MSO;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraEditors.Controls;
using Dorsaren.Domain;
using Dorsaren.Domain.Activation;
using Dorsaren.Properties;

#endregion

namespace Dorsaren.Forms.Activation
{
    public partial class StandardActivationForm : DevExpress.XtraEditors.XtraForm
    {
        public StandardActivationForm()
        {
            InitializeComponent();

            // Runs after InitializeComponent so the scheme colors replace the ones the designer
            // code sets on the bar and its heading.
            ColorScheme.ApplyColorToGradientPanel(panelControlButtonBar, false);
            labelHello.ForeColor = ColorScheme.GetForeColor(true);
        }

        /// <summary>
        /// Assigned by ShowModal before ShowDialog, so Load and the create calls see it; a null
        /// value formats as empty text.
        /// </summary>
        private string DefaultEmailAddress { get; set; }

        #region Event Handlers

        private void ActivationForm_Load(object sender, EventArgs e)
        {
            // Load fires during ShowDialog, after ShowModal has already assigned the address.
            labelStatus.Text = Resources.TeamFeed_Promotion + Environment.NewLine + Environment.NewLine +
                               string.Format(Resources.StandardActivation_Username, DefaultEmailAddress);
        }

        /// <summary>
        /// Later has CausesValidation off and DialogResult Cancel, so it closes the form even when
        /// the terms box is unchecked.
        /// </summary>
        private void cmdLater_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cmdActivate_Click(object sender, EventArgs e)
        {
            // ValidateChildren raises Validating on the terms checkbox, whose handler cancels when
            // it is unchecked, so this returns false until the terms are accepted.
            if (!ValidateChildren(ValidationConstraints.Selectable)) // only validate child controls with selectable = true property
            {
                // Resetting DialogResult to None keeps the modal dialog open after the failed
                // validation.
                DialogResult = DialogResult.None;
                return;
            }

            cmdActivate.Enabled = false; // prevent duplicate inputs while the account is being created.
            labelStatus.ForeColor = Color.Gray;
            labelStatus.Text = Resources.EM_Activation_Activating;
            pictureBoxActivateProgress.Visible = true;

            // we must set a windows forms synchronization context to ensure our async callbacks
            // are handled on the UI thread.
            var ctx = new WindowsFormsSynchronizationContext();
            SynchronizationContext.SetSynchronizationContext(ctx);

            var addin = ADXAddinModule.CurrentInstance as AddinModule;
            // Kept in a field for the duration of the call; the callback clears it once a status
            // arrives.
            service = new CreateUserAccountService();
            service.WebServices = addin.WebServices;
            service.AsyncCallback = CreateUserAccountCallback;
            service.CreateUserAccount(DefaultEmailAddress);
        }

        private CreateUserAccountService service;
        
        /// <summary>
        /// On Error the button is re-enabled so the user can retry; on Exists the account is
        /// recorded and Later is relabeled so the user dismisses the form themselves; any other
        /// status records the account and closes.
        /// </summary>
        private void CreateUserAccountCallback(UserAccountStatus status)
        {
            service = null;
            pictureBoxActivateProgress.Visible = false;

            if (status == UserAccountStatus.Error)
            {
                labelStatus.Text = Resources.EM_Activation_ConnectionError;
                labelStatus.ForeColor = Color.Red;
                cmdActivate.Enabled = true;
            }
            else if (status == UserAccountStatus.Exists)
            {
                TeamFeedAccountController.RegisterAccountCreated();
                var accountExistsMessage =
                    string.Format(Resources.EM_DorsarenActivation_AccountExists,
                                  DefaultEmailAddress);
                labelStatus.Text = accountExistsMessage;
                labelStatus.ForeColor = Color.Red;
                cmdLater.Text = Resources.buttonCaption_OK;
            }
            else
            {
                TeamFeedAccountController.RegisterAccountCreated();
                Close();
            }
        }

        private void linkLabelTellMeMore_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            HelpSystem.HelpTopicView("TeamFeed");
        }

        private void linkLabelExistingUser_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Clearing the flag makes OnFormClosed skip reactivating the owner, and closing first
            // means the question appears after this dialog is gone.
            activateOwner = false; // we want the login form to own the focus
            Close();
            // Only a Yes answer opens the login form, which is shown modally and disposed once it
            // returns.
            if (MessageAndProgressForm.Show(Resources.EM_TeamFeed_SignInNow,
                                            Resources.EM_DorsarenActivation_Caption,
                                            MessageBoxButtonsEx.YesNo, MessageBoxIcon.Question) == DialogResultEx.Yes)
            {
                var logInForm = new ServerLoginForm();
                logInForm.ShowDialog();
                logInForm.Dispose();
            }
        }

        #endregion

        public static void ShowModal(string defaultEmailAddress)
        {
            var addin = ADXAddinModule.CurrentInstance as AddinModule;

            var activationForm = new StandardActivationForm();
            activationForm.DefaultEmailAddress = defaultEmailAddress;
            var win32Window = new OutlookWin32Window();
            // Reading Handle creates the form's window handle so it can be parented before
            // ShowDialog.
            win32Window.SetParent(addin.OutlookApp.ActiveWindow(), activationForm.Handle);
            activationForm.ShowDialog();
            activationForm.BringToFront();
            activationForm.Focus();
        }

        /// <summary>
        /// To ensure that the Outlook window regains it's place in the z-order, we always set the activeWindow
        /// as our owner when the form closes.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // True by default; only the existing-user link clears it.
            if (activateOwner)
            {
                var win32Window = new OutlookWin32Window();
                win32Window.ActivateOwner(this);
            }

            base.OnFormClosed(e);
        }

        private void linkLabelTermsOfService_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.vendor.example/TermsOfService.html");
        }

        private void checkEdit_acceptTerms_Validating(object sender, CancelEventArgs e)
        {
            if (!checkEdit_acceptTerms.Checked)
            {
                // Cancelling shows ErrorText beside the checkbox and makes ValidateChildren in
                // cmdActivate_Click return false.
                e.Cancel = true;
                checkEdit_acceptTerms.ErrorText = Resources.EM_Activation_AcceptTermsOfService;
            }
        }

        private void simpleButtonHelp_Click(object sender, EventArgs e)
        {
            HelpSystem.HelpTopicView("Create_a_TeamFeed_Account");
        }

        private bool activateOwner = true;
    }
}
