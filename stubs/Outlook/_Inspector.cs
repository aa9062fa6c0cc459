// Stand-in for Outlook's _Inspector interface (Microsoft.Office.Interop.Outlook); Inspector implements it.
namespace Microsoft.Office.Interop.Outlook
{
    public interface _Inspector
    {
        object CurrentItem { get; }
    }
}
