/*
 * Runs a software update check on a BackgroundWorker and passes the resulting UpdateCheck to
 * AsyncCallback when it completes. Each CheckForUpdate cancels any earlier worker and starts a new
 * one. Both handlers ignore events whose sender is no longer the current worker, so only the
 * latest check reaches the callback. A failed check is logged and replaced by an empty UpdateCheck
 * instead of being thrown. WebServices and AsyncCallback must be set before CheckForUpdate is
 * called.
 */
using System;
using System.Reflection;
using System.Security.Cryptography;
using System.ComponentModel;
using System.Web;
using log4net;
using Dorsaren.Properties;
using Dorsaren.Domain.Config;

namespace Dorsaren.Domain.User
{
    public class CheckForSoftwareUpdateService
    {
        private static readonly ILog log =
            LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private IWebServiceProxy webServices;
        private CheckForUpdateCallback asyncCallback;
        private BackgroundWorker worker;

        public IWebServiceProxy WebServices
        {
            get { return webServices; }
            set { webServices = value; }
        }

        public CheckForUpdateCallback AsyncCallback
        {
            get { return asyncCallback; }
            set { asyncCallback = value; }
        }

        public void CheckForUpdate()
        {
            // Detaches and cancels any running check first, so its late completion cannot call the
            // callback.
            Cancel();
            worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(async_CheckForUpdate);
            worker.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(async_CheckCompleted);
            worker.WorkerSupportsCancellation = true;
            worker.RunWorkerAsync();
        }

        void async_CheckForUpdate(object sender, DoWorkEventArgs e)
        {
            log.Info("CheckForSoftwareUpdateService_async_CheckForUpdate");

            if (sender != worker)
            {
                log.Info("CheckForSoftwareUpdateService_async_CheckForUpdate - Ignoring event");
                return;
            }

            try
            {
                UpdateCheck updateCheck = webServices.CheckForUpdate();
                // The result is stored on the event args so that async_CheckCompleted receives it
                // on completion.
                e.Result = updateCheck; //Synchronous part placed result on event that completed
            }
            catch (Exception exception)
            {
                log.Error("CheckForUpdate", exception);
                e.Result = new UpdateCheck();
            }
        }

        void async_CheckCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            log.Info("CheckForSoftwareUpdateService_async_CheckForUpdateCompleted");

            if (sender != worker)
            {
                log.Info("CheckForSoftwareUpdateService_async_CheckForUpdateCompleted - Ignoring event");
                return;
            }

            // Even when an exception escapes DoWork, the callback still gets a default
            // UpdateCheck, so every accepted completion calls it exactly once.
            if (e.Error != null)
            {
                log.Error("CheckForUpdate", e.Error);
                asyncCallback(new UpdateCheck());
                return;
            }
            asyncCallback((UpdateCheck)e.Result);
        }

        public void Cancel()
        {
            if (worker != null)
            {
                // Removing a newly built delegate works because delegate equality compares target
                // and method. DoWork stays attached, and the sender check stops it from acting.
                // CancelAsync only sets a flag; it does not interrupt the web service call.
                worker.RunWorkerCompleted -=
                    new RunWorkerCompletedEventHandler(async_CheckCompleted);
                worker.CancelAsync();
                worker = null;
            }
        }
    }
}
