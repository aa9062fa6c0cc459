/*
 * Runs create, load and delete of subscriptions through a web service proxy on background workers,
 * and reports each outcome to a callback the caller sets beforehand. Each public call builds its
 * own BackgroundWorker: DoWork calls the proxy and stores the HTTP status in an args object, and
 * the completed handler maps that status to a SubscriptionRepositoryStatus and invokes the
 * matching callback if one is set. Exceptions from the proxy are logged and become
 * InternalServerError, so they reach the callback as serverError. applicationError is reported
 * only when the worker itself ends with an error. WebServices must be set before any call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Reflection;
using log4net;

namespace Dorsaren.Domain.Search
{
    public class SubscriptionRepository
    {
        /// <summary>
        /// Used from worker threads. If it is null, the call throws inside the try, and the caller
        /// receives serverError rather than an exception.
        /// </summary>
        private IWebServiceProxy webServices;
        /// <summary>
        /// Callbacks are read only when a worker completes. A callback that is null at that moment
        /// means the result is dropped after logging.
        /// </summary>
        private CreateCallback asyncCreateCallback;
        private LoadCallback asyncLoadCallback;
        private DeleteCallback asyncDeleteCallback;
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public IWebServiceProxy WebServices
        {
            get { return webServices; }
            set { webServices = value; }
        }

        public CreateCallback AsyncCreateCallback
        {
            get { return asyncCreateCallback; }
            set { asyncCreateCallback = value; }
        }

        public LoadCallback AsyncLoadCallback
        {
            get { return asyncLoadCallback; }
            set { asyncLoadCallback = value; }
        }

        public DeleteCallback AsyncDeleteCallback
        {
            get { return asyncDeleteCallback; }
            set { asyncDeleteCallback = value; }
        }

        #region Create

        /// <summary>
        /// Carries the subscription into the worker and the HTTP status back out, so the completion
        /// handler can hand the same subscription to the callback.
        /// </summary>
        private class CreateSubscriptionArgs
        {
            public readonly Subscription subscription;
            public HttpStatusCode status;

            public CreateSubscriptionArgs(Subscription subscription)
            {
                this.subscription = subscription;
            }
        }

        public void Create(Subscription subscription)
        {
            // A fresh worker per call lets several creates run at the same time, each with its own
            // args object. The completed handler runs on the synchronization context captured when
            // RunWorkerAsync is called, if one exists.
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(async_Create);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(async_CreateCompleted);
            CreateSubscriptionArgs args = new CreateSubscriptionArgs(subscription);
            worker.RunWorkerAsync(args);
        }

        /// <summary>
        /// Runs on a thread-pool thread. Only the proxy call is guarded, and whatever status is
        /// reached goes back through e.Result.
        /// </summary>
        private void async_Create(object sender, DoWorkEventArgs e)
        {
            CreateSubscriptionArgs args = e.Argument as CreateSubscriptionArgs;
            Subscription subscription = args.subscription;
            try
            {
                HttpStatusCode status = webServices.CreateSubscription(subscription);
                args.status = status;
            }
            catch (Exception ex)
            {
                log.Error("CreateSubscription", ex);
                // From here on, a proxy exception looks the same as a genuine HTTP 500: both reach
                // the callback as serverError.
                args.status = HttpStatusCode.InternalServerError;
            }
            e.Result = args;
        }

        private void async_CreateCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            log.Info("SubscriptionRepository_async_CreateCompleted");
            // e.Error is set only when the DoWork method threw past its own catch. The callback
            // then gets applicationError with a null subscription.
            if (e.Error != null)
            {
                log.Error("CreateSubscription", e.Error);
                if (asyncCreateCallback != null)
                    asyncCreateCallback(SubscriptionRepositoryStatus.applicationError, null);
                return;
            }
            else
            {
                if (asyncCreateCallback != null)
                {
                    CreateSubscriptionArgs args = e.Result as CreateSubscriptionArgs;
                    SubscriptionRepositoryStatus status;
                    // Example: 201 Created maps to success and 409 Conflict maps to conflict.
                    // Anything else, including 200 OK, maps to serverError.
                    switch (args.status)
                    {
                        case HttpStatusCode.Created:
                            status = SubscriptionRepositoryStatus.success;
                            break;
                        case HttpStatusCode.Conflict:
                            status = SubscriptionRepositoryStatus.conflict;
                            break;
                        default:
                            status = SubscriptionRepositoryStatus.serverError;
                            break;
                    }
                    asyncCreateCallback(status, args.subscription);
                }
            }
        }

        #endregion

        #region Load

        public void LoadSubscriptions()
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(async_Load);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(async_LoadCompleted);
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// The args object is created up front so the catch has an object to set the status on. On
        /// success it is replaced by the one the proxy returns.
        /// </summary>
        private void async_Load(object sender, DoWorkEventArgs e)
        {
            LoadSubscriptionArgs args = new LoadSubscriptionArgs();
            try
            {
                args = webServices.LoadSubscriptions();
            }
            catch (Exception ex)
            {
                log.Error("LoadSubscriptions", ex);
                // After a failure, the callback gets serverError together with the subscriptions
                // field of this freshly constructed args object.
                args.status = HttpStatusCode.InternalServerError;
            }
            e.Result = args;
        }

        private void async_LoadCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            log.Info("SubscriptionRepository_async_LoadCompleted");
            if (e.Error != null)
            {
                log.Error("LoadSubscriptions", e.Error);
                if (asyncLoadCallback != null)
                    asyncLoadCallback(SubscriptionRepositoryStatus.applicationError, null);
                return;
            }
            else
            {
                if (asyncLoadCallback != null)
                {
                    LoadSubscriptionArgs args = e.Result as LoadSubscriptionArgs;
                    SubscriptionRepositoryStatus status;
                    // Only 200 OK counts as success for a load.
                    switch (args.status)
                    {
                        case HttpStatusCode.OK:
                            status = SubscriptionRepositoryStatus.success;
                            break;
                        default:
                            status = SubscriptionRepositoryStatus.serverError;
                            break;
                    }
                    // The list is passed even when the status is serverError, so callbacks must
                    // check the status before using it.
                    asyncLoadCallback(status, args.subscriptions);
                }
            }
        }

        #endregion

        #region Delete

        /// <summary>
        /// Carries the list to delete into the worker and the single resulting HTTP status back
        /// out.
        /// </summary>
        private class DeleteSubscriptionArgs
        {
            public readonly List<Subscription> subscriptions;
            public HttpStatusCode status;

            public DeleteSubscriptionArgs(List<Subscription> subscriptions)
            {
                this.subscriptions = subscriptions;
            }
        }

        /// <summary>
        /// The whole list goes to the proxy in one call, so one status covers every subscription in
        /// it.
        /// </summary>
        public void DeleteSubscriptions(List<Subscription> subscriptions)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(async_Delete);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(async_DeleteCompleted);
            DeleteSubscriptionArgs args = new DeleteSubscriptionArgs(subscriptions);
            worker.RunWorkerAsync(args);
        }

        private void async_Delete(object sender, DoWorkEventArgs e)
        {
            DeleteSubscriptionArgs args = e.Argument as DeleteSubscriptionArgs;
            List<Subscription> subscriptions = args.subscriptions;
            try
            {
                HttpStatusCode status = webServices.DeleteSubscriptions(subscriptions);
                args.status = status;
            }
            catch (Exception ex)
            {
                log.Error("DeleteSubscriptions", ex);
                args.status = HttpStatusCode.InternalServerError;
            }
            e.Result = args;            
        }

        private void async_DeleteCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            log.Info("SubscriptionRepository_async_DeleteCompleted");
            if (e.Error != null)
            {
                // The delete callback takes only a status, so on applicationError nothing
                // identifies which subscriptions were affected.
                log.Error("DeleteSubscription", e.Error);
                if (asyncDeleteCallback != null)
                    asyncDeleteCallback(SubscriptionRepositoryStatus.applicationError);
                return;
            }
            else
            {
                if (asyncDeleteCallback != null)
                {
                    DeleteSubscriptionArgs args = e.Result as DeleteSubscriptionArgs;
                    SubscriptionRepositoryStatus status;
                    switch (args.status)
                    {
                        // Only 200 OK is success here. For example, 204 No Content would be
                        // reported as serverError.
                        case HttpStatusCode.OK:
                            status = SubscriptionRepositoryStatus.success;
                            break;
                        default:
                            status = SubscriptionRepositoryStatus.serverError;
                            break;
                    }
                    asyncDeleteCallback(status);
                }
            }
        }
        #endregion
    }
}
