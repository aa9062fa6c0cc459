// Stand-in for Outlook's explorer window: folder list, the current folder's items, reading pane, the add-in's panes.
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Outlook
{
    public class ExplorerWindow : Form, IPaneHost
    {
        internal static bool Running;

        void IPaneHost.ShowPane(Form pane, PaneRegion region)
        {
        }

        void IPaneHost.HidePane(Form pane)
        {
        }
    }
}
