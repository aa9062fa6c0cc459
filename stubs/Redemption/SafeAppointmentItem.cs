// Stands in for Redemption's SafeAppointmentItem (the Outlook/MAPI library): an Outlook appointment.
using System.Runtime.InteropServices;

namespace Redemption
{
    [ProgId("DorsarenMAPI2.MySafeAppointmentItem")]
    public class SafeAppointmentItem : SafeItem
    {
        public string Organizer
        {
            get { return OutlookItem.Get<string>("Organizer"); }
        }
    }
}
