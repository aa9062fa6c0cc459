// Stand-in for Outlook's OlInspectorClose enumeration (Microsoft.Office.Interop.Outlook), with Outlook's values.
namespace Microsoft.Office.Interop.Outlook
{
    public enum OlInspectorClose
    {
        olSave = 0
    }
}
