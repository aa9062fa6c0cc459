// Stand-in for DevExpress.XtraEditors.Popup and DevExpress.XtraEditors.DXErrorProvider: the
// drop-down that editors show their pop-up controls in, and the error icon of an editor's ErrorText.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Popup
{
    /// <summary>
    /// A drop-down holding one control; made once per control and shown again each time. It goes
    /// (with the control) when the editor that first showed it is disposed.
    /// </summary>
    internal sealed class PopupHost
    {
        private static readonly Dictionary<Control, PopupHost> hosts = new Dictionary<Control, PopupHost>();
        private readonly ToolStripDropDown dropDown = new ToolStripDropDown { Padding = Padding.Empty };
        private readonly ToolStripControlHost item;
        private Action closed;

        private PopupHost(Control owner, Control content)
        {
            item = new ToolStripControlHost(content) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false };
            dropDown.Items.Add(item);
            dropDown.Closed += (s, e) =>
            {
                Action action = closed;
                closed = null;
                if (action != null)
                {
                    action();
                }
            };
            content.Disposed += (s, e) => hosts.Remove(content);
            owner.Disposed += (s, e) => dropDown.Dispose();
        }

        /// <summary>Shows the control below the owner, filling the drop-down at its own size; closed runs when it closes.</summary>
        internal static void Show(Control owner, Control content, Action closed)
        {
            PopupHost host;
            if (!hosts.TryGetValue(content, out host))
            {
                host = new PopupHost(owner, content);
                hosts.Add(content, host);
            }
            host.closed = closed;
            content.Visible = true;
            content.Location = Point.Empty;
            host.item.Size = content.Size;
            host.dropDown.Show(owner, new Point(0, owner.Height));
        }

        internal static void Close(Control content)
        {
            PopupHost host;
            if (hosts.TryGetValue(content, out host))
            {
                host.dropDown.Close();
            }
        }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    /// <summary>Shows an editor's error text with an error icon beside it, as ErrorProvider does.</summary>
    internal static class ErrorDisplay
    {
        private static readonly ErrorProvider errors = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };

        internal static void Show(Control control, string error)
        {
            errors.SetError(control, error ?? string.Empty);
        }
    }
}
