// Stand-in for the part of Outlook's item objects (Microsoft.Office.Interop.Outlook) that the add-in calls late-bound
// as a method: Attachments(). OutlookItem, derived from this, has Attachments as a property for typed callers.
namespace Microsoft.Office.Interop.Outlook
{
    public abstract class OutlookItemCore
    {
        internal abstract Attachments AttachmentsCollection { get; }

        public Attachments Attachments()
        {
            return AttachmentsCollection;
        }
    }
}
