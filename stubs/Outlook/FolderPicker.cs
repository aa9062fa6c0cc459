// Stand-in for Outlook's "Select Folder" dialog.
namespace Microsoft.Office.Interop.Outlook
{
    internal static class FolderPicker
    {
        internal static MAPIFolder Pick(Mailbox mailbox)
        {
            return null;
        }
    }
}
