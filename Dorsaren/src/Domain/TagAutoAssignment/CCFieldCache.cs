using Redemption;

namespace Dorsaren.Domain.TagAutoAssignment
{
    public class CCFieldCache : AddressFieldCache
    {
        public CCFieldCache(object item)
        {
            this.item = item;
        }
        
        /// <summary>
        /// Only CC recipients count; To, BCC and null recipients give an empty string.
        /// </summary>
        protected override string GetRecipientEmail(SafeRecipient recipient)
        {
            // check CC recipients only
            if (recipient == null || recipient.Type != (int)OlMailRecipientType.olCC)
            {
                return string.Empty;
            }

            var emailAddress = OutlookItemGetPropertiesHelper.GetEmailAddressFromRecipient(recipient, AllowExchangeConnection);
            return emailAddress.SmtpAddress ?? string.Empty;
        }

        public override string GetValue()
        {
            if (item == null)
            {
                return string.Empty;
            }

            // The whole list is read at once, so the cache is complete and a later condition check
            // appends no address to it again.
            if (!readCompleted)
            {
                fieldValue = OutlookItemGetPropertiesHelper.GetAllCCSmtpAddresses(item) ?? string.Empty;
                readCompleted = true;
            }

            return fieldValue;
        }
    }
}
