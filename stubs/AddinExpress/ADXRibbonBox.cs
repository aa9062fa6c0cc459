// Stand-in for Add-in Express's ADXRibbonBox (AddinExpress.MSO): a row or column of ribbon controls.
using System.ComponentModel;

namespace AddinExpress.MSO
{
    public class ADXRibbonBox : ADXRibbonComponent
    {
        readonly ADXRibbonControls controls;

        public ADXRibbonBox(IContainer container) : base(container)
        {
            controls = new ADXRibbonControls(this);
        }

        public ADXRibbonControls Controls { get { return controls; } }

        public ADXRibbonXBoxStyle BoxStyle { get { return Get("BoxStyle", ADXRibbonXBoxStyle.Horizontal); } set { Set("BoxStyle", value); } }
    }
}
