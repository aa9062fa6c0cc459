// Stand-in for the Items collection of Add-in Express's ribbon gallery (AddinExpress.MSO).
using System.Collections.Generic;

namespace AddinExpress.MSO
{
    /// <summary>
    /// Add and Clear raise the gallery's Changed; the indexer throws beyond the last item.
    /// </summary>
    public class ADXRibbonItems
    {
        readonly ADXRibbonGallery owner;
        internal readonly List<ADXRibbonItem> List = new List<ADXRibbonItem>();

        internal ADXRibbonItems(ADXRibbonGallery owner)
        {
            this.owner = owner;
        }

        public ADXRibbonItem this[int index] { get { return List[index]; } }

        public void Add(ADXRibbonItem item)
        {
            List.Add(item);
            owner.OnChanged();
        }

        public void Clear()
        {
            List.Clear();
            owner.OnChanged();
        }
    }
}
