/*
 * Keeps a bindable list of subscriptions for a form. Initialize runs Load once; Load installs a
 * WindowsFormsSynchronizationContext on the calling thread and asks a SubscriptionRepository for
 * the subscriptions, and the repository's load callback refills the list. Rows removed with
 * RemoveSubscription are remembered by name and sent for deletion only when OnOK is called.
 * GetFeedUri builds a feed address from the current server connection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Dorsaren.Domain.Config;
using Dorsaren.Domain.Search;
using System.ComponentModel;
using System.Threading;

namespace Dorsaren.Model.Config.Subscriptions
{
    public class SubscriptionsModel
    {
        private readonly Control control;
        private readonly BindingList<Subscription> subscriptions = new BindingList<Subscription>();
        /// <summary>
        /// Collects removals until OnOK sends them to the repository in one call.
        /// </summary>
        private readonly List<Subscription> removedSubscriptions = new List<Subscription>();
        private readonly IWebServiceProxy webservice;
        private bool initialized;
        private readonly MasterConfiguration masterConfiguration;
        private ServerConnection serverConnection;

        private WindowsFormsSynchronizationContext context;

        /// <summary>
        /// In this class it is raised only when the connection is not signed in, with Errors set to
        /// NotSignedIn.
        /// </summary>
        public LoadFromServerComletedHandler LoadCompleted;

        public SubscriptionsModel(Control control, IWebServiceProxy webservice, MasterConfiguration configuration, ServerConnection connection)
        {
            this.control = control;
            this.webservice = webservice;
            this.masterConfiguration = configuration;
            this.serverConnection = connection;
        }

        public BindingList<Subscription> Subscriptions
        {
            get { return subscriptions; }
        }

        public bool Initialized
        {
            get
            {
                return initialized;
            }
            set
            {
                initialized = value;
            }
        }

        public MasterConfiguration MasterConfiguration
        {
            get
            {
                return masterConfiguration;
            }
        }

        public ServerConnection ServerConnection
        {
            get
            {
                return serverConnection;
            }
            set
            {
                serverConnection = value;
            }
        }

        public void Load()
        {
            // The context is created on the calling thread, so Load should run on the UI thread
            // for context.Send in the callback to reach it. It is also made that thread's current
            // context.
            context = new WindowsFormsSynchronizationContext();
            SynchronizationContext.SetSynchronizationContext(context);

            SubscriptionRepository repository = new SubscriptionRepository();
            repository.WebServices = this.webservice;
            repository.AsyncLoadCallback = new LoadCallback(AsyncLoadCallback);
            repository.LoadSubscriptions();
        }

        private void AsyncLoadCallback(SubscriptionRepositoryStatus status, Domain.Search.Subscriptions results)
        {
            // With a context, LoadCompleted is raised through Send, which blocks until the handler
            // finishes, and processing then goes on to the status check below. Only the branch
            // without a context returns.
            if (!serverConnection.SignedIn)
            {
                if (context != null)
                {
                    context.Send(delegate(object o)
                            {
                                if (LoadCompleted != null)
                                {
                                    LoadCompleted(this, new LoadFromServerCompletedEventArgs() { Errors = LoadDataError.NotSignedIn });
                                }
                            }, null);
                }
                else
                {
                    if (LoadCompleted != null)
                    {
                        LoadCompleted(this, new LoadFromServerCompletedEventArgs() { Errors = LoadDataError.NotSignedIn });
                    }

                    return;
                }
            }

            // A failed load or a null result leaves the current list untouched.
            if (status != SubscriptionRepositoryStatus.success || results == null)
            {
                return;
            }

            try
            {
                // Clear runs while events are still on, so it raises its own reset. The adds are
                // silent, and the finally block restores events and raises a single Reset, even if
                // the loop throws.
                this.subscriptions.Clear();
                this.subscriptions.RaiseListChangedEvents = false;
                foreach (Subscription s in results.SubscriptionsList)
                {
                    this.subscriptions.Add(s);
                }
            }
            finally
            {
                this.subscriptions.RaiseListChangedEvents = true; 
                this.subscriptions.ResetBindings();
            }
        }

        public void Initialize()
        {
            // The flag is set before Load, so a second call does nothing even if Load threw.
            if (Initialized)
            {
                return;
            }

            this.Initialized = true;
            Load();
        }

        public void RemoveSubscription(int row)
        {
            // The row must be in range; the indexer throws before anything is recorded. Only the
            // name is kept for the deletion request.
            removedSubscriptions.Add(new Subscription(subscriptions[row].Name));
            this.Subscriptions.RemoveAt(row);
        }

        public void OnOK()
        {
            // No repository call is made when nothing was removed.
            if (removedSubscriptions.Count > 0)
            {
                SubscriptionRepository repository = new SubscriptionRepository();
                repository.WebServices = this.webservice;
                repository.AsyncDeleteCallback = new DeleteCallback(AsyncDeleteCallback);
                repository.DeleteSubscriptions(removedSubscriptions);
            }
        }

        private void AsyncDeleteCallback(SubscriptionRepositoryStatus status)
        {

        }

        public String GetFeedUri(int row)
        {
            Subscription Subscription = this.Subscriptions[row];
            // Builds a URL of the form {server}/dorsaren.aspx/users/{uid}/feeds/{name}. The name
            // is inserted as-is.
            return String.Format("{0}/dorsaren.aspx/users/{1}/feeds/{2}", serverConnection.ServerAddr, serverConnection.Uid, Subscription.Name);
        }
    }

}
