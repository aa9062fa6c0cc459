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

            // readCompleted is not set here, so until it is set elsewhere every call re-reads all
            // CC SMTP addresses.
            if (!readCompleted)
            {
                fieldValue = OutlookItemGetPropertiesHelper.GetAllCCSmtpAddresses(item) ?? string.Empty;
            }

            return fieldValue;
        }
    }
}
