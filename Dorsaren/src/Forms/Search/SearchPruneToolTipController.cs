using System;
using System.Windows.Forms;
using DevExpress.Utils;

namespace Dorsaren.Forms.Search
{
    /// <summary>
    /// Tooltip controller of the tag cloud: a hint showing when its window is moved or loses focus
    /// would stay behind, so it is hidden then. The tag cloud replaces its controller whenever it
    /// is refilled and unhooks the old one with UnregisterFormEvents.
    /// </summary>
    public class SearchPruneToolTipController : ToolTipController
    {
        private Form hookedForm;

        /// <summary>
        /// Sets the tip and hooks the window the control sits in, the first time one is found.
        /// </summary>
        public new void SetSuperTip(Control control, SuperToolTip superTip)
        {
            base.SetSuperTip(control, superTip);
            Form form = control.FindForm();
            if (hookedForm == null && form != null)
            {
                hookedForm = form;
                form.Deactivate += form_HideHint;
                form.Move += form_HideHint;
            }
        }

        /// <summary>
        /// Unhooks the given window (the tag cloud's current window, which may be null).
        /// </summary>
        public void UnregisterFormEvents(Form form)
        {
            if (form == null)
            {
                return;
            }
            form.Deactivate -= form_HideHint;
            form.Move -= form_HideHint;
            if (form == hookedForm)
            {
                hookedForm = null;
            }
        }

        private void form_HideHint(object sender, EventArgs e)
        {
            HideHint();
        }
    }
}
