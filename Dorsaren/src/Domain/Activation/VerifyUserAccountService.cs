/*
 * Runs one account-existence check on a BackgroundWorker and reports the outcome as a
 * UserAccountStatus through AsyncCallback. WebServices and AsyncCallback must be set before
 * VerifyUserAccountExists is called. Each new request first cancels and unhooks the previous
 * worker, then replaces it. Both handlers compare their sender with the current worker field, so a
 * worker that has been replaced neither calls the web service nor reaches the callback.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using log4net;

namespace Dorsaren.Domain.Activation
{
    /// <summary>
    /// This class asynchronously verifies that a user account exists in the activation web server.
    /// </summary>
    public class VerifyUserAccountService
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private IWebServiceProxy webServices;

        public IWebServiceProxy WebServices
        {
            get { return webServices; }
            set { webServices = value; }
        }

        private UserAccountCallback asyncCallback;

        public UserAccountCallback AsyncCallback
        {
            get { return asyncCallback; }
            set { asyncCallback = value; }
        }

        // used for cancellation
        private BackgroundWorker worker;

        /// <summary>
        /// Starts the verification in the background; a running verification is cancelled first.
        /// </summary>
        public void VerifyUserAccountExists(string emailAddress)
        {
            Cancel();
            worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(async_Verify);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(async_VerifyCompleted);
            worker.WorkerSupportsCancellation = true;
            // The email is passed as the worker argument and read back from e.Argument on the
            // worker thread.
            worker.RunWorkerAsync((object)emailAddress);
        }

        private void async_Verify(object sender, DoWorkEventArgs e)
        {
            log.Info("VerifyUserAccountService_async_Verify");

            // CancelAsync only raises a flag that this handler never reads. This identity check is
            // what makes a replaced or cancelled worker skip the web call.
            if (sender != worker)
            {
                log.Info("VerifyUserAccountService_async_Verify - Ignoring event");
                return;
            }

            try
            {
                string emailAddress = e.Argument as string;
                bool exists = webServices.VerifyUserAccountExists(emailAddress);
                // The status is boxed into e.Result and unboxed by the completed handler.
                e.Result = exists ? UserAccountStatus.Exists : UserAccountStatus.NotFound;
            }
            catch (Exception ex)
            {
                log.Error("async_Verify" , ex);
                // Any failure in the web call is turned into Error here, so the callback still
                // receives a status rather than an exception.
                e.Result = UserAccountStatus.Error;
            }
        }

        private void async_VerifyCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            log.Info("VerifyUserAccountService_async_VerifyCompleted");
            
            if (sender != worker)
            {
                log.Info("VerifyUserAccountService_async_VerifyCompleted - Ignoring event");
                return;
            }

            // Exceptions thrown inside the try above are caught there, so this branch covers only
            // exceptions that escape the work handler.
            if (e.Error != null)
            {
                log.Error("async_VerifyCompleted", e.Error);
                asyncCallback.Invoke(UserAccountStatus.Error);
                return;
            }

            asyncCallback.Invoke((UserAccountStatus)e.Result);
        }

        public void Cancel()
        {
            if (worker != null)
            {
                // A freshly created delegate can be removed because delegate equality compares
                // target and method. Unhooking means a cancelled worker's completion never reaches
                // the callback.
                worker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(async_VerifyCompleted);
                worker.CancelAsync();
                // Clearing the field makes the sender checks reject any event still coming from
                // the old worker.
                worker = null;
            }
        }
    }
}
