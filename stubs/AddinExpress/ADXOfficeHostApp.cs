// Stand-in for Add-in Express's ADXOfficeHostApp enumeration (AddinExpress.MSO): the Office applications a component serves.
namespace AddinExpress.MSO
{
    [System.Flags]
    public enum ADXOfficeHostApp
    {
        ohaOutlook = 0x20
    }
}
