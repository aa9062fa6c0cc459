// Stand-in for Add-in Express's ADXOutlookItemsEventsFactory delegate (AddinExpress.MSO): makes a folder-events object for a module.
namespace AddinExpress.MSO
{
    public delegate ADXOutlookItemsEvents ADXOutlookItemsEventsFactory(ADXAddinModule module);
}
