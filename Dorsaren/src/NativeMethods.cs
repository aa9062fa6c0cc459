/*
 * Declares Win32 message numbers and user32 imports for sending a message to a window handle and
 * for reading the handle that has keyboard focus.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Dorsaren
{
    public class NativeMethods
    {
        public const int WM_SETREDRAW = 11;
        public const int WM_USER = 0x0400;
        /// <summary>
        /// The WM_USER offsets 59 and 69 give 0x043B and 0x0445.
        /// </summary>
        public const int EM_GETEVENTMASK = (WM_USER + 59);
        public const int EM_SETEVENTMASK = (WM_USER + 69);

        [DllImport("user32", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, IntPtr lParam);

        //Get active control
        [DllImport("user32.dll")]
        public static extern IntPtr GetFocus();
    }
}
