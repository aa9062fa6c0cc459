// Stand-in for Outlook's OlSaveAsType enumeration (Microsoft.Office.Interop.Outlook), with Outlook's values.
namespace Microsoft.Office.Interop.Outlook
{
    public enum OlSaveAsType
    {
        olMSG = 3
    }
}
