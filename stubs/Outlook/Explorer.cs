// Stand-in for Outlook's Explorer (Microsoft.Office.Interop.Outlook): the main window's state (current folder,
// selection, view); ExplorerWindow shows it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Outlook
{
    public class Explorer : MarshalByRefObject, _Explorer
    {
        readonly Application application;
        MAPIFolder currentFolder;
        List<object> selection = new List<object>();
        internal System.Windows.Forms.Form Window;

        /// <summary>
        /// The explorer as Outlook hands it out (answering IOleWindow, see OleWindow).
        /// </summary>
        internal readonly Explorer Self;

        internal Explorer(Application application, MAPIFolder folder)
        {
            this.application = application;
            currentFolder = folder;
            Width = 1100;
            Self = OleWindow.Of(this, () => Handle);
        }

        /// <summary>
        /// Setting it switches folders: ExplorerBeforeFolderSwitch (cancelable), then ExplorerFolderSwitch and an
        /// empty selection.
        /// </summary>
        public MAPIFolder CurrentFolder
        {
            get { return currentFolder; }
            set
            {
                if (value == currentFolder || !application.Raise(HostEventKind.ExplorerBeforeFolderSwitch, Self, value))
                    return;
                currentFolder = value;
                selection = new List<object>();
                application.Raise(HostEventKind.ExplorerFolderSwitch, Self);
                application.Raise(HostEventKind.ExplorerSelectionChange, Self);
            }
        }

        public Selection Selection { get { return new Selection(selection); } }

        /// <summary>
        /// The current folder's view; its XML may hold a DASL filter, which limits ShownItems.
        /// </summary>
        public View CurrentView { get { return currentFolder.View; } }

        public string Caption { get { return currentFolder.Name + " - Microsoft Outlook"; } }

        public int Width { get; internal set; }

        internal IntPtr Handle { get { return Window != null && Window.IsHandleCreated ? Window.Handle : new IntPtr(0x1000); } }

        internal void Select(IEnumerable<object> items)
        {
            selection = items.ToList();
            application.Raise(HostEventKind.ExplorerSelectionChange, Self);
        }

        /// <summary>
        /// The current folder's items that pass the view's filter, newest first.
        /// </summary>
        internal List<OutlookItem> ShownItems()
        {
            string filter = currentFolder.View.Filter;
            return currentFolder.Items.Cast<OutlookItem>().Where(i => filter.Length == 0 || DaslFilter.Matches(filter, i))
                .OrderByDescending(i => i.ReceivedTime).ToList();
        }

        internal void ViewChanged()
        {
            selection.RemoveAll(i => !ShownItems().Contains(i));
            application.Raise(HostEventKind.ViewChange, Self);
        }
    }
}
