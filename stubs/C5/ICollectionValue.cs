// Stands in for C5 (generic collection library): ICollectionValue<T>, a counted collection that can be enumerated.
using SCG = System.Collections.Generic;

namespace C5
{
    public interface ICollectionValue<T> : SCG.IEnumerable<T>
    {
        int Count { get; }
    }
}
