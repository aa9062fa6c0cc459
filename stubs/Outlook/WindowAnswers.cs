// Part of the Outlook stand-in: what the Win32 stand-in (stubs/Win32) answers about windows, from the WinForms windows
// here; handed to it (SetWindowAnswers) while the explorer runs. GetFocus: the focused control; GetActiveWindow: the
// active window (ActiveForm); FindWindow: the top-level window of that class and caption (Outlook's class for the
// explorer and inspector windows); SetFocus: focuses the control; GetWindowText/GetClassName: its text and class. On
// Windows, Outlook's windows are native windows, none of the add-in's WinForms controls: a control of the explorer or
// inspector window itself is answered with its handle marked (OutlookControl), for which WinForms finds no control.
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Outlook
{
    internal static class WindowAnswers
    {
        /// <summary>
        /// Outlook's window class of its explorer and inspector windows.
        /// </summary>
        const string OutlookClass = "rctrl_renwnd32";

        /// <summary>
        /// Marks the handle of a control of Outlook's own windows (X window ids stay far below it).
        /// </summary>
        const long OutlookControl = 1L << 40;

        delegate IntPtr Query();
        delegate IntPtr FindQuery(string className, string windowName);
        delegate IntPtr FocusQuery(IntPtr window);
        delegate int TextQuery(IntPtr window, int className, IntPtr text, int count);

        // Kept here, as the native library holds on to them.
        static readonly Query focus = () => HandleOf(Focused());
        static readonly Query activeWindow = () => HandleOf(ActiveForm);
        static readonly FindQuery findWindow = FindWindow;
        static readonly FocusQuery setFocus = SetFocus;
        static readonly TextQuery text = Text;

        [DllImport("libuser32.so")]
        static extern void SetWindowAnswers(Query focus, Query activeWindow, FindQuery findWindow, FocusQuery setFocus, TextQuery text);

        internal static void Attach()
        {
            SetWindowAnswers(focus, activeWindow, findWindow, setFocus, text);
        }

        /// <summary>
        /// The explorer has ended: an explorer that runs on (in another application domain) answers again.
        /// </summary>
        internal static void Detach()
        {
            SetWindowAnswers(null, null, null, null, null);
        }

        /// <summary>
        /// The active window: the form the display tells is active; where none tells (no window manager, as under Xvfb),
        /// the add-in's window that took the focus as it showed, else the Outlook window the host holds active.
        /// </summary>
        internal static Form ActiveForm
        {
            get
            {
                object window = Application.Current == null ? null : Application.Current.ActiveWindow();
                return Form.ActiveForm ?? ExplorerWindow.AddinWindow()
                    ?? (window is Explorer ? ((Explorer)window).Window : window is Inspector ? ((Inspector)window).Window : null);
            }
        }

        internal static Control Focused()
        {
            return System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.TopLevel).Select(f => Focused(f)).FirstOrDefault(c => c != null);
        }

        /// <summary>
        /// The control that has the focus in this one (itself or one it holds), or null.
        /// </summary>
        internal static Control Focused(Control control)
        {
            if (control.Focused)
                return control;
            return control.Controls.Cast<Control>().Select(c => Focused(c)).FirstOrDefault(c => c != null);
        }

        static IntPtr HandleOf(Control control)
        {
            if (control == null)
                return IntPtr.Zero;
            return OfOutlook(control) ? new IntPtr(control.Handle.ToInt64() | OutlookControl) : control.Handle;
        }

        /// <summary>
        /// A control the explorer or inspector window is made of: only WinForms' own types between it and the window.
        /// </summary>
        static bool OfOutlook(Control control)
        {
            for (Control c = control; c != null; c = c.Parent)
            {
                if (c is IPaneHost)
                    return c != control;
                if (c.GetType().Assembly != typeof(Control).Assembly)
                    return false;
            }
            return false;
        }

        static Control ControlOf(IntPtr window)
        {
            return Control.FromHandle(new IntPtr(window.ToInt64() & ~OutlookControl));
        }

        static string ClassOf(Control control)
        {
            return control is IPaneHost ? OutlookClass : control.GetType().Name;
        }

        static IntPtr FindWindow(string className, string windowName)
        {
            Form found = System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.TopLevel
                && (className == null || ClassOf(f) == className) && (windowName == null || f.Text == windowName));
            return found == null ? IntPtr.Zero : found.Handle;
        }

        /// <summary>
        /// Focuses the window's control; answers the handle of the control that had the focus.
        /// </summary>
        static IntPtr SetFocus(IntPtr window)
        {
            IntPtr previous = HandleOf(Focused());
            Control control = ControlOf(window);
            if (control != null)
                control.Focus();
            return previous;
        }

        /// <summary>
        /// The window's text (className 0) or class name into the buffer of count bytes; answers its length.
        /// </summary>
        static int Text(IntPtr window, int className, IntPtr text, int count)
        {
            Control control = ControlOf(window);
            byte[] bytes = Encoding.UTF8.GetBytes(control == null ? "" : className != 0 ? ClassOf(control) : control.Text);
            int length = Math.Max(Math.Min(bytes.Length, count - 1), 0);
            if (count > 0)
            {
                Marshal.Copy(bytes, 0, text, length);
                Marshal.WriteByte(text, length, 0);
            }
            return length;
        }
    }
}
