/*
 * Runs webServices.VerifyConnection on a BackgroundWorker and hands the boolean outcome to
 * AsyncCallback when the worker completes. Each VerifyConnection call first cancels and drops the
 * current worker. Both event handlers compare their sender with the worker field, so results from
 * a replaced worker are ignored. WebServices and AsyncCallback need to be set before
 * VerifyConnection is called.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using log4net;

namespace Dorsaren.Domain.User
{
    public class VerifyConnectionService
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private IWebServiceProxy webServices;

        private VerifyConnectionCallback asyncCallback;

        private BackgroundWorker worker;

        public IWebServiceProxy WebServices
        {
            set { webServices = value; }
            get { return webServices; }
        }

        public VerifyConnectionCallback AsyncCallback
        {
            set { asyncCallback = value; }
            get { return asyncCallback; }
        }

        public void VerifyConnection()
        {
            // Detaches the previous worker's completion handler so only the newest check reports
            // back.
            Cancel();
            worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(async_Verify);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(async_VerifyCompleted);
            worker.WorkerSupportsCancellation = true;
            worker.RunWorkerAsync();
        }

        private void async_Verify(object sender, DoWorkEventArgs e)
        {
            log.Info("VerifyConnectionService_async_Verify");
            // DoWork runs on a pool thread. If Cancel or a newer call has replaced the worker
            // field by then, the check is skipped.
            if (sender != worker)
            {
                // Ignore pass off to an older background worker that has been canceled
                log.Info("VerifyConnectionService_async_Verify - Ignoring event");
                return;
            }
            try
            {
                bool success = webServices.VerifyConnection();
                e.Result = success;
            }
            catch (Exception exception)
            {
                log.Error("VerifyConnection", exception);
                e.Result = false;
            }
        }

        private void async_VerifyCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            log.Info("VerifyConnectionService_async_VerifyCompleted");
            if (sender != worker)
            {
                // Ignore pass off to an older background worker that has been canceled
                log.Info("VerifyConnectionService_async_VerifyCompleted - Ignoring event");
                return;
            }
            if (e.Error != null)
            {
                log.Error("VerifyConnection", e.Error);
                asyncCallback.Invoke(false);
                return;
            }
            asyncCallback.Invoke((bool)e.Result);
        }

        /// <summary>
        /// CancelAsync only sets the cancellation flag, which async_Verify does not read. A running
        /// check therefore finishes, but with its handler removed it never calls back. Removing
        /// with a new delegate instance works because delegates compare equal by target and method.
        /// </summary>
        public void Cancel()
        {
            if (worker != null)
            {
                worker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(async_VerifyCompleted);
                worker.CancelAsync();
                worker = null;
            }
        }
    }
}
