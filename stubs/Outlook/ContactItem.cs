// Stand-in for Outlook's ContactItem (Microsoft.Office.Interop.Outlook): a contact (IPM.Contact); its members are OutlookItem's.
namespace Microsoft.Office.Interop.Outlook
{
    public class ContactItem : OutlookItem
    {
    }
}
