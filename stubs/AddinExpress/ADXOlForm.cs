// Stand-in for Add-in Express's ADXOlForm (AddinExpress.OL): a form that the forms manager docks into an Outlook
// explorer or inspector window.
using System;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;

namespace AddinExpress.OL
{
    public class ADXOlForm : Form
    {
        public event ADXBeforeFormShowEventHandler ADXBeforeFormShow;
        public event EventHandler<ADXAfterFormHideEventArgs> ADXAfterFormHide;
        public event ADXLeaveEventHandler ADXLeave;

        internal bool Docked;

        public object ExplorerObj { get; internal set; }

        public object InspectorObj { get; internal set; }

        /// <summary>
        /// True while the form is shown in the window the user works in.
        /// </summary>
        public bool Active
        {
            get { return Visible && ParentForm != null && ParentForm == WindowAnswers.ActiveForm; }
        }

        public IntPtr CurrentOutlookWindowHandle
        {
            get { return ParentForm != null && ParentForm.IsHandleCreated ? ParentForm.Handle : IntPtr.Zero; }
        }

        internal void RaiseBeforeFormShow()
        {
            if (ADXBeforeFormShow != null)
                ADXBeforeFormShow();
        }

        internal void RaiseDeactivate()
        {
            OnDeactivate(EventArgs.Empty);
        }

        internal void RaiseAfterFormHide()
        {
            if (ADXAfterFormHide != null)
                ADXAfterFormHide(this, new ADXAfterFormHideEventArgs());
        }

        /// <summary>
        /// A docked form that gets the focus (WM_SETFOCUS, e.g. from Focus(); it hands the focus on to its active control)
        /// is activated; it is deactivated with the Outlook window it holds the focus in (ADXOlFormsManager).
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            const int WmSetFocus = 0x0007;
            if (m.Msg == WmSetFocus && !TopLevel)
                OnActivated(EventArgs.Empty);
            base.WndProc(ref m);
        }

        /// <summary>
        /// Mono raises Leave on the controls the focus leaves but never on a form: a docked form learns from its own
        /// controls that the focus went to one outside it.
        /// </summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            e.Control.Leave += (s, a) =>
            {
                if (Docked && IsHandleCreated)
                    BeginInvoke((Action)(() =>
                    {
                        if (Docked && !IsDisposed && !ContainsFocus && ADXLeave != null)
                            ADXLeave(this, new ADXLeaveEventArgs());
                    }));
            };
        }

        public class ADXAfterFormHideEventArgs : EventArgs
        {
        }

        /// <summary>
        /// The older name of ADXBeforeFormShow's handler type; it turns into one.
        /// </summary>
        public class BeforeFormShow_EventHandler
        {
            readonly ADXBeforeFormShowEventHandler handler;

            public BeforeFormShow_EventHandler(ADXBeforeFormShowEventHandler handler)
            {
                this.handler = handler;
            }

            public static implicit operator ADXBeforeFormShowEventHandler(BeforeFormShow_EventHandler h)
            {
                return h.handler;
            }
        }
    }
}
