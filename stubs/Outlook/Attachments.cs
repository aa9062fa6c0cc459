// Stand-in for Outlook's Attachments collection (Microsoft.Office.Interop.Outlook) of one item.
using System.IO;
using System.Text;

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
        /// Attaches a file (by path) or an Outlook item (as its saved text), named displayName when given.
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
            else
            {
                data = File.Exists((string)source) ? File.ReadAllBytes((string)source) : Encoding.UTF8.GetBytes((string)source);
                name = name ?? Path.GetFileName((string)source);
            }
            Attachment attachment = new Attachment(owner, name, data);
            owner.AttachmentList.Add(attachment);
            return attachment;
        }
    }
}
