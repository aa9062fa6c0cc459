/*
 * Wraps a subscription list for XML serialization. The root uses the given namespace, and each
 * item is written as a repeated Subscription element with no wrapping list element.
 */
using System.Collections.Generic;

namespace Dorsaren.Domain.Search
{
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.zaltefen.net/dorsaren")]
    public class Subscriptions
    {
        private List<Subscription> subscriptions = new List<Subscription>();

        public Subscriptions() { }

        [System.Xml.Serialization.XmlElement("Subscription")]
        public List<Subscription> SubscriptionsList
        {
            get { return subscriptions; }
            set { subscriptions = value; }
        }
    }
}
