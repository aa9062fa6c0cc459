/*
 * Reports the result of an asynchronous subscription creation. Conflict, application error and
 * server error each format a resource message and show it in a modeless form. A conflict message
 * includes the subscription's name and description, and a server error message includes its name.
 */
using System.Windows.Forms;
using Dorsaren.Domain.Search;
using Dorsaren.Forms;
using Dorsaren.Properties;

namespace Dorsaren
{
    public class WebServiceCallbacks
    {
        public void CreateSubscriptionAsyncCallback(SubscriptionRepositoryStatus status, Subscription subscription)
        {
            string message = null;
            switch (status)
            {
                case SubscriptionRepositoryStatus.conflict:
                    message = string.Format(Resources.EM_Search_SubscribeStatusConflict, subscription.Name, subscription.Description);
                    break;
                case SubscriptionRepositoryStatus.applicationError:
                    message = string.Format(Resources.EM_Search_SubscribeStatusApplError);
                    break;
                case SubscriptionRepositoryStatus.serverError:
                    message = string.Format(Resources.EM_Search_SubscribeStatusServerError, subscription.Name);
                    break;
                case SubscriptionRepositoryStatus.success:
                    break;
            }
            // The message stays null for success and for any status not listed in the switch, so
            // nothing is shown.
            if (message != null)
            {
                MessageAndProgressForm.ShowModeless(message, Resources.EM_Search_CreateSubscription_Caption, MessageBoxIcon.Hand);
            }
        }
    }
}
