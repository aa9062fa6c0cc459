// Stand-in for Add-in Express's ADXOlExplorerCommandBar (AddinExpress.MSO): a command bar of Outlook's explorer
// windows, shown for the folders FolderName names ("*" or empty: all) holding ItemTypes.
using System.ComponentModel;

namespace AddinExpress.MSO
{
    public class ADXOlExplorerCommandBar : ADXCommandBar
    {
        string folderName = "";

        public ADXOlExplorerCommandBar(IContainer container) : base(container)
        {
            ItemTypes = ADXOlExplorerItemTypes.olAllItems;
        }

        public string FolderName { get { return folderName; } set { folderName = value; OnChanged(); } }

        public ADXOlExplorerItemTypes ItemTypes { get; set; }

        /// <summary>
        /// True once the host shows the bar.
        /// </summary>
        public bool IsConnected { get { return Microsoft.Office.Interop.Outlook.ExplorerWindow.Running; } }

        public void UpdateCommandBarObj(object module)
        {
            OnChanged();
        }
    }
}
