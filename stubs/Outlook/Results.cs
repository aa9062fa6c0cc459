// Stand-in for Outlook's Results (Microsoft.Office.Interop.Outlook): the items an AdvancedSearch found.
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Outlook
{
    /// <summary>
    /// Steps through the found items with one cursor; unlike Outlook's Results, it has no GetLast,
    /// GetPrevious or Sort.
    /// </summary>
    public class Results : OutlookCollection<object>
    {
        int position;

        internal Results(IEnumerable<OutlookItem> items)
        {
            List.AddRange(items);
        }

        public object GetFirst()
        {
            position = 0;
            return GetNext();
        }

        public object GetNext()
        {
            return position < List.Count ? List[position++] : null;
        }
    }
}
