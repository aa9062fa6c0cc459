// Stand-in for Outlook's MailItem (Microsoft.Office.Interop.Outlook): a mail message (IPM.Note); its members are OutlookItem's.
namespace Microsoft.Office.Interop.Outlook
{
    public class MailItem : OutlookItem
    {
    }
}
