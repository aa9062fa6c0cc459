// Stands in for Redemption's SafeReportItem (the Outlook/MAPI library): an Outlook delivery report.
using System.Runtime.InteropServices;

namespace Redemption
{
    [ProgId("DorsarenMAPI2.MySafeReportItem")]
    public class SafeReportItem : SafeItem
    {
    }
}
