// Stand-in for Outlook's OlAttachmentType enumeration (Microsoft.Office.Interop.Outlook), with Outlook's values.
namespace Microsoft.Office.Interop.Outlook
{
    public enum OlAttachmentType
    {
        olByValue = 1
    }
}
