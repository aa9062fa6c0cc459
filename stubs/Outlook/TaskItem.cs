// Stand-in for Outlook's TaskItem (Microsoft.Office.Interop.Outlook): a task (IPM.Task); its members are OutlookItem's.
namespace Microsoft.Office.Interop.Outlook
{
    public class TaskItem : OutlookItem
    {
    }
}
