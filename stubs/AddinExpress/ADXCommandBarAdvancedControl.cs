// Stand-in for Add-in Express's ADXCommandBarAdvancedControl (AddinExpress.MSO): a command bar slot hosting a WinForms
// control.
using System.ComponentModel;
using System.Windows.Forms;

namespace AddinExpress.MSO
{
    public class ADXCommandBarAdvancedControl : ADXCommandBarControl
    {
        public ADXCommandBarAdvancedControl()
        {
        }

        public ADXCommandBarAdvancedControl(IContainer container) : base(container)
        {
        }

        public Control Control { get; set; }

        /// <summary>
        /// The hosted control as the active explorer shows it (the stand-in's one explorer shares Control).
        /// </summary>
        public object ActiveInstance { get { return Control; } }

        public ADXOlExplorerItemTypes OlExplorerItemTypes { get; set; }
    }
}
