// Stand-in for Add-in Express's ADXRibbonXControlSize enumeration (AddinExpress.MSO): a ribbon control's size.
namespace AddinExpress.MSO
{
    public enum ADXRibbonXControlSize
    {
        Regular = 0,
        ADXRibbonXControlSizeRegular = 0,
        ADXRibbonXControlSizeLarge = 1
    }
}
