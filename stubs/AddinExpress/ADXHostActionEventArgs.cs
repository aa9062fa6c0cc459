// Stand-in for Add-in Express's ADXHostActionEventArgs (AddinExpress.MSO): a host window action (sizing) about to
// happen.
using System;

namespace AddinExpress.MSO
{
    public class ADXHostActionEventArgs : EventArgs
    {
    }
}
