// Stands in for C5's TreeSet<T>: a set kept in the order of a comparer, handing on to System.Collections.Generic.SortedSet<T>.
using System;
using System.Runtime.Serialization;
using SCG = System.Collections.Generic;

namespace C5
{
    [Serializable]
    public class TreeSet<T> : SCG.SortedSet<T>
    {
        public TreeSet()
        {
        }

        protected TreeSet(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public TreeSet(SCG.IComparer<T> comparer)
            : base(comparer)
        {
        }

        public void AddAll(SCG.IEnumerable<T> items)
        {
            UnionWith(items);
        }

        public void RemoveAll(SCG.IEnumerable<T> items)
        {
            ExceptWith(items);
        }
    }
}
