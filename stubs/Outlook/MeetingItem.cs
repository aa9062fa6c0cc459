// Stand-in for Outlook's MeetingItem (Microsoft.Office.Interop.Outlook): a meeting request (IPM.Schedule.Meeting); its members are OutlookItem's.
namespace Microsoft.Office.Interop.Outlook
{
    public class MeetingItem : OutlookItem
    {
    }
}
