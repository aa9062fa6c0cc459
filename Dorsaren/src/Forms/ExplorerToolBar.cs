/*
 * Wraps one tag editor in a borderless gradient panel to act as a toolbar, exposes that editor
 * through a read-only property, keeps the enabled state of the panel and editor in step with the
 * toolbar's own, and lets callers move keyboard focus to the editor.
 */
using System;
using System.Windows.Forms;
using log4net;
using System.Reflection;

namespace Dorsaren.Forms
{
    public partial class ExplorerToolBar : UserControl
    {
        private static readonly ILog log = LogManager.GetLogger
                                (MethodBase.GetCurrentMethod().DeclaringType);
        
        public Tagger Tagger { get { return tagger; } }
        public ExplorerToolBar()
        {
            log.Info("ExplorerToolBar contructor entered");
            InitializeComponent();

            this.EnabledChanged += new EventHandler(ExplorerToolBar_EnabledChanged);
        }

        private void ExplorerToolBar_EnabledChanged(object sender, EventArgs e)
        {
            // Copies the toolbar's enabled flag onto both the panel and the editor, so disabling
            // the toolbar also disables them directly.
            if (ReferenceEquals(sender, this))
            {
                panelToolbarTagger.Enabled = (sender as Control).Enabled;
                tagger.Enabled = (sender as Control).Enabled;
            }
        }

        public void SetTaggerFocus()
        {
            tagger.Focus();
        }
    }
}
