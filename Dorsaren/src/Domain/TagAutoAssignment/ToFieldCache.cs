/*
 * Supplies the To-field SMTP addresses of one Outlook item to the AddressFieldCache base, reading
 * the full list once and then returning the cached string.
 */
using System;
using Redemption;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Dorsaren.Domain.TagAutoAssignment
{
    public class ToFieldCache : AddressFieldCache
    {
        public ToFieldCache(object item)
        {
            this.item = item;
        }

        protected override string GetRecipientEmail(SafeRecipient recipient)
        {
            // Null recipients and recipients of any type other than To give an empty string, so Cc
            // and Bcc entries contribute nothing here.
            if (recipient == null || recipient.Type != (int)Outlook.OlMailRecipientType.olTo)
            {
                return String.Empty;
            }

            EmailAddress address = OutlookItemGetPropertiesHelper.GetEmailAddressFromRecipient(recipient, AllowExchangeConnection);
            return address.SmtpAddress ?? String.Empty;
        }

        public override string GetValue()
        {
            // A null item returns empty without setting readCompleted.
            if (item == null)
            {
                return String.Empty;
            }

            // The helper is only called while readCompleted is false; it reads the whole list, so
            // the cached fieldValue is returned as is afterwards.
            if (!readCompleted)
            {
                // A null result from the helper is stored as empty, so later calls also return
                // empty without reading again.
                fieldValue = OutlookItemGetPropertiesHelper.GetAllTOSmtpAddresses(item) ?? String.Empty;
                readCompleted = true;
            }

            return fieldValue;
        }
    }
}
