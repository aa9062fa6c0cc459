// Stand-in for Outlook's SyncObjects (Microsoft.Office.Interop.Outlook): the send/receive groups.
namespace Microsoft.Office.Interop.Outlook
{
    public class SyncObjects : OutlookCollection<SyncObject>
    {
        internal SyncObjects()
        {
            List.Add(new SyncObject());
        }

        public SyncObject Item(object index)
        {
            return this[System.Convert.ToInt32(index)];
        }
    }
}
