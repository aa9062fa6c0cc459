// Stand-in for Add-in Express's ADXRibbonItem (AddinExpress.MSO): one entry of a ribbon gallery.
using System.ComponentModel;

namespace AddinExpress.MSO
{
    public class ADXRibbonItem : ADXRibbonComponent
    {
        public ADXRibbonItem(IContainer container) : base(container)
        {
        }
    }
}
