// Stand-in for the places in Outlook's windows where add-in panes (form regions) dock.
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Outlook
{
    internal enum PaneRegion
    {
        None, ItemsTop, ItemsBottom, ItemsLeft, ItemsRight, ReadingTop, ReadingBottom, ReadingLeft, ReadingRight,
        NavigationBottom, TodoBar, FolderView, InspectorBottom
    }

    /// <summary>
    /// A window that docks panes: the explorer and inspector windows.
    /// </summary>
    internal interface IPaneHost
    {
        void ShowPane(Form pane, PaneRegion region);
        void HidePane(Form pane);
    }
}
