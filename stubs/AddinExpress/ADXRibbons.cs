// Stand-in for Add-in Express's ADXRibbons enumeration (AddinExpress.MSO): the ribbons a ribbon control appears in.
namespace AddinExpress.MSO
{
    [System.Flags]
    public enum ADXRibbons
    {
        msrOutlookExplorer = 1
    }
}
