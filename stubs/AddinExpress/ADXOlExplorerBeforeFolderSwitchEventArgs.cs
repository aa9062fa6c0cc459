// Stand-in for Add-in Express's ADXOlExplorerBeforeFolderSwitchEventArgs (AddinExpress.MSO): the explorer and the
// folder it is about to show.
using System;

namespace AddinExpress.MSO
{
    public class ADXOlExplorerBeforeFolderSwitchEventArgs : EventArgs
    {
        internal ADXOlExplorerBeforeFolderSwitchEventArgs(object explorer, object newFolder)
        {
            Explorer = explorer;
            NewFolder = newFolder;
        }

        public object Explorer { get; private set; }

        public object NewFolder { get; private set; }

        internal bool Cancel { get; set; }
    }
}
