// Stand-in for Add-in Express's ADXErrorEventArgs (AddinExpress.MSO): an exception thrown by an add-in's event handler.
using System;

namespace AddinExpress.MSO
{
    public class ADXErrorEventArgs : EventArgs
    {
        internal ADXErrorEventArgs(Exception error)
        {
            ADXError = error;
        }

        public Exception ADXError { get; private set; }

        public bool Handled { get; set; }
    }
}
