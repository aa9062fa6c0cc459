// Stand-in for Add-in Express's ADXOlContextMenu enumeration (AddinExpress.MSO): which Outlook context menu closed.
namespace AddinExpress.MSO
{
    public enum ADXOlContextMenu
    {
        ADX_olContextMenuNormal = 0
    }
}
