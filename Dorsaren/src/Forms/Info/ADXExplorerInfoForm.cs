using System.Reflection;
using AddinExpress.OL;
using log4net;

namespace Dorsaren.Forms.Info
{
    /// <summary>
    /// The docked contact/info pane of an explorer. Its sections find it with FindForm() to learn
    /// which explorer they belong to (ExplorerObj).
    /// </summary>
    public partial class ADXExplorerInfoForm : ADXOlForm
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public ADXExplorerInfoForm()
        {
            log.Info("ADXExplorerInfoForm constructor entered");
            InitializeComponent();
        }
    }
}
