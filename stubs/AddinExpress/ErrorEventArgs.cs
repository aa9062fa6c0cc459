// Stand-in for Add-in Express's ErrorEventArgs (AddinExpress.OL): an exception in the forms manager's work.
using System;

namespace AddinExpress.OL
{
    public class ErrorEventArgs : EventArgs
    {
        internal ErrorEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; private set; }

        public bool Handled { get; set; }
    }
}
