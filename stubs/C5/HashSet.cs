// Stands in for C5's HashSet<T>: a set under an equality comparer, handing on to System.Collections.Generic.HashSet<T>.
using System;
using System.Runtime.Serialization;
using SCG = System.Collections.Generic;

namespace C5
{
    [Serializable]
    public class HashSet<T> : SCG.HashSet<T>, ICollectionValue<T>
    {
        public HashSet()
        {
        }

        protected HashSet(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public HashSet(SCG.IEqualityComparer<T> itemequalityComparer)
            : base(itemequalityComparer)
        {
        }

        public void AddAll<U>(SCG.IEnumerable<U> items) where U : T
        {
            UnionWith((SCG.IEnumerable<T>)items);
        }

        public void RemoveAll(SCG.IEnumerable<T> items)
        {
            ExceptWith(items);
        }

        /// <summary>On a match, puts the instance held in the set into item.</summary>
        public bool Find(ref T item)
        {
            T stored;
            if (!TryGetValue(item, out stored))
            {
                return false;
            }
            item = stored;
            return true;
        }

        /// <summary>Replaces an equal item by this one, or adds it; true when one was replaced.</summary>
        public bool UpdateOrAdd(T item)
        {
            bool found = Remove(item);
            Add(item);
            return found;
        }
    }
}
