// Stand-in for Add-in Express's ADXLeaveEventArgs (AddinExpress.OL): the focus left a form region.
using System;

namespace AddinExpress.OL
{
    public class ADXLeaveEventArgs : EventArgs
    {
    }
}
