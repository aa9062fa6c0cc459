// Stand-in for Add-in Express's osmWarningKind enumeration (AddinExpress.Outlook): the kinds of Outlook security warning.
namespace AddinExpress.Outlook
{
    public enum osmWarningKind
    {
        onEmail = 0
    }
}
