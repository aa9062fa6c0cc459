/*
 * Checks for a newer client version and, when one exists, opens its download address through the
 * shell. CheckForUpdates first reuses an UpdateCheck already held on the add-in module. If that
 * result reports no update, it runs ExecuteUpdateCheck inside a progress dialog. The check starts
 * an asynchronous service whose callback stores the new result on the add-in module, refreshes the
 * explorer command bar's version status and finishes the dialog. After the dialog returns OK, the
 * stored result is read again and the user is asked whether to download.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Dorsaren.Domain.Config;
using Dorsaren.Domain.User;
using Dorsaren.Forms;
using Dorsaren.Properties;

namespace Dorsaren
{
    class ClientVersionUpdateChecker
    {
        /// <summary>
        /// Set by ExecuteUpdateCheck and used by CheckForSoftwareUpdateCallback, so the check must
        /// be started before its callback can finish the dialog.
        /// </summary>
        private IProgressCallback updateProgressCallback;

        public void CheckForUpdates()
        {
            var addinModule = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            var updateCheck = addinModule.UpdateCheck;
            // A cached result that already reports an update skips both the network check and the
            // yes/no prompt.
            if (updateCheck != null && updateCheck.UpdateAvailable)
            {
                DownloadUpdate(updateCheck);
                return;
            }

            var dialogResultEx = MessageAndProgressForm.ShowProgressDialog(Resources.EM_UpdateCheck_Checking, Resources.EM_UpdateCheck_Caption,
                                                                           true, ExecuteUpdateCheck, null);

            // Any result other than OK, such as a cancelled dialog, ends the check without a
            // message.
            if (dialogResultEx.Equals(DialogResultEx.OK))
            {
                // Read again rather than reusing updateCheck, because the callback replaced the
                // module's value while the dialog was open.
                var updatedCheck = addinModule.UpdateCheck;
                if (updatedCheck.UpdateAvailable)
                {
                    var result = MessageAndProgressForm.Show(Resources.EM_UpdateCheck_Available, Resources.EM_UpdateCheck_Caption, MessageBoxButtonsEx.YesNo, MessageBoxIcon.Question);
                    if (result.Equals(DialogResultEx.Yes))
                    {
                        DownloadUpdate(updatedCheck);
                    }
                }
                else
                {
                    MessageAndProgressForm.Show(Resources.EM_UpdateCheck_NotAvailable, Resources.EM_UpdateCheck_Caption, MessageBoxButtonsEx.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        private static void DownloadUpdate(UpdateCheck updateCheck)
        {
            Uri updateUri;
            // Only absolute http or https addresses are passed on. Anything else returns silently,
            // so no other scheme and no local path reaches the shell.
            if (!Uri.TryCreate(updateCheck.UpdateUri, UriKind.Absolute, out updateUri) ||
                (updateUri.Scheme != Uri.UriSchemeHttp && updateUri.Scheme != Uri.UriSchemeHttps))
            {
                return;
            }

            // UseShellExecute lets the shell open the URL with whatever handler is registered for
            // it.
            var process = new Process { StartInfo = { UseShellExecute = true, FileName = updateUri.AbsoluteUri } };
            process.Start();
        }

        private void ExecuteUpdateCheck(IProgressCallback progressCallback)
        {
            updateProgressCallback = progressCallback;
            var addinModule = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;

            // Installed as the current context of the thread running the check before the service
            // is created and started.
            var synchronizationContext = new WindowsFormsSynchronizationContext();
            System.Threading.SynchronizationContext.SetSynchronizationContext(synchronizationContext);

            var checkForSoftwareUpdateService = new CheckForSoftwareUpdateService
                {
                    WebServices = addinModule.WebServices, 
                    AsyncCallback = CheckForSoftwareUpdateCallback
                };
            checkForSoftwareUpdateService.CheckForUpdate();
        }

        private void CheckForSoftwareUpdateCallback(UpdateCheck updateCheck)
        {
            var addinModule = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            addinModule.UpdateCheck = updateCheck;
            addinModule.ExplorerCommandBarHandler.UpdateVersionStatus(updateCheck);
            // Passing true reports success to the progress dialog whatever the UpdateCheck
            // contains.
            updateProgressCallback.Finished(true);
        }
    }
}
