// Stand-in for Add-in Express's ADXOlItemContextMenu_EventHandler delegate (AddinExpress.MSO): ADXOutlookAppEvents.ItemContextMenuDisplay.
namespace AddinExpress.MSO
{
    public delegate void ADXOlItemContextMenu_EventHandler(object sender, object commandBar, object target);
}
