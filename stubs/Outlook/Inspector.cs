// Stand-in for Outlook's Inspector (Microsoft.Office.Interop.Outlook): the window of one open item; InspectorWindow
// shows it.
using System;

namespace Microsoft.Office.Interop.Outlook
{
    public class Inspector : MarshalByRefObject, _Inspector
    {
        readonly Application application;
        readonly OutlookItem item;
        internal System.Windows.Forms.Form Window;

        /// <summary>
        /// The inspector as Outlook hands it out (answering IOleWindow, see OleWindow).
        /// </summary>
        internal readonly Inspector Self;

        internal Inspector(Application application, OutlookItem item)
        {
            this.application = application;
            this.item = item;
            Self = OleWindow.Of(this, () => Handle);
        }

        public object CurrentItem { get { return item; } }

        public string Caption { get { return (item.Subject.Length == 0 ? "Untitled" : item.Subject) + " - Message"; } }

        internal IntPtr Handle { get { return Window != null && Window.IsHandleCreated ? Window.Handle : new IntPtr(0x2000 + application.Inspectors.IndexOf(Self)); } }

        /// <summary>
        /// Shows the item's window when the stand-in's windows are running.
        /// </summary>
        public void Display()
        {
            if (Window == null && ExplorerWindow.Running)
                Window = new InspectorWindow(Self);
            if (Window != null)
                Window.Show();
        }

        /// <summary>
        /// OlInspectorClose: 0 save, 1 discard.
        /// </summary>
        public void Close(object saveMode)
        {
            if (Convert.ToInt32(saveMode) == 0)
                item.Save();
            if (application.Inspectors.Contains(Self))
                application.Closed(Self);
            if (Window != null)
                ((InspectorWindow)Window).CloseWindow();
        }
    }
}
