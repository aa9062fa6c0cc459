// Stand-in for Outlook's Explorers collection (Microsoft.Office.Interop.Outlook): the open explorer windows.
namespace Microsoft.Office.Interop.Outlook
{
    public class Explorers : OutlookCollection<Explorer>, _Explorers
    {
        public Explorer Item(object index)
        {
            return this[System.Convert.ToInt32(index)];
        }
    }
}
