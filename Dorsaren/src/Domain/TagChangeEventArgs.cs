using System;

namespace Dorsaren.Domain
{
    /// <summary>
    /// A tag of a Tags collection renamed: the old tag, the new one, and whether the new one was
    /// already in the collection.
    /// </summary>
    public class TagChangeEventArgs : EventArgs
    {
        private readonly Tag originalItem;
        private readonly Tag newItem;
        private readonly TagReplacedFlag replaceType;

        public TagChangeEventArgs(Tag originalItem, Tag newItem, TagReplacedFlag replaceType)
        {
            this.originalItem = originalItem;
            this.newItem = newItem;
            this.replaceType = replaceType;
        }

        public Tag OriginalItem
        {
            get { return originalItem; }
        }

        public Tag NewItem
        {
            get { return newItem; }
        }

        public TagReplacedFlag ReplaceType
        {
            get { return replaceType; }
        }
    }
}
