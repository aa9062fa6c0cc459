using AddinExpress.MSO;

namespace Dorsaren.Domain.OutlookFolderWatcher
{
    /// <summary>
    /// Makes a new folder-items event handler for each watched folder.
    /// </summary>
    public delegate ADXOutlookItemsEvents ADXOutlookItemsEventsFactory(ADXAddinModule module);
}
