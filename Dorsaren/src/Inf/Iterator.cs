/*
 * Lazily yields a list's items from last to first without changing the list.
 */
using System;
using System.Collections.Generic;

namespace Dorsaren.Inf
{
    public class Iterator
    {
        public static IEnumerable<T> Reverse<T>(IList<T> list)
        {
            for (Int32 i = list.Count - 1; i >= 0; i--)
                yield return list[i];
        }
    }
}
