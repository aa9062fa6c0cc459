/*
 * Activates a license in the background. ActivateLicense captures the client id and the activation
 * code, and a BackgroundWorker sends them to the web service, verifies the returned signed license
 * against the client id and saves it. The completion handler then reports one true or false
 * through AsyncCallback. Only the latest request counts: each new call detaches the previous
 * worker, and both handlers drop events whose sender is no longer the current worker. WebServices
 * and AsyncCallback need to be assigned before activation starts.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using log4net;

namespace Dorsaren.Domain.License
{
    public class ActivateLicenseService : IActivateLicenseService
    {
        private IWebServiceProxy webServices;
        private ActivateLicenseCallback asyncCallback;
        private BackgroundWorker worker;
        public IWebServiceProxy WebServices
        {
            get{return webServices;}
            set{webServices = value;}
        }
        
        public ActivateLicenseCallback AsyncCallback
        {
            get{return asyncCallback;}
            set{asyncCallback = value;}
        }

        public ClientLicensePersistor ClientLicensePersistor
        {
            get; set;
        }

        public IClientIdVerifier ClientIdVerifier
        {
            get; set;
        }

        public ActivateLicenseService()
        {
            ClientLicensePersistor = new ClientLicensePersistor();
            ClientIdVerifier = new ClientIdVerifier();    
        }
        public void ActivateLicense(string activationCode)
        {
            // Detaches any earlier worker first, so only this request's outcome reaches the
            // callback.
            Cancel();
            worker = new BackgroundWorker();
            var clientId = ClientIdVerifier.GetClientId();
            var argument = new ClientLicense{SerialNumber = activationCode, ClientId = clientId};
            worker.DoWork += async_Activate;
            worker.RunWorkerCompleted += async_ActivateCompleted;
            worker.WorkerSupportsCancellation = true;
            worker.RunWorkerAsync(argument);
        }

        private void async_Activate(object sender, DoWorkEventArgs e)
        {
            log.Info("ActivateLicenseService_async_Activate");
            if(sender != worker)
            {
                log.Info("ActivateLicenseService_async_Activate - Ignoring event");
                return;
            }
            try
            {
                var args = e.Argument as ClientLicense;
                var signedLicense = webServices.ActivateLicense(args);
                // True only when a non-empty signed license came back, passed verification and
                // matched the client id; only then is it saved.
                if(!string.IsNullOrEmpty(signedLicense) && LicenseIsValid(signedLicense))
                {
                    ClientLicensePersistor.Save(signedLicense);
                    e.Result = true;
                }
                else
                {
                    e.Result = false;
                }
            }
            catch(Exception ex)
            {
                // Failures in the web call, verification or saving become a false result here, so
                // e.Error in the completion handler only covers errors outside this block.
                log.Error("ActivateLicense", ex);
                e.Result = false;
            }
        }

        /// <summary>
        /// Checks in two stages: LicenseVerifier turns the signed text into plain text, then the
        /// client-id verifier decides whether that text matches the client id.
        /// </summary>
        private bool LicenseIsValid(string signedLicense)
        {
            var verifier = new LicenseVerifier();
            var plainTextLicense = verifier.Verify(signedLicense);
            return ClientIdVerifier.Verify(plainTextLicense);
        }

        private void async_ActivateCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            log.Info("ActivateLicenseService_async_ActivateCompleted");
            if(sender != worker)
            {
                log.Info("ActivateLicenseService_async_ActivateCompleted - Ignoring event");
                return;
            }
            
            if( e.Error == null)
            {
                asyncCallback.Invoke((bool)e.Result);
            }
            else
            {
                log.Error("ActivateLicense", e.Error);
                asyncCallback.Invoke(false);
            }                
        }

        public void Cancel()
        {
            if(worker != null)
            {
                worker.RunWorkerCompleted -= async_ActivateCompleted;
                // CancelAsync only raises a cancellation request, and async_Activate never reads
                // it, so a running web call carries on. Its result is lost because the completion
                // handler was removed above.
                worker.CancelAsync();
                worker = null;
            }
        }        

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
