// Stand-in for Outlook's OlMailRecipientType enumeration (Microsoft.Office.Interop.Outlook), with Outlook's values.
namespace Microsoft.Office.Interop.Outlook
{
    public enum OlMailRecipientType
    {
        olTo = 1,
        olCC = 2
    }
}
