// Stand-in for Add-in Express's ADXCommandBarPopup (AddinExpress.MSO): a command bar drop-down holding controls.
using System.ComponentModel;

namespace AddinExpress.MSO
{
    public class ADXCommandBarPopup : ADXCommandBarControl
    {
        readonly ADXBaseControlCollection controls;

        public ADXCommandBarPopup()
        {
            controls = new ADXBaseControlCollection(OnChanged);
        }

        public ADXCommandBarPopup(IContainer container) : base(container)
        {
            controls = new ADXBaseControlCollection(OnChanged);
        }

        public ADXBaseControlCollection Controls { get { return controls; } }
    }
}
