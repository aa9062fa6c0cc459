using System;
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;
using System.Runtime.InteropServices;

namespace Dorsaren
{
    class OutlookWin32Window 
        
    {
         //Make a call to User32 DLL to find our application.
        [DllImport("user32", EntryPoint="FindWindow")]
        public static extern IntPtr FindWindow(string lpClassName,string lpWindowName);

        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        public static extern int SetWindowLong(int hWnd, int nIndex, int dwNewLong);
        
        [DllImport("user32.dll",EntryPoint="GetWindowLong")]
        public static extern int GetWindowLong(int hWnd, int nIndex);
        
        [DllImport("user32.dll", EntryPoint = "SetActiveWindow")]
        public static extern int SetActiveWindow(int hWnd);
        
        [DllImport("user32.dll",EntryPoint="UpdateWindow",
            ExactSpelling=true,CharSet=CharSet.Auto)]
        public static extern bool UpdateWindow(int hWnd);

        [DllImport("user32.dll",EntryPoint="GetFocus",CharSet=CharSet.Auto)]
        internal static extern IntPtr GetFocus();

        public IntPtr Handle
        {
            get { return _windowHandle; }
        }

        private IntPtr _windowHandle = IntPtr.Zero;

        /// <summary>
        /// With SetWindowLong this index changes a top-level form's owner, not its parent, so the
        /// form stays above that window and is minimized with it.
        /// </summary>
        private int GWL_HWNDPARENT = -8;

        public OutlookWin32Window ()
	    {
	    }

        /// <summary>
        /// Instantiate  a window.
        /// </summary>
        /// <param name="windowObject">Window object which is already created.</param>
        public OutlookWin32Window (object windowObject)
        {
            if (windowObject==null)
                return;

            //Get the window caption
            object objCaption = windowObject.GetType().InvokeMember("Caption",System.Reflection.BindingFlags.GetProperty,null,windowObject,null);

            //Check if the caption is valid
            if (objCaption==null)
                return;

            string strCaption = objCaption.ToString();
            // FindWindow matches the exact caption among top-level windows of this class. If none
            // matches, Handle stays IntPtr.Zero. If several share the caption, only one is
            // returned.
            _windowHandle = FindWindow("rctrl_renwnd32\0", strCaption);

        }

        /// <summary>
        /// Set parent owner to given handle.
        /// </summary>
        /// <param name="ActiveParentWindow"></param>
        /// <param name="FormHandle"></param>
        public void SetParent(object ActiveParentWindow, IntPtr FormHandle)
        {
            // A null window leaves the form's current owner unchanged.
            if (ActiveParentWindow != null)
            {
                // Get the parent window's handle
                IntPtr ParentHandle = GetParentWindow(ActiveParentWindow);

                // Set the parent.
                SetWindowLong(FormHandle.ToInt32(), GWL_HWNDPARENT, ParentHandle.ToInt32());
            }
        }

        /// <summary>
        /// Get parent window's handle
        /// </summary>
        /// <param name="windowObject"></param>
        /// <returns></returns>
        private IntPtr GetParentWindow(object windowObject)
        {
            // Caption is read late-bound, so the object must expose it. A null caption throws on
            // ToString.
            object objCaption = windowObject.GetType().InvokeMember("Caption",System.Reflection.BindingFlags.GetProperty,null,windowObject,null);
            string strCaption = objCaption.ToString();
            return FindWindow("rctrl_renwnd32\0", strCaption);
        }

        public void ActivateOwner(IWin32Window window)
        {
            // This reads back the owner that SetParent stored in the form.
            int parent = GetWindowLong(window.Handle.ToInt32(), GWL_HWNDPARENT);
            SetActiveWindow(parent);
        }

        /// <summary>
        /// UpdateWindow repaints only an already invalidated region. Otherwise it draws nothing.
        /// </summary>
        public void Update()
        {
            //Update its image. If you want to see changes on current window immidietly then call this function
            if (_windowHandle != IntPtr.Zero)
                UpdateWindow(_windowHandle.ToInt32());
        }

        public static Control GetFocusedControl()
        {
            Control focusedControl=null;

            // Get the handle of the control that has focus, or IntPtr.Zero:
            IntPtr focusedHandle = GetFocus(); 

            // If the handle isn't Zero, get the control located at that handle:
            if (focusedHandle != IntPtr.Zero) {
                // FromHandle returns null for windows not created by Windows Forms, such as the
                // client's native controls, so callers must handle null.
                focusedControl=Control.FromHandle(focusedHandle);
            }

            return focusedControl;
        }
    }

}
