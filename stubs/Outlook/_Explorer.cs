// Stand-in for Outlook's _Explorer interface (Microsoft.Office.Interop.Outlook); Explorer implements it.
namespace Microsoft.Office.Interop.Outlook
{
    public interface _Explorer
    {
        MAPIFolder CurrentFolder { get; set; }
        Selection Selection { get; }
    }
}
