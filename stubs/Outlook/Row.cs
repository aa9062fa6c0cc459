// Stand-in for Outlook's Row (Microsoft.Office.Interop.Outlook): one item's values in a Table's default columns
// (1 EntryID, 2 Subject, 3 ReceivedTime, 4 MessageClass), read through the indexed property Item.
namespace Microsoft.Office.Interop.Outlook
{
    public class Row : OutlookCollection<object>
    {
        internal Row(OutlookItem item)
        {
            List.AddRange(new object[] { item.EntryID, item.Subject, item.ReceivedTime, item.MessageClass });
        }
    }
}
