using System;
using System.Reflection;
using System.Windows.Forms;
using log4net;

namespace Dorsaren.Forms.Controls
{
    /// <summary>
    /// The quick-search box shown on the Dorsaren toolbar; it hosts the keyword bar, whose text box
    /// sits five parents below this control (KeyboardShortcuts relies on that depth).
    /// </summary>
    public partial class QuickSearchToolBar : UserControl
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public QuickSearchToolBar()
        {
            log.Info("QuickSearchToolBar contructor entered");
            InitializeComponent();

            this.EnabledChanged += new EventHandler(QuickSearchToolBar_EnabledChanged);
        }

        private void QuickSearchToolBar_EnabledChanged(object sender, EventArgs e)
        {
            if (ReferenceEquals(sender, this))
            {
                searchMiniKeywordBar.Enabled = Enabled;
            }
        }

        public void SetQuickSearchFocus()
        {
            searchMiniKeywordBar.FocusTextBox();
        }
    }
}
