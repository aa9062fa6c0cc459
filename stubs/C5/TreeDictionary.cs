// Stands in for C5's TreeDictionary<K, V>: a dictionary kept in key order, handing on to System.Collections.Generic.SortedDictionary.
using System.Collections;
using SCG = System.Collections.Generic;

namespace C5
{
    public class TreeDictionary<K, V> : SCG.IEnumerable<KeyValuePair<K, V>>
    {
        private readonly SCG.SortedDictionary<K, V> entries = new SCG.SortedDictionary<K, V>();

        public V this[K key]
        {
            get { return entries[key]; }
            set { entries[key] = value; }
        }

        public void Add(K key, V value)
        {
            // A duplicate key throws ArgumentException in this stub, unlike C5, which throws
            // DuplicateNotAllowedException.
            entries.Add(key, value);
        }

        public bool Contains(K key)
        {
            return entries.ContainsKey(key);
        }

        public SCG.IEnumerator<KeyValuePair<K, V>> GetEnumerator()
        {
            foreach (SCG.KeyValuePair<K, V> entry in entries)
            {
                yield return new KeyValuePair<K, V>(entry.Key, entry.Value);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
