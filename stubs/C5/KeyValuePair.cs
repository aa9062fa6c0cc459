// Stands in for C5's KeyValuePair<K, V>: the entries a C5 dictionary enumerates.
namespace C5
{
    public struct KeyValuePair<K, V>
    {
        public K Key;
        public V Value;

        public KeyValuePair(K key, V value)
        {
            Key = key;
            Value = value;
        }
    }
}
