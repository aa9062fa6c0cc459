// Stand-in for the common shape of Outlook's collections (Microsoft.Office.Interop.Outlook): Count, a 1-based Item
// (an indexed property, so late-bound "Item" reads work) and enumeration.
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Outlook
{
    public abstract class OutlookCollection<T> : IEnumerable<T>
    {
        internal readonly List<T> List = new List<T>();

        public int Count { get { return List.Count; } }

        public T this[int index] { get { return List[index - 1]; } }

        public IEnumerator<T> GetEnumerator()
        {
            return new List<T>(List).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
