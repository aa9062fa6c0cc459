/*
 * Runs one web-service account creation call on a BackgroundWorker and reports the outcome to the
 * AsyncCallback delegate as a UserAccountStatus. Each CreateUserAccount call first detaches any
 * running worker and then starts a new one. Both handlers compare the sender with the current
 * worker field, so events from a replaced worker are dropped. WebServices and AsyncCallback must
 * be set before CreateUserAccount is called.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using log4net;

namespace Dorsaren.Domain.Activation
{
    public class CreateUserAccountService
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private IWebServiceProxy webServices;
        private UserAccountCallback asyncCallback;

        private BackgroundWorker worker;

        public IWebServiceProxy WebServices
        {
            get { return webServices; }
            set { webServices = value; }
        }

        public UserAccountCallback AsyncCallback
        {
            get { return asyncCallback; }
            set { asyncCallback = value; }
        }

        public void CreateUserAccount(string emailAddress)
        {
            // Detaching the previous worker here means only the newest request can reach the
            // callback.
            Cancel();
            
            worker = new BackgroundWorker();
            worker.DoWork += async_Create;
            worker.RunWorkerCompleted += async_CreateCompleted;
            worker.WorkerSupportsCancellation = true;

            worker.RunWorkerAsync(emailAddress);
        }

        private void async_Create(object sender, DoWorkEventArgs e)
        {
            log.Info("CreateUserAccountService_async_Create");
            // A replaced worker keeps running after Cancel, because this handler never checks
            // CancellationPending; this sender check makes it skip the web call instead.
            if(sender != worker)
            {
                log.Info("CreateUserAccountService_async_Create - Ignoring event");
                return;
            }
            try
            {
                string emailAddress = e.Argument as string;

                bool accountCreated = webServices.CreateUserAccount(emailAddress);

                // A true result maps to Exists and false to DoesNotExist; any exception from the
                // call is caught below and becomes Error instead of reaching e.Error.
                e.Result = accountCreated ? UserAccountStatus.Exists : UserAccountStatus.DoesNotExist;
            }
            catch (Exception ex)
            {
                log.Error("async_Create",ex);
                e.Result = UserAccountStatus.Error;
            }
        }

        private void async_CreateCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            log.Info("CreateUserAccountService_async_CreateCompleted");

            if (sender != worker)
            {
                log.Info("CreateUserAccountService_async_CreateCompleted - Ignoring event");
                return;
            }
            // async_Create catches failures of the web call itself, so this branch only covers
            // exceptions raised outside its try block.
            if (e.Error != null)
            {
                log.Error("async_CreateCompleted",e.Error);
                asyncCallback(UserAccountStatus.Error);
                return;
            }

            asyncCallback((UserAccountStatus)e.Result);
        }

        public void Cancel()
        {
            if(worker != null)
            {
                // Unsubscribing the completion handler before clearing the field means a late
                // finish of the old worker never calls back.
                worker.RunWorkerCompleted -= async_CreateCompleted;
                worker.CancelAsync();
                worker = null;
            }    
        }
    }
}
