// Stand-in for Add-in Express's ADXRibbonBeforeCreate_EventHandler delegate (AddinExpress.MSO): the module's OnRibbonBeforeCreate.
namespace AddinExpress.MSO
{
    public delegate void ADXRibbonBeforeCreate_EventHandler(object sender, string ribbonId);
}
