/*
 * Runs a modal dialog where the user enters an email address twice, accepts the terms of service
 * and asks for an account to be created for that address. ShowModal builds the form, attaches it
 * to the active Outlook window and shows it. The Create Account button runs every Validating
 * handler and then starts a CreateUserAccountService request, whose result comes back through
 * AsyncCreateUserAccountCallback. That callback is the only code that hides the progress image,
 * and it decides whether the form closes, allows a retry or reports an existing account. The
 * activateOwner flag, shared by the existing-user link and OnFormClosed, decides whether the owner
 * window is reactivated when the form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.ComponentModel;
using Dorsaren.Domain;
using System.Diagnostics;
using System.Threading;
using AddinExpress.MSO;
using Dorsaren.Domain.Activation;
using Dorsaren.Forms.Validation;

namespace Dorsaren.Forms.Activation
{
    public partial class NoDefaultEmailActivationForm : XtraForm
    {
        /// <summary>
        /// Holds the account service only while a request is outstanding; the callback sets it back
        /// to null.
        /// </summary>
        CreateUserAccountService service = null;

        /// <summary>
        /// Stays true unless the user leaves through the existing-user link; OnFormClosed reads it
        /// to decide whether to bring the owner window back to the front.
        /// </summary>
        private bool activateOwner = true;

        public NoDefaultEmailActivationForm()
        {
            // The title styling below needs the controls that InitializeComponent creates, so it
            // must come after this call.
            InitializeComponent();

            // Style the title
            ColorScheme.ApplyColorToGradientPanel(panelControlButtonBar, false);
            labelHello.ForeColor = ColorScheme.GetForeColor(true);
        }

        private void ActivationForm_Load(object sender, EventArgs e)
        {
            // The status label starts with promotional text; cmdActivate_Click and the callback
            // later replace it with progress and result messages.
            labelStatus.Text = Properties.Resources.TeamFeed_Promotion;
        }

        //
        // Form buttons
        //
        
        // Dismiss the form
        private void cmdLater_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        
        // Create an account for the entered email address
        private void cmdActivate_Click(object sender, EventArgs e)
        {
            // Make sure the text is valid
            if (!this.ValidateChildren(ValidationConstraints.Selectable))
            {
                // Because AutoValidate is disabled on the form, the Validating handlers run only
                // here. If any of them cancels, ValidateChildren returns false, and clearing
                // DialogResult keeps the dialog open so the error text stays visible.
                this.DialogResult = DialogResult.None;
                return;
            }

            //
            // Activate permission
            //
            cmdActivate.Enabled = false;
            labelStatus.ForeColor = Color.Gray;
            labelStatus.Text = Properties.Resources.EM_Activation_Activating;
            pictureBoxActivateProgress.Visible = true;

            //
            // Create service on current thread
            // to facilitate AsyncCallback
            //
            WindowsFormsSynchronizationContext syncContext = new WindowsFormsSynchronizationContext();
            // The callback sets control properties directly, which WinForms allows only on the UI
            // thread, so a Windows Forms context is installed on this thread before the service is
            // created.
            SynchronizationContext.SetSynchronizationContext(syncContext);

            AddinModule activateAddinModule = ADXAddinModule.CurrentInstance as AddinModule;

            service = new CreateUserAccountService();
            service.WebServices = activateAddinModule.WebServices;
            // The button stays disabled until the callback reports an error, so a second request
            // cannot be started while one is pending.
            service.AsyncCallback = new UserAccountCallback(AsyncCreateUserAccountCallback);

            string userName = textUserName.Text;
            service.CreateUserAccount(userName);
        }

        private void AsyncCreateUserAccountCallback(UserAccountStatus status)
        {
            service = null; // dispose

            pictureBoxActivateProgress.Visible = false;
            // There are three outcomes. Error re-enables the button so the user can retry. Exists
            // leaves the button disabled, shows the address in red and relabels Later as OK. Any
            // other status counts as success and closes the form.
            if (status == UserAccountStatus.Error)
            {
                labelStatus.Text = Properties.Resources.EM_Activation_ConnectionError;
                labelStatus.ForeColor = Color.Red;
                cmdActivate.Enabled = true;
            }
            else if (status == UserAccountStatus.Exists)
            {
                //
                // An account already exists for this address
                //
                TeamFeedAccountController.RegisterAccountCreated();

                string message = String.Format(Properties.Resources.EM_DorsarenActivation_AccountExists, textUserName.Text);
                labelStatus.Text = message;
                labelStatus.ForeColor = Color.Red;
                cmdLater.Text = Properties.Resources.buttonCaption_OK;
            }
            else
            {
                //
                // User account creation succeeded
                //
                TeamFeedAccountController.RegisterAccountCreated();
                this.Close();
            }
        }
        private void linkLabelTellMeMore_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            HelpSystem.HelpTopicView("TeamFeed");
        }

        /// <summary>
        /// Show the TeamFeed activation notice
        /// </summary>
        static public void ShowModal()
        {
            // Get the AddinModule object
            AddinModule addinModuleObj = ADXAddinModule.CurrentInstance as AddinModule;
            
            //
            // Create and show the form
            //
            NoDefaultEmailActivationForm activationForm = new NoDefaultEmailActivationForm();

            // The form's handle is passed along with Outlook's active window so the dialog is
            // attached to that window before ShowDialog runs.
            OutlookWin32Window outlookWin32Window = new OutlookWin32Window();
            outlookWin32Window.SetParent(addinModuleObj.OutlookApp.ActiveWindow(), activationForm.Handle);
            
            activationForm.ShowDialog();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
        }

        //
        // Validation
        //

        private void textUserName_Validating(object sender, CancelEventArgs e)
        {
            //
            // Validate email address
            //
            string currentUserName = textUserName.Text;
            if (FormValidations.IsEmailAddress(currentUserName) == false)
            {
                textUserName.ErrorText = Properties.Resources.EM_Activation_InvalidEmail;
                // Cancelling keeps focus in the field and makes ValidateChildren return false.
                e.Cancel = true;
                return;
            }
        }

        private void textVerifyUserName_Validating(object sender, CancelEventArgs e)
        {
            //
            // Validate verified email address
            //
            string currentUserName = textVerifyUserName.Text;
            if (FormValidations.IsEmailAddress(currentUserName) == false)
            {
                textVerifyUserName.ErrorText = Properties.Resources.EM_Activation_InvalidEmail;
                e.Cancel = true;
            }

            //
            // Ensure user name and verified user name are the same
            //
            if (currentUserName.Equals(textUserName.Text, StringComparison.CurrentCultureIgnoreCase) == false)
            {
                textVerifyUserName.ErrorText = Properties.Resources.EM_Activation_EmailDifferent;
                e.Cancel = true;
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // This is skipped when the existing-user link closed the form, because that handler
            // goes on to show its own dialogs.
            if (this.activateOwner)
            {
                OutlookWin32Window outlookWin32Window = new OutlookWin32Window();
                outlookWin32Window.ActivateOwner(this);
            }

            base.OnFormClosed(e);
        }

        private void linkLabelExistingUser_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The flag must be set before Close so that OnFormClosed sees it.
            this.activateOwner = false;
            this.Close();

            // Offer to sign in with the existing account
            if (MessageAndProgressForm.Show(Properties.Resources.EM_TeamFeed_SignInNow,
                    Properties.Resources.EM_DorsarenActivation_Caption, MessageBoxButtonsEx.YesNo, MessageBoxIcon.Question) 
                        == DialogResultEx.Yes)
            {
                ServerLoginForm frmLogin = new ServerLoginForm();
                frmLogin.ShowDialog();
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // here.
                frmLogin.Dispose();
            }
        }

        private void linkLabelTermsOfService_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the terms page with the system's default handler for web addresses.
            Process.Start("http://www.vendor.example/TermsOfService.html");
        }

        private void checkEdit_acceptTerms_Validating(object sender, CancelEventArgs e)
        {
            if (checkEdit_acceptTerms.Checked == false)
            {
                // An unchecked box cancels validation, which stops cmdActivate_Click from creating
                // the account.
                e.Cancel = true;
                checkEdit_acceptTerms.ErrorText = Properties.Resources.EM_Activation_AcceptTermsOfService;
            }
        }

        private void simpleButtonHelp_Click(object sender, EventArgs e)
        {
            HelpSystem.HelpTopicView("Create_a_TeamFeed_Account");
        }
    }
}
