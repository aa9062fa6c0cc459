// Stands in for Redemption's RDOMail (the Outlook/MAPI library): a message of the mailbox, the same item the
// Outlook stand-in shows, with its MAPI properties in the item's property bag.
using System;
using System.Reflection;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Redemption
{
    public class RDOMail
    {
        internal readonly Outlook.OutlookItem Item;

        // The folder a new item joins when first saved.
        private readonly Outlook.MAPIFolder newItemFolder;

        internal RDOMail(Outlook.OutlookItem item, Outlook.MAPIFolder newItemFolder)
        {
            Item = item;
            this.newItemFolder = newItemFolder;
        }

        /// <summary>The message as an RDOMail, or an RDOContactItem for a contact.</summary>
        internal static RDOMail Of(Outlook.OutlookItem item, Outlook.MAPIFolder newItemFolder = null)
        {
            if (item == null)
            {
                return null;
            }
            return item is Outlook.ContactItem ? new RDOContactItem(item, newItemFolder) : new RDOMail(item, newItemFolder);
        }

        public string EntryID
        {
            get { return Item.EntryID; }
        }

        public string Subject
        {
            get { return Item.Subject; }
        }

        public string To
        {
            get { return Item.To; }
        }

        public string CC
        {
            get { return Item.CC; }
        }

        public string Categories
        {
            get { return Item.Categories; }
            set { Item.Categories = value; }
        }

        public DateTime ReceivedTime
        {
            get { return Item.ReceivedTime; }
        }

        public bool Sent
        {
            set { Item.Set("Sent", value); }
        }

        public string SentOnBehalfOfName
        {
            get { return Item.Get<string>("SentOnBehalfOfName") ?? Item.SenderName; }
        }

        public string SentOnBehalfOfEmailAddress
        {
            get { return Item.Get<string>("SentOnBehalfOfEmailAddress") ?? Item.SenderEmailAddress; }
        }

        /// <summary>"SMTP", or "EX" for an Exchange address (one that is not name@domain).</summary>
        public string SentOnBehalfOfEmailType
        {
            get { return RDOAddressEntry.AddressType(SentOnBehalfOfEmailAddress); }
        }

        /// <summary>The sender's address entry; null when the message has no sender.</summary>
        public RDOAddressEntry SentOnBehalfOf
        {
            get
            {
                string address = SentOnBehalfOfEmailAddress;
                return string.IsNullOrEmpty(address) ? null : new RDOAddressEntry(SentOnBehalfOfName, address, SentOnBehalfOfEmailType);
            }
        }

        public object Parent
        {
            get { return RDOFolder.Of(Item.Folder); }
        }

        public RDOStore Store
        {
            get { return new RDOStore((Item.Folder ?? newItemFolder).Store); }
        }

        public RDOAttachments Attachments
        {
            get { return new RDOAttachments(Item); }
        }

        public object get_Fields(int PropTag)
        {
            return MapiProperties.Get(Item, PropTag);
        }

        public void set_Fields(int PropTag, object Value)
        {
            MapiProperties.Set(Item, PropTag, Value);
        }

        /// <summary>Stores the message; a new one joins the folder it was added to.</summary>
        public void Save()
        {
            if (Item.Folder == null && newItemFolder != null)
            {
                newItemFolder.Items.Add(Item);
            }
            else
            {
                Item.Save();
            }
        }

        public void Move(RDOFolder DestFolder)
        {
            Item.Move(DestFolder.Folder);
        }

        /// <summary>Deletes the message for good, without a copy in Deleted Items.</summary>
        public void Delete(redDeleteFlags DeleteFlags)
        {
            if (Item.Folder != null)
            {
                Item.Folder.Items.Remove(Item);
                Item.Folder.Mailbox.Unregister(Item);
                Item.Folder = null;
            }
        }

        /// <summary>Reads a message file into this message: only the EML format (rdoSaveAsType.olEML).</summary>
        public void Import(string Path, int Type)
        {
            if (Type != (int)rdoSaveAsType.olEML)
            {
                throw new NotSupportedException("Only EML files are imported.");
            }
            EmlMessage.Read(Path, Item);
        }

        /// <summary>A property by its Outlook name: this object's own, else the item's.</summary>
        internal object PropertyValue(string name)
        {
            PropertyInfo property = GetType().GetProperty(name) ?? Item.GetType().GetProperty(name);
            if (property != null && property.CanRead && property.GetIndexParameters().Length == 0)
            {
                return property.GetValue(property.DeclaringType.IsInstanceOfType(this) ? (object)this : Item, null);
            }
            return Item.Get<object>(name);
        }
    }
}
