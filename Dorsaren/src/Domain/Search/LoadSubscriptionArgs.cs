using System.Net;

namespace Dorsaren.Domain.Search
{
    /// <summary>
    /// Arguments passed from LoadSubscriptions
    /// </summary>
    public class LoadSubscriptionArgs
    {
        /// <summary>
        /// The result of loading the subscriptions from the server
        /// </summary>
        public HttpStatusCode status;

        /// <summary>
        /// The loaded subscriptions if successful
        /// </summary>
        public Subscriptions subscriptions;

        /// <summary>
        /// Creates a LoadSubscriptionArg
        /// </summary>
        public LoadSubscriptionArgs(HttpStatusCode status)
        {
            // Only the status is set; subscriptions stays null, as when loading failed.
            this.status = status;
        }

        /// <summary>
        /// Creates a LoadSubscriptionArg
        /// </summary>
        public LoadSubscriptionArgs(HttpStatusCode status, Subscriptions subscriptions)
        {
            this.status = status;
            this.subscriptions = subscriptions;
        }

        /// <summary>
        /// Creates an empty LoadSubscriptionArg
        /// </summary>
        public LoadSubscriptionArgs()
        {
        }
    }
}
