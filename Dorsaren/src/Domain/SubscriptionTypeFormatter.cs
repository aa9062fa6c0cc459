/*
 * Custom formatter that renders a subscription notify type as its localized resource text and
 * ignores the format string.
 */
using System;
using static Dorsaren.Domain.Search.Subscription;
using Dorsaren.Properties;

namespace Dorsaren.Domain
{
	class SubscriptionTypeFormatter : System.IFormatProvider, System.ICustomFormatter
	{
		public object GetFormat(Type type)
		{
			return this;
		}

		public string Format(string format, object arg, IFormatProvider formatProvider) {
			// The cast throws if arg is not a NotifyTypeFlag.
			NotifyTypeFlag type = (NotifyTypeFlag) arg;
			// Any value outside the five cases below is returned as an empty string.
			string value = string.Empty;
			switch (type) {
				case NotifyTypeFlag.Unknown:
					value = Resources.Subscription_Type_Unknown;
					break;
				
				case NotifyTypeFlag.Mail:
					value = Resources.Subscription_Type_Mail;
					break;

				case NotifyTypeFlag.RSS:
					value = Resources.Subscription_Type_RSS;
					break;
				
				case NotifyTypeFlag.Digest:
					value = Resources.Subscription_Type_Digest;
					break;
				
				case NotifyTypeFlag.Web:
					value = Resources.Subscription_Type_Web;
					break;

			}
			return value;
		}
	}
}
