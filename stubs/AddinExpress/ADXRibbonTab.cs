// Stand-in for Add-in Express's ADXRibbonTab (AddinExpress.MSO): a ribbon tab (IdMso names a built-in tab the controls join).
using System.ComponentModel;

namespace AddinExpress.MSO
{
    public class ADXRibbonTab : ADXRibbonComponent
    {
        readonly ADXRibbonControls controls;

        public ADXRibbonTab(IContainer container) : base(container)
        {
            controls = new ADXRibbonControls(this);
        }

        public ADXRibbonControls Controls { get { return controls; } }

        public string IdMso { get { return Get("IdMso", ""); } set { Set("IdMso", value); } }
    }
}
