/*
 * Carries the standard list-change notification plus two extra values, the item's original data
 * and a ReplacedFlag, which are set once in the constructor and exposed read-only.
 */
using System.ComponentModel;

namespace Dorsaren.Domain
{
    public class ListChangedEventArgsWithData<T> : ListChangedEventArgs
    {
        private readonly T originalData;
        private readonly ReplacedFlag replaced;

        /// <summary>
        /// Index and change type pass to the base ListChangedEventArgs unchanged.
        /// </summary>
        public ListChangedEventArgsWithData(ListChangedType listChangedType, int newIndex, int oldIndex, T originalData, ReplacedFlag replaced)
            : base(listChangedType, newIndex, oldIndex)
        {
            this.originalData = originalData;
            this.replaced = replaced;
        }

        public T OriginalData { get { return originalData; } }
        public ReplacedFlag Replaced { get { return replaced; } }
    }
}
