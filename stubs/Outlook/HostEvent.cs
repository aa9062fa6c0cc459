// Stand-in for the event sources of Outlook's Application, Explorers, Inspectors and Items
// (Microsoft.Office.Interop.Outlook): one internal channel on Application that Add-in Express's application-events
// class and the stand-in's own windows listen to.
using System;

namespace Microsoft.Office.Interop.Outlook
{
    internal enum HostEventKind
    {
        Startup, Quit, ExplorerActivate, ExplorerDeactivate, ExplorerClose, ExplorerBeforeFolderSwitch, ExplorerFolderSwitch,
        ExplorerSelectionChange, ExplorerBeforeSize, ExplorerBeforeMaximize, ViewChange, NewInspector, InspectorActivate,
        InspectorDeactivate, InspectorClose, ItemSend, NewMail, AdvancedSearchComplete, ItemContextMenuDisplay,
        FolderContextMenuDisplay, ContextMenuClose
    }

    /// <summary>
    /// Source: the explorer, inspector, item or search the event is about; Target: the new folder, the context menu's
    /// selection, and so on; Cancel: set by a listener to stop a cancelable action (ItemSend, ExplorerBeforeFolderSwitch).
    /// </summary>
    internal class HostEventArgs : EventArgs
    {
        internal HostEventKind Kind;
        internal object Source;
        internal object Target;
        internal bool Cancel;
    }
}
