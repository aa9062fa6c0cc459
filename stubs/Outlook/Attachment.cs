// Stand-in for Outlook's Attachment (Microsoft.Office.Interop.Outlook): a named block of content on an item.
namespace Microsoft.Office.Interop.Outlook
{
    public class Attachment
    {
        internal readonly OutlookItem Parent;
        internal readonly string DisplayName;
        internal readonly byte[] Data;

        internal Attachment(OutlookItem parent, string displayName, byte[] data)
        {
            Parent = parent;
            DisplayName = displayName;
            Data = data;
        }
    }
}
