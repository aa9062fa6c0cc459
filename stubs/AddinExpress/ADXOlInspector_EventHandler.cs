// Stand-in for Add-in Express's ADXOlInspector_EventHandler delegate (AddinExpress.MSO): the inspector events of ADXOutlookAppEvents.
namespace AddinExpress.MSO
{
    public delegate void ADXOlInspector_EventHandler(object sender, object inspector, string folderName);
}
