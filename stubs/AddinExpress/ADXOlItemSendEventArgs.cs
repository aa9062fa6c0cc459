// Stand-in for Add-in Express's ADXOlItemSendEventArgs (AddinExpress.MSO): the item being sent; Cancel stops the send.
using System;

namespace AddinExpress.MSO
{
    public class ADXOlItemSendEventArgs : EventArgs
    {
        internal ADXOlItemSendEventArgs(object item)
        {
            Item = item;
        }

        public object Item { get; private set; }

        public bool Cancel { get; set; }
    }
}
