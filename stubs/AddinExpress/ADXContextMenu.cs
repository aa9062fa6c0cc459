// Stand-in for Add-in Express's ADXContextMenu (AddinExpress.MSO): buttons added to one of Outlook's context menus,
// named by CommandBarName ("Context Menu" for items, "Folder Context Menu" for folders).
using System.ComponentModel;

namespace AddinExpress.MSO
{
    public class ADXContextMenu : ADXCommandBar
    {
        public ADXContextMenu(IContainer container) : base(container)
        {
        }

        public ADXOfficeHostApp SupportedApp { get; set; }

        public ADXOfficeHostApp SupportedApps { get; set; }
    }
}
