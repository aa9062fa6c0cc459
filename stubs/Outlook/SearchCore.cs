// Stand-in for the part of Outlook's Search (Microsoft.Office.Interop.Outlook) that the add-in reads late-bound as a
// property: Results. Search, derived from this, also has Results as a method.
namespace Microsoft.Office.Interop.Outlook
{
    public abstract class SearchCore
    {
        internal Results Found;

        public Results Results { get { return Found; } }
    }
}
