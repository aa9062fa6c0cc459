// Stand-in for Outlook's SyncObject (Microsoft.Office.Interop.Outlook): a send/receive group. The stand-in's mail
// is delivered when it is sent, so there is nothing left to transfer.
namespace Microsoft.Office.Interop.Outlook
{
    public class SyncObject
    {
        public void Start()
        {
        }
    }
}
