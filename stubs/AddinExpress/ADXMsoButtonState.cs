// Stand-in for Add-in Express's ADXMsoButtonState enumeration (AddinExpress.MSO): a command bar button's pressed state.
namespace AddinExpress.MSO
{
    public enum ADXMsoButtonState
    {
        msoButtonUp = 0,
        msoButtonDown = -1
    }
}
