// Stand-in for Add-in Express's ADXRibbonOnAction_EventHandler delegate (AddinExpress.MSO): a ribbon gallery's OnAction.
namespace AddinExpress.MSO
{
    public delegate void ADXRibbonOnAction_EventHandler(object sender, IRibbonControl control, string selectedId, int selectedIndex);
}
