// Stand-in for Add-in Express's OfficeColorScheme enumeration (AddinExpress.MSO): Office's colour scheme.
namespace AddinExpress.MSO
{
    public enum OfficeColorScheme
    {
        Blue = 0,
        Silver = 1,
        Black = 2
    }
}
