// Stand-in for Add-in Express's ADXMsoButtonStyle enumeration (AddinExpress.MSO): what a command bar button shows.
namespace AddinExpress.MSO
{
    public enum ADXMsoButtonStyle
    {
        msoButtonIcon = 1,
        adxMsoButtonCaption = 2,
        msoButtonIconAndCaption = 3,
        adxMsoButtonIconAndCaption = 3
    }
}
