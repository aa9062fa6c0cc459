// Stand-in for Add-in Express's ADXRibbonGroup (AddinExpress.MSO): a group of controls on a ribbon tab.
using System.ComponentModel;

namespace AddinExpress.MSO
{
    public class ADXRibbonGroup : ADXRibbonComponent
    {
        readonly ADXRibbonControls controls;

        public ADXRibbonGroup(IContainer container) : base(container)
        {
            controls = new ADXRibbonControls(this);
        }

        public ADXRibbonControls Controls { get { return controls; } }
    }
}
