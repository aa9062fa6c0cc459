// Stand-in for Add-in Express's ADXRibbonXBoxStyle enumeration (AddinExpress.MSO): how a ribbon box lines up its controls.
namespace AddinExpress.MSO
{
    public enum ADXRibbonXBoxStyle
    {
        Horizontal = 0,
        ADXRibbonXBoxStyleHorizontal = 0,
        Vertical = 1
    }
}
