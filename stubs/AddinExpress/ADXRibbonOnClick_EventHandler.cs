// Stand-in for Add-in Express's ADXRibbonOnClick_EventHandler delegate (AddinExpress.MSO): a ribbon button's or check box's OnClick.
namespace AddinExpress.MSO
{
    public delegate void ADXRibbonOnClick_EventHandler(object sender, IRibbonControl control, bool pressed);
}
