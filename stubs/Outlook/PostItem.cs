// Stand-in for Outlook's PostItem (Microsoft.Office.Interop.Outlook): a post and any other item kind (IPM.Post ...); its members are OutlookItem's.
namespace Microsoft.Office.Interop.Outlook
{
    public class PostItem : OutlookItem
    {
    }
}
