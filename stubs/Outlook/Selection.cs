// Stand-in for Outlook's Selection (Microsoft.Office.Interop.Outlook): the items selected in an explorer.
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Outlook
{
    public class Selection : OutlookCollection<object>
    {
        internal Selection(IEnumerable<object> items)
        {
            List.AddRange(items);
        }

        public object Item(object index)
        {
            return this[System.Convert.ToInt32(index)];
        }
    }
}
