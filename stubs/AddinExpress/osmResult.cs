// Stand-in for Add-in Express's osmResult enumeration (AddinExpress.Outlook): the answer of the security manager's check.
namespace AddinExpress.Outlook
{
    public enum osmResult
    {
        osmAllowed = 0,
        osmDenied = 1
    }
}
