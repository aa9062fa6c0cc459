/*
 * Decides at add-in startup, and when the user asks, whether to verify, register or prompt for a
 * user account. CheckForAccountOnStartup returns early when ServerConnection already marks the
 * account as verified, showing the welcome form or a trial prompt. Otherwise it installs a Windows
 * Forms synchronization context and starts an asynchronous existence check. The callback for that
 * check registers the account when it exists and then applies the same prompt rules. CreateAccount
 * shows an information message for a verified account, or opens one of two activation forms
 * depending on whether a default email address was found.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using AddinExpress.MSO;
using Dorsaren.Forms;

using Dorsaren.Forms.Activation;
using Dorsaren.Properties;

namespace Dorsaren.Domain.Activation
{
    public class TeamFeedAccountController
    {
        private readonly string defaultEmailAddress;

        public TeamFeedAccountController()
        {
            // Read once at construction and shared by the startup check and CreateAccount; an
            // empty or null value makes CreateAccount pick the no-default-email form.
            defaultEmailAddress = Utils.OLGetDefaultEmailAddress();
        }

        public static void RegisterAccountCreated()
        {
            AddinModule addin = ADXAddinModule.CurrentInstance as AddinModule;
            // The verified flag is set first so that the cached user configuration and the
            // refreshed command bar both reflect the new account state.
            addin.ServerConnection.UserAccountVerified = true;
            ApplicationConfiguration configuration = ApplicationConfiguration.GetInstance();
            configuration.CacheUserConfig(addin.ServerConnection);
            addin.ExplorerCommandBarHandler.RefreshExplorerCommandBar();
        }

        public void CheckForAccountOnStartup()
        {
            ApplicationConfiguration config = ApplicationConfiguration.GetInstance();
            AddinModule addin = ADXAddinModule.CurrentInstance as AddinModule;

            if (addin.ServerConnection.UserAccountVerified)
            {
                if (WelcomeForm.ShouldShow())
                {
                    WelcomeForm.ShowModeless();
                }
                else if (!addin.MailManager.DemoIsOver && !addin.MailManager.IsUpgradedProEdition && 
                    config.ShowTrialInProgressPrompt && addin.MailManager.DemoDaysLeft < 11)
                {
                    // The trial prompt needs a running demo, an edition that is not an upgraded
                    // Pro, the prompt setting switched on and fewer than 11 days left; 10 days
                    // left shows it, 11 does not.
                    var trialForm = new TrialInfoForm();
                    trialForm.Show();
                }
                return;
            }

            // Sets the Windows Forms context on the current thread before the check starts, so
            // work posted back through SynchronizationContext.Current reaches this thread.
            var sync = new WindowsFormsSynchronizationContext();
            SynchronizationContext.SetSynchronizationContext(sync);

            var userAccountService = new VerifyUserAccountService();
            userAccountService.WebServices = (ADXAddinModule.CurrentInstance as AddinModule).WebServices;
            userAccountService.AsyncCallback += VerifyUserAccountCallbackOnStartup;
            userAccountService.VerifyUserAccountExists(defaultEmailAddress);
        }

        public void CreateAccount()
        {
            var addin = ADXAddinModule.CurrentInstance as AddinModule;

            if (addin.ServerConnection.UserAccountVerified)
            {
                MessageAndProgressForm.Show(Resources.EM_DorsarenActivation_AccountExistsWithSomeName,
                                            Resources.EM_DorsarenActivation_Caption,
                                            MessageBoxButtonsEx.OK,
                                            MessageBoxIcon.Information);
                return;
            }

            if (String.IsNullOrEmpty(defaultEmailAddress))
            {
                NoDefaultEmailActivationForm.ShowModal();
            }
            else
            {
                StandardActivationForm.ShowModal(defaultEmailAddress);
            }
        }

        /// <summary>
        /// Runs for every status. Only Exists registers the account, and DoesNotExist or Error
        /// still lead to the welcome form or the trial prompt under the same rules as the verified
        /// path.
        /// </summary>
        private static void VerifyUserAccountCallbackOnStartup(UserAccountStatus status)
        {
            if (status == UserAccountStatus.Exists)
            {
                RegisterAccountCreated();
            }
            if (WelcomeForm.ShouldShow())
            {
                WelcomeForm.ShowModeless();
            }
            else
            {
                var addin = ADXAddinModule.CurrentInstance as AddinModule;
                ApplicationConfiguration config = ApplicationConfiguration.GetInstance();
                if (!addin.MailManager.DemoIsOver && !addin.MailManager.IsUpgradedProEdition &&
                    config.ShowTrialInProgressPrompt && addin.MailManager.DemoDaysLeft < 11)
                {
                    var trialForm = new TrialInfoForm();
                    trialForm.Show();
                }
            }
        }
    }
}
