// Stand-in for Outlook's inspector window: one item's fields.
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Outlook
{
    internal class InspectorWindow : Form, IPaneHost
    {
        internal InspectorWindow(Inspector inspector)
        {
        }

        void IPaneHost.ShowPane(Form pane, PaneRegion region)
        {
        }

        void IPaneHost.HidePane(Form pane)
        {
        }
    }
}
