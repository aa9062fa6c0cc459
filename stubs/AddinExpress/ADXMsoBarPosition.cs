// Stand-in for Add-in Express's ADXMsoBarPosition enumeration (AddinExpress.MSO): where a command bar docks.
namespace AddinExpress.MSO
{
    public enum ADXMsoBarPosition
    {
        msoBarTop = 1,
        adxMsoBarTop = 1
    }
}
