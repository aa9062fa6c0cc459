// Part of the stand-in for Redemption (the Outlook/MAPI library): the MAPI properties of an item, kept in the Outlook
// stand-in item's property bag (saved with the item in the mailbox file), and named properties' tags.
using System;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Redemption
{
    internal static class MapiProperties
    {
        // PR_MESSAGE_DELIVERY_TIME is the item's ReceivedTime.
        private const int PropIdDeliveryTime = 0x0E06;

        // PR_SENT_REPRESENTING_ADDRTYPE, _EMAIL_ADDRESS and _SMTP_ADDRESS read the item's sender.
        private const int PropIdSenderAddressType = 0x0064, PropIdSenderAddress = 0x0065, PropIdSenderSmtpAddress = 0x5D02;

        /// <summary>The value under a tag, null when not set. A string reads the same as PT_STRING8 or PT_UNICODE.</summary>
        internal static object Get(Outlook.OutlookItem item, int tag)
        {
            if (PropId(tag) == PropIdDeliveryTime)
            {
                return item.Values.ContainsKey("ReceivedTime") ? (object)item.ReceivedTime : null;
            }
            string sender = item.Get<string>("SenderEmailAddress");
            switch (PropId(tag))
            {
                case PropIdSenderAddressType:
                    return string.IsNullOrEmpty(sender) ? null : sender.Contains("@") ? "SMTP" : "EX";
                case PropIdSenderAddress:
                    return sender;
                case PropIdSenderSmtpAddress:
                    return sender != null && sender.Contains("@") ? sender : null;
            }
            object value;
            return item.Fields.TryGetValue(tag, out value) || (IsString(tag) && item.Fields.TryGetValue(tag ^ 1, out value)) ? value : null;
        }

        /// <summary>Sets the value under a tag; null removes the property.</summary>
        internal static void Set(Outlook.OutlookItem item, int tag, object value)
        {
            if (PropId(tag) == PropIdDeliveryTime)
            {
                item.Set("ReceivedTime", value);
                return;
            }
            if (IsString(tag))
            {
                item.Fields.Remove(tag ^ 1);
            }
            if (value == null)
            {
                item.Fields.Remove(tag);
            }
            else
            {
                item.Fields[tag] = value;
            }
        }

        /// <summary>The tag (without a type) of a named property, the same for the same set GUID and name or number.</summary>
        internal static int NamedTag(Outlook.OutlookItem item, string guid, object id)
        {
            string name = id as string ?? "#" + Convert.ToInt32(id);
            return item.Mailbox.GetNamedPropertyId(guid, name) << 16;
        }

        private static int PropId(int tag)
        {
            return (tag >> 16) & 0xFFFF;
        }

        private static bool IsString(int tag)
        {
            return (tag & 0xFFFE) == 0x001E;
        }
    }
}
