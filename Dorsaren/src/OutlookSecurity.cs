using System;
using Redemption;
using Dorsaren.Inf;

namespace Dorsaren
{
    /// <summary>
    /// Reads and writes the body of an Outlook item without Outlook's object model guard prompt:
    /// reading goes through Redemption's SafeMailItem; writing the body is not guarded, so it goes
    /// to the item itself.
    /// </summary>
    public static class OutlookSecurity
    {
        public static string GetSafeBody(object item)
        {
            return ReadSafe(item, safeItem => safeItem.Body);
        }

        public static string GetSafeHTMLBody(object item)
        {
            return ReadSafe(item, safeItem => safeItem.HTMLBody);
        }

        public static void SetSafeBody(object item, string body)
        {
            Utils.OLLateBoundPropertySetHelper(item, "Body", body);
        }

        public static void SetSafeHTMLBody(object item, string htmlBody)
        {
            Utils.OLLateBoundPropertySetHelper(item, "HTMLBody", htmlBody);
        }

        private static string ReadSafe(object item, Func<SafeMailItem, string> read)
        {
            SafeMailItem safeMailItem = null;
            try
            {
                safeMailItem = (SafeMailItem)MAPIFactory.CreateNewObject(typeof(SafeMailItem));
                safeMailItem.Item = item;
                return read(safeMailItem);
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(safeMailItem);
            }
        }
    }
}
