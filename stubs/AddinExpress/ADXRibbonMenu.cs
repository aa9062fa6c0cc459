// Stand-in for Add-in Express's ADXRibbonMenu (AddinExpress.MSO): a ribbon drop-down menu.
using System.ComponentModel;

namespace AddinExpress.MSO
{
    public class ADXRibbonMenu : ADXRibbonComponent
    {
        readonly ADXRibbonControls controls;

        public ADXRibbonMenu(IContainer container) : base(container)
        {
            controls = new ADXRibbonControls(this);
        }

        public ADXRibbonControls Controls { get { return controls; } }
    }
}
