// Stand-in for Add-in Express's Outlook Security Manager (AddinExpress.Outlook). The stand-in Outlook has no
// object-model guard, so programmatic access to mail is never denied.
namespace AddinExpress.Outlook
{
    public class SecurityManager
    {
        public osmResult Check(osmWarningKind warningKind)
        {
            return osmResult.osmAllowed;
        }
    }
}
