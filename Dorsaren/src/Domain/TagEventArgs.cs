using System;

namespace Dorsaren.Domain
{
    /// <summary>
    /// The tag added to or removed from a Tags collection.
    /// </summary>
    public class TagEventArgs : EventArgs
    {
        private readonly Tag item;

        public TagEventArgs(Tag item)
        {
            this.item = item;
        }

        public Tag Item
        {
            get { return item; }
        }
    }
}
