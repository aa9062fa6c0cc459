// Stand-in for Outlook's Attachments collection (Microsoft.Office.Interop.Outlook) of one item.
using System.IO;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
    public class Attachments
    {
        readonly OutlookItem owner;

        internal Attachments(OutlookItem owner)
        {
            this.owner = owner;
        }

        public int Count { get { return owner.AttachmentList.Count; } }

        /// <summary>
        /// Attaches a file (by path) or an Outlook item (as its saved text), named displayName when given; anything else throws as
        /// Outlook does.
        /// </summary>
        public Attachment Add(object source, object type = null, object position = null, object displayName = null)
        {
            OutlookItem item = source as OutlookItem;
            string name = displayName as string;
            byte[] data;
            if (item != null)
            {
                string temp = Path.GetTempFileName();
                item.SaveAs(temp);
                data = File.ReadAllBytes(temp);
                File.Delete(temp);
                name = name ?? item.Subject + ".msg";
            }
            else if (source is string && File.Exists((string)source))
            {
                data = File.ReadAllBytes((string)source);
                name = name ?? Path.GetFileName((string)source);
            }
            else
            {
                throw new COMException("Cannot find the file or item to attach.");
            }
            Attachment attachment = new Attachment(owner, name, data);
            owner.AttachmentList.Add(attachment);
            return attachment;
        }
    }
}
