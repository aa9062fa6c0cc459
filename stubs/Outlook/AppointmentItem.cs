// Stand-in for Outlook's AppointmentItem (Microsoft.Office.Interop.Outlook): a calendar entry (IPM.Appointment); its members are OutlookItem's.
namespace Microsoft.Office.Interop.Outlook
{
    public class AppointmentItem : OutlookItem
    {
    }
}
