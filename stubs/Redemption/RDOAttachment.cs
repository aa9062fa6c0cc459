// Stands in for Redemption's RDOAttachment (the Outlook/MAPI library): one attachment of a message, a name and its
// content as the mailbox keeps them.
using System.IO;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Redemption
{
    public class RDOAttachment
    {
        private readonly Outlook.Attachment attachment;

        internal RDOAttachment(Outlook.Attachment attachment)
        {
            this.attachment = attachment;
        }

        public string DisplayName
        {
            get { return attachment.DisplayName; }
        }

        public string FileName
        {
            get { return attachment.DisplayName; }
        }

        /// <summary>The mailbox keeps no MAPI properties on an attachment beyond its name and content: none is found.</summary>
        public object get_Fields(int PropTag)
        {
            return null;
        }

        public void SaveAsFile(string Path)
        {
            File.WriteAllBytes(Path, attachment.Data);
        }
    }
}
