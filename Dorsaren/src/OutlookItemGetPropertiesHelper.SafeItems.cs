using System;
using Outlook = Microsoft.Office.Interop.Outlook;
using Dorsaren.Inf;

namespace Dorsaren
{
    public partial class OutlookItemGetPropertiesHelper
    {
        private const int PR_SENT_REPRESENTING_ADDRTYPE = 0x0064001F;
        private const int PR_SENT_REPRESENTING_EMAIL_ADDRESS = 0x0065001F;
        private const int PR_SENT_REPRESENTING_SMTP_ADDRESS = 0x5D02001F;

        /// <summary>
        /// A new Redemption safe item of the kind that fits the Outlook item, not yet bound to it;
        /// null for an item kind without one.
        /// </summary>
        private static Redemption._ISafeItem GetRedemptionSafeItemFromOutlookItem(object item)
        {
            Type safeItemType;
            if (item is Outlook.MailItem)
                safeItemType = typeof(Redemption.SafeMailItem);
            else if (item is Outlook.MeetingItem)
                safeItemType = typeof(Redemption.SafeMeetingItem);
            else if (item is Outlook.AppointmentItem)
                safeItemType = typeof(Redemption.SafeAppointmentItem);
            else if (item is Outlook.ContactItem)
                safeItemType = typeof(Redemption.SafeContactItem);
            else if (item is Outlook.PostItem)
                safeItemType = typeof(Redemption.SafePostItem);
            else if (item is Outlook.TaskItem)
                safeItemType = typeof(Redemption.SafeTaskItem);
            else
                return null;

            return (Redemption._ISafeItem)MAPIFactory.CreateNewObject(safeItemType);
        }

        /// <summary>
        /// The sender (on whose behalf the mail was sent) read from the message's own properties,
        /// for items that cannot be opened as Redemption mail, such as unsaved ones. An Exchange
        /// sender's SMTP address is the one stored in the message, so no directory lookup is made
        /// and prefetching changes nothing.
        /// </summary>
        private static EmailAddress GetSenderEmailAddressFromSafeMailItem(object item, bool prefetchSmtpAddress)
        {
            Redemption.SafeMailItem safeMailItem = null;
            try
            {
                safeMailItem = (Redemption.SafeMailItem)MAPIFactory.CreateNewObject(typeof(Redemption.SafeMailItem));
                safeMailItem.Item = item;
                string address = safeMailItem.get_Fields(PR_SENT_REPRESENTING_EMAIL_ADDRESS) as string ?? string.Empty;
                if (safeMailItem.get_Fields(PR_SENT_REPRESENTING_ADDRTYPE) as string != "EX")
                {
                    return new EmailAddress(address, false, new StringSmtpEmailAddress(address));
                }
                string smtpAddress = safeMailItem.get_Fields(PR_SENT_REPRESENTING_SMTP_ADDRESS) as string ?? string.Empty;
                return new EmailAddress(address, true, new StringSmtpEmailAddress(smtpAddress));
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                log.Info("Couldn't get item info: ", e);
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(safeMailItem);
            }
            return EmailAddress.EMPTY;
        }
    }
}
