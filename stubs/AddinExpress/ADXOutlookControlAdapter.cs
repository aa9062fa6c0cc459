// Stand-in for Add-in Express's ADXOutlookControlAdapter (AddinExpress.ToolbarControls): the component that lets
// command bar advanced controls host WinForms controls. The stand-in's command bars host them directly.
using System.ComponentModel;

namespace AddinExpress.ToolbarControls
{
    public class ADXOutlookControlAdapter : Component
    {
        public ADXOutlookControlAdapter(IContainer container)
        {
            container.Add(this);
        }
    }
}
