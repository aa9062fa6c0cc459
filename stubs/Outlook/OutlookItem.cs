// Stand-in for what Outlook's item objects (MailItem, ContactItem, AppointmentItem, TaskItem, PostItem, MeetingItem
// in Microsoft.Office.Interop.Outlook) have in common: the properties and methods the add-in reads, writes and calls,
// typed and late-bound. An item lives in the in-memory mailbox (see Mailbox).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Outlook
{
    public abstract class OutlookItem : OutlookItemCore
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();
        internal readonly Dictionary<int, object> Fields = new Dictionary<int, object>();
        internal readonly List<MailRecipient> Recipients = new List<MailRecipient>();
        internal readonly List<Attachment> AttachmentList = new List<Attachment>();
        internal MAPIFolder Folder;
        internal Application Application;
        internal event Action<string> PropertyChange;
        readonly Attachments attachments;
        string entryId;

        protected OutlookItem()
        {
            attachments = new Attachments(this);
        }

        /// <summary>
        /// Makes the item kind that a message class stands for.
        /// </summary>
        internal static OutlookItem Create(string messageClass)
        {
            OutlookItem item;
            if (messageClass.StartsWith("IPM.Contact"))
                item = new ContactItem();
            else if (messageClass.StartsWith("IPM.Appointment"))
                item = new AppointmentItem();
            else if (messageClass.StartsWith("IPM.Task"))
                item = new TaskItem();
            else if (messageClass.StartsWith("IPM.Schedule.Meeting"))
                item = new MeetingItem();
            else if (messageClass.StartsWith("IPM.Note"))
                item = new MailItem();
            else
                item = new PostItem();
            item.Values["MessageClass"] = messageClass;
            return item;
        }

        internal T Get<T>(string name)
        {
            object value;
            return Values.TryGetValue(name, out value) && value is T ? (T)value : default(T);
        }

        internal void Set(string name, object value)
        {
            if (value == null)
                Values.Remove(name);
            else
                Values[name] = value;
            if (PropertyChange != null)
                PropertyChange(name);
        }

        internal Mailbox Mailbox { get { return Application.Mailbox; } }

        /// <summary>
        /// "" until the item is first stored.
        /// </summary>
        public string EntryID
        {
            get { return entryId ?? ""; }
            internal set { entryId = value; }
        }

        /// <summary>
        /// Outlook's items have only EntryID; this second spelling exists only in the stub and
        /// returns the same value.
        /// </summary>
        public string EntryId { get { return EntryID; } }

        public string MessageClass
        {
            get { return Get<string>("MessageClass"); }
            set { Set("MessageClass", value); }
        }

        public object Parent { get { return Folder; } }

        public string Subject
        {
            get { return Get<string>("Subject") ?? ""; }
            set { Set("Subject", value); }
        }

        public string Body
        {
            get
            {
                string html = Get<string>("HTMLBody");
                return Get<string>("Body") ?? (html == null ? "" : WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(html, "<br\\s*/?>|</p>", "\r\n", RegexOptions.IgnoreCase), "<[^>]*>", "")).Trim());
            }
            set
            {
                Values.Remove("HTMLBody");
                Set("Body", value);
            }
        }

        public string HTMLBody
        {
            get { return Get<string>("HTMLBody") ?? "<html><body>" + WebUtility.HtmlEncode(Body).Replace("\n", "<br>") + "</body></html>"; }
            set
            {
                Values.Remove("Body");
                Set("HTMLBody", value);
            }
        }

        /// <summary>
        /// OlBodyFormat: 1 plain text, 2 HTML.
        /// </summary>
        public int BodyFormat { get { return Values.ContainsKey("HTMLBody") ? 2 : 1; } }

        public string SenderName
        {
            get { return Get<string>("SenderName") ?? ""; }
            set { Set("SenderName", value); }
        }

        public string SenderEmailAddress
        {
            get { return Get<string>("SenderEmailAddress") ?? ""; }
            set { Set("SenderEmailAddress", value); }
        }

        public string To
        {
            get { return RecipientNames(1); }
            set { SetRecipients(1, value); }
        }

        public string CC
        {
            get { return RecipientNames(2); }
            set { SetRecipients(2, value); }
        }

        string RecipientNames(int type)
        {
            return string.Join("; ", Recipients.Where(r => r.Type == type).Select(r => r.Name));
        }

        void SetRecipients(int type, string value)
        {
            Recipients.RemoveAll(r => r.Type == type);
            foreach (string part in (value ?? "").Split(';', ','))
            {
                string text = part.Trim();
                Match m = Regex.Match(text, "^(.*?)\\s*[<(]([^>)]+)[>)]$");
                if (text.Length > 0)
                    Recipients.Add(m.Success ? new MailRecipient(m.Groups[1].Value.Trim('"', ' '), m.Groups[2].Value, type) : new MailRecipient(text, text, type));
            }
            Set(type == 1 ? "To" : "CC", null);
        }

        public DateTime ReceivedTime
        {
            get { return Get<DateTime>("ReceivedTime"); }
            set { Set("ReceivedTime", value); }
        }

        public DateTime SentOn
        {
            get { return Values.ContainsKey("SentOn") ? Get<DateTime>("SentOn") : new DateTime(4501, 1, 1); }
            set { Set("SentOn", value); }
        }

        /// <summary>
        /// True once the item has gone out: sent from here, or received (it has a received time), as Outlook has it.
        /// </summary>
        public bool Sent
        {
            get { return Get<bool>("Sent") || ReceivedTime != DateTime.MinValue; }
        }

        /// <summary>
        /// Comma separated category names ("Work, Project X"), as Outlook keeps them.
        /// </summary>
        public string Categories
        {
            get { return Get<string>("Categories") ?? ""; }
            set
            {
                IEnumerable<string> names = (value ?? "").Split(',').Select(c => c.Trim()).Where(c => c.Length > 0).Distinct(StringComparer.OrdinalIgnoreCase);
                Set("Categories", names.Any() ? string.Join(", ", names) : null);
            }
        }

        internal string[] CategoryList
        {
            get { return Categories.Split(',').Select(c => c.Trim()).Where(c => c.Length > 0).ToArray(); }
        }

        public bool UnRead
        {
            get { return Get<bool>("UnRead"); }
            set { Set("UnRead", value); }
        }

        /// <summary>
        /// OlImportance: 0 low, 1 normal, 2 high.
        /// </summary>
        public int Importance
        {
            get { return Values.ContainsKey("Importance") ? Get<int>("Importance") : 1; }
            set { Set("Importance", value); }
        }

        /// <summary>
        /// Read-only in Outlook, but it can be set here, as Respond does. When unset, it is the
        /// subject with leading reply or forward prefixes cut off, so "RE: FW: Plan" gives "Plan".
        /// </summary>
        public string ConversationTopic
        {
            get { return Get<string>("ConversationTopic") ?? Regex.Replace(Subject, "^((re|fw|fwd|aw|wg)\\s*:\\s*)+", "", RegexOptions.IgnoreCase); }
            set { Set("ConversationTopic", value); }
        }

        /// <summary>
        /// Hex string: 22 bytes for the message that starts a conversation, 5 more for each reply.
        /// </summary>
        public string ConversationIndex
        {
            get { return Get<string>("ConversationIndex") ?? ""; }
        }

        public bool DeleteAfterSubmit { get; set; }

        public new Attachments Attachments
        {
            get { return attachments; }
        }

        internal override Attachments AttachmentsCollection { get { return attachments; } }

        /// <summary>
        /// Stores the item: a new item goes to the default folder of its kind (mail to Drafts).
        /// </summary>
        public void Save()
        {
            if (Folder == null)
            {
                int kind = this is ContactItem ? 10 : this is AppointmentItem ? 9 : this is TaskItem ? 13 : 16;
                Mailbox.DefaultStore.GetDefaultFolder(kind).Items.Add(this);
            }
            else
            {
                Folder.Items.Changed(this);
            }
        }

        public object Move(object destFolder)
        {
            MAPIFolder target = (MAPIFolder)destFolder;
            if (Folder != null)
                Folder.Items.Remove(this);
            Folder = null;
            target.Items.Add(this);
            return this;
        }

        /// <summary>
        /// Moves the item to Deleted Items, or removes it for good when it is there already.
        /// </summary>
        public void Delete()
        {
            MAPIFolder deleted = Mailbox.DefaultStore.GetDefaultFolder(3);
            if (Folder == deleted || Folder == null)
            {
                if (Folder != null)
                    Folder.Items.Remove(this);
                Mailbox.Unregister(this);
                Folder = null;
            }
            else
            {
                Move(deleted);
            }
        }

        public void Display()
        {
            Application.OpenInspector(this);
        }

        public void Display(object modal)
        {
            // The modal argument is ignored here; in Outlook, Display(true) opens the item in a
            // modal window.
            Display();
        }

        /// <summary>
        /// OlInspectorClose: 0 save, 1 discard, 2 prompt (saved here).
        /// </summary>
        public void Close(object saveMode)
        {
            if (Convert.ToInt32(saveMode) != 1)
                Save();
            Application.CloseInspectors(this);
        }

        /// <summary>
        /// Writes the item to a file: its subject, people and body as text (the .msg kind is not made here).
        /// </summary>
        public void SaveAs(string path, object type = null)
        {
            System.IO.File.WriteAllText(path, "Subject: " + Subject + "\r\nFrom: " + SenderName + " <" + SenderEmailAddress + ">\r\nTo: " + To +
                "\r\nCC: " + CC + "\r\nCategories: " + Categories + "\r\n\r\n" + Body);
        }

        public void Send()
        {
            Application.SendItem(this);
        }

        /// <summary>
        /// Every item kind gets Reply here, answering with a new mail; in Outlook, contact and task
        /// items have no Reply.
        /// </summary>
        public object Reply()
        {
            return Respond("RE: ", false, true);
        }

        public object ReplyAll()
        {
            return Respond("RE: ", true, true);
        }

        public object Forward()
        {
            return Respond("FW: ", false, false);
        }

        MailItem Respond(string prefix, bool all, bool reply)
        {
            MailItem response = (MailItem)Application.CreateItem(OlItemType.olMailItem);
            response.Subject = prefix + ConversationTopic;
            response.ConversationTopic = ConversationTopic;
            response.Values["ConversationIndex"] = ConversationIndex + DateTime.Now.Ticks.ToString("X10").Substring(0, 10);
            response.Body = "\r\n\r\n-----Original Message-----\r\nFrom: " + SenderName + "\r\nSent: " + SentOn + "\r\nTo: " + To + "\r\nSubject: " + Subject + "\r\n\r\n" + Body;
            if (reply)
                response.Recipients.Add(new MailRecipient(SenderName, SenderEmailAddress, 1));
            if (all)
                response.Recipients.AddRange(Recipients.Where(r => r.Type < 3 && !string.Equals(r.Address, Mailbox.OwnerAddress, StringComparison.OrdinalIgnoreCase))
                    .Select(r => new MailRecipient(r.Name, r.Address, r.Type)));
            if (!reply)
                response.AttachmentList.AddRange(AttachmentList.Select(a => new Attachment(response, a.DisplayName, a.Data)));
            return response;
        }

        /// <summary>
        /// A copy of this item (new EntryID, not yet in a folder).
        /// </summary>
        internal OutlookItem Copy()
        {
            OutlookItem copy = Create(MessageClass);
            copy.Application = Application;
            foreach (KeyValuePair<string, object> v in Values)
                copy.Values[v.Key] = v.Value;
            foreach (KeyValuePair<int, object> f in Fields)
                copy.Fields[f.Key] = f.Value;
            copy.Recipients.AddRange(Recipients.Select(r => new MailRecipient(r.Name, r.Address, r.Type)));
            copy.AttachmentList.AddRange(AttachmentList.Select(a => new Attachment(copy, a.DisplayName, a.Data)));
            return copy;
        }
    }
}
