// Stand-in for Add-in Express's ADXRibbonMenuSeparator (AddinExpress.MSO): a line between menu entries.
using System.ComponentModel;

namespace AddinExpress.MSO
{
    public class ADXRibbonMenuSeparator : ADXRibbonComponent
    {
        public ADXRibbonMenuSeparator(IContainer container) : base(container)
        {
        }
    }
}
