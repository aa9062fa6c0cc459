// Stand-in for Outlook's _Explorers interface (Microsoft.Office.Interop.Outlook); Explorers implements it.
namespace Microsoft.Office.Interop.Outlook
{
    public interface _Explorers
    {
        int Count { get; }
    }
}
