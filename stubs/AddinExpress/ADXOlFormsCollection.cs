// Stand-in for Add-in Express's ADXOlFormsCollection (AddinExpress.OL): the form regions of a forms manager.
using System.Collections.ObjectModel;

namespace AddinExpress.OL
{
    public class ADXOlFormsCollection : Collection<ADXOlFormsCollectionItem>
    {
        readonly ADXOlFormsManager manager;

        internal ADXOlFormsCollection(ADXOlFormsManager manager)
        {
            this.manager = manager;
        }

        protected override void InsertItem(int index, ADXOlFormsCollectionItem item)
        {
            item.Manager = manager;
            base.InsertItem(index, item);
        }
    }
}
