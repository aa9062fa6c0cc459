// Stand-in for Outlook's message store (the MAPI profile behind the Outlook object model): one mailbox
// held in memory, loaded from and saved to one plain XML file.
//
// File format (every element and attribute optional unless said otherwise):
//   <Mailbox owner="Pat Doe" address="pat@example.com">
//     <Categories><Category name="Work" color="7"/></Categories>      master category list, color = OlCategoryColor number
//     <NamedProps><NamedProp guid="{...}" name="GroupAddresses" id="32769"/></NamedProps>   named-property ids
//     <Store name="Personal Folders" id="(StoreID)" rootId="(EntryID of the store's top folder)">
//       <Folder name="Inbox" default="Inbox" id="(EntryID)" type="0">   default = the OlDefaultFolders name without
//                                                                        "olFolder" (Inbox, SentMail, Drafts, Outbox,
//                                                                        DeletedItems, Contacts, Calendar, Tasks,
//                                                                        Journal, Notes, Junk); type = OlItemType number
//         <View>(the view XML, kept once the add-in writes a filter into it)</View>
//         <Folder name="Projects"> ... </Folder>                        subfolders nest
//         <Item class="IPM.Note" id="(EntryID)">                       class = MessageClass (IPM.Note mail, IPM.Contact,
//                                                                        IPM.Appointment, IPM.Task, IPM.Post ...)
//           <Subject>Hello</Subject>                                   any Outlook property by its name: Subject, Body,
//           <ReceivedTime type="date">2024-05-01T09:30:00</ReceivedTime>  HTMLBody, SenderName, SenderEmailAddress,
//           <UnRead type="bool">true</UnRead>                          Categories ("a, b"), ConversationTopic,
//           <Importance type="int">1</Importance>                      ConversationIndex, SentOn, Sent, FullName ...;
//                                                                        type = string (default), int, bool, date, bin
//                                                                        (base64), strings (<v> children)
//           <Recipient type="1" name="Sam Roe" address="sam@example.com"/>   type = OlMailRecipientType (1 To, 2 CC)
//           <Attachment name="notes.txt">(base64 content)</Attachment>
//           <Field tag="0x8001001F" type="string">value</Field>         MAPI property bag entry (tag in hex)
//         </Item>
//       </Folder>
//       <Item> ... </Item>                                             items of the store's top folder
//       <SearchFolder name="Tags: Work" scope="'Inbox'" filter="(DASL)" subfolders="true"/>   a saved AdvancedSearch
//     </Store>
//   </Mailbox>
// Missing ids are made on load and written back on save; a store without default folders gets the standard set.
//
// Internal API for the Redemption stand-in (same assembly): NameSpace's late-bound MAPIOBJECT returns this Mailbox.
//   Mailbox: Stores (List<MailStore>), DefaultStore, FindItem(entryId), FindFolder(entryId), FindStore(storeId),
//            GetNamedPropertyId(guid, name) (stable per mailbox, from 0x8000), OwnerName, OwnerAddress, Application.
//   MailStore: StoreID, Name, Root (the store's top MAPIFolder), SearchFolders, GetDefaultFolder(int olDefaultFolders).
//   MAPIFolder: EntryID, StoreID, Name, Parent, Folders, Items, Store (internal), IsSearchFolder (internal).
//   OutlookItem: EntryID, Folder (the MAPIFolder holding it, internal), Fields (Dictionary<int, object>: MAPI tag ->
//            value; string, int, bool, DateTime, byte[], string[] values are saved), Values (Outlook properties by
//            name, Get<T>(name)/Set(name, value)), Recipients (List<MailRecipient>), AttachmentList (List<Attachment>),
//            Save(), Move(folder), Delete().
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Outlook
{
    internal class Mailbox
    {
        internal static readonly Dictionary<string, int> DefaultFolderNumbers = new Dictionary<string, int>
        {
            { "DeletedItems", 3 }, { "Outbox", 4 }, { "SentMail", 5 }, { "Inbox", 6 }, { "Calendar", 9 }, { "Contacts", 10 },
            { "Journal", 11 }, { "Notes", 12 }, { "Tasks", 13 }, { "Drafts", 16 }, { "Junk", 23 }
        };

        static readonly string[][] StandardFolders =
        {
            new[] { "Inbox", "Inbox", "0" }, new[] { "Sent Items", "SentMail", "0" }, new[] { "Drafts", "Drafts", "0" },
            new[] { "Outbox", "Outbox", "0" }, new[] { "Deleted Items", "DeletedItems", "0" }, new[] { "Junk E-mail", "Junk", "0" },
            new[] { "Calendar", "Calendar", "1" }, new[] { "Contacts", "Contacts", "2" }, new[] { "Tasks", "Tasks", "3" },
            new[] { "Journal", "Journal", "4" }, new[] { "Notes", "Notes", "5" }
        };

        internal readonly List<MailStore> Stores = new List<MailStore>();
        internal readonly Categories Categories = new Categories();
        readonly Dictionary<string, int> namedProps = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, OutlookItem> items = new Dictionary<string, OutlookItem>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, MAPIFolder> folders = new Dictionary<string, MAPIFolder>(StringComparer.OrdinalIgnoreCase);

        internal string Path;
        internal string OwnerName = "Outlook User";
        internal string OwnerAddress = "user@example.com";
        internal Application Application;

        internal MailStore DefaultStore { get { return Stores[0]; } }

        internal static string NewId(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").ToUpperInvariant();
        }

        internal OutlookItem FindItem(string entryId)
        {
            OutlookItem item;
            return entryId != null && items.TryGetValue(entryId, out item) ? item : null;
        }

        internal MAPIFolder FindFolder(string entryId)
        {
            MAPIFolder folder;
            return entryId != null && folders.TryGetValue(entryId, out folder) ? folder : null;
        }

        internal MailStore FindStore(string storeId)
        {
            return Stores.FirstOrDefault(s => string.Equals(s.StoreID, storeId, StringComparison.OrdinalIgnoreCase));
        }

        internal IEnumerable<MAPIFolder> AllFolders()
        {
            return folders.Values;
        }

        internal int GetNamedPropertyId(string guid, string name)
        {
            string key = guid + "|" + name;
            int id;
            if (!namedProps.TryGetValue(key, out id))
            {
                id = 0x8000 + namedProps.Count;
                namedProps[key] = id;
            }
            return id;
        }

        internal void Register(MAPIFolder folder)
        {
            if (string.IsNullOrEmpty(folder.EntryID))
                folder.EntryID = NewId("00000000F0");
            folders[folder.EntryID] = folder;
        }

        internal void Register(OutlookItem item)
        {
            if (string.IsNullOrEmpty(item.EntryID))
                item.EntryID = NewId("00000000E0");
            items[item.EntryID] = item;
        }

        internal void Unregister(OutlookItem item)
        {
            if (item.EntryID != null)
                items.Remove(item.EntryID);
        }

        internal MailStore AddStore(string name, string storeId, string rootId)
        {
            MailStore store = new MailStore(this, name, string.IsNullOrEmpty(storeId) ? NewId("00000000D0") : storeId, rootId);
            Stores.Add(store);
            return store;
        }

        /// <summary>
        /// Reads the mailbox file; a missing file gives a mailbox with one store and the standard folders.
        /// </summary>
        internal static Mailbox Load(string path, Application application)
        {
            Mailbox mailbox = new Mailbox { Path = path, Application = application };
            XElement root = path != null && File.Exists(path) ? XDocument.Load(path).Root : new XElement("Mailbox");
            mailbox.OwnerName = (string)root.Attribute("owner") ?? mailbox.OwnerName;
            mailbox.OwnerAddress = (string)root.Attribute("address") ?? mailbox.OwnerAddress;
            foreach (XElement c in root.Elements("Categories").Elements("Category"))
                mailbox.Categories.Add((string)c.Attribute("name"), (int?)c.Attribute("color") ?? -1);
            foreach (XElement p in root.Elements("NamedProps").Elements("NamedProp"))
                mailbox.namedProps[(string)p.Attribute("guid") + "|" + (string)p.Attribute("name")] = (int)p.Attribute("id");
            foreach (XElement s in root.Elements("Store"))
            {
                MailStore store = mailbox.AddStore((string)s.Attribute("name") ?? "Personal Folders", (string)s.Attribute("id"), (string)s.Attribute("rootId"));
                foreach (XElement f in s.Elements("Folder"))
                    mailbox.LoadFolder(store.Root, f);
                foreach (XElement i in s.Elements("Item"))
                    mailbox.LoadItem(store.Root, i);
                foreach (XElement f in s.Elements("SearchFolder"))
                    store.AddSearchFolder((string)f.Attribute("name"), (string)f.Attribute("scope"), (string)f.Attribute("filter"), (bool?)f.Attribute("subfolders") ?? true, (string)f.Attribute("id"));
            }
            if (mailbox.Stores.Count == 0)
                mailbox.AddStore("Personal Folders", null, null);
            foreach (string[] standard in StandardFolders)
            {
                int number = DefaultFolderNumbers[standard[1]];
                if (mailbox.DefaultStore.GetDefaultFolder(number) == null)
                    mailbox.DefaultStore.Root.Folders.AddFolder(standard[0], int.Parse(standard[2]), null).DefaultFolder = number;
            }
            return mailbox;
        }

        void LoadFolder(MAPIFolder parent, XElement e)
        {
            string defaultName = (string)e.Attribute("default");
            int type = (int?)e.Attribute("type") ?? 0;
            MAPIFolder folder = parent.Folders.AddFolder((string)e.Attribute("name"), type, (string)e.Attribute("id"));
            if (defaultName != null)
                folder.DefaultFolder = DefaultFolderNumbers[defaultName];
            folder.ViewXml = (string)e.Element("View");
            foreach (XElement child in e.Elements())
            {
                if (child.Name == "Folder")
                    LoadFolder(folder, child);
                else if (child.Name == "Item")
                    LoadItem(folder, child);
            }
        }

        /// <summary>
        /// Reads one item from a file holding an Item element of the mailbox format (used for templates).
        /// </summary>
        internal OutlookItem ReadItemFile(string path)
        {
            OutlookItem item = ParseItem(XDocument.Load(path).Root, "IPM.Note");
            item.EntryID = null;
            return item;
        }

        void LoadItem(MAPIFolder folder, XElement e)
        {
            folder.Items.Attach(ParseItem(e, folder.DefaultMessageClass));
        }

        OutlookItem ParseItem(XElement e, string defaultClass)
        {
            OutlookItem item = OutlookItem.Create((string)e.Attribute("class") ?? defaultClass);
            item.EntryID = (string)e.Attribute("id");
            foreach (XElement v in e.Elements())
            {
                switch (v.Name.LocalName)
                {
                    case "Recipient":
                        item.Recipients.Add(new MailRecipient((string)v.Attribute("name"), (string)v.Attribute("address"), (int?)v.Attribute("type") ?? 1));
                        break;
                    case "Attachment":
                        item.AttachmentList.Add(new Attachment(item, (string)v.Attribute("name"), Convert.FromBase64String(v.Value)));
                        break;
                    case "Field":
                        item.Fields[Convert.ToInt32((string)v.Attribute("tag"), 16)] = ReadValue(v);
                        break;
                    default:
                        item.Values[v.Name.LocalName] = ReadValue(v);
                        break;
                }
            }
            return item;
        }

        static object ReadValue(XElement v)
        {
            switch ((string)v.Attribute("type"))
            {
                case "int": return (int)v;
                case "bool": return (bool)v;
                case "date": return XmlConvert.ToDateTime(v.Value, XmlDateTimeSerializationMode.Local);
                case "bin": return Convert.FromBase64String(v.Value);
                case "strings": return v.Elements("v").Select(x => x.Value).ToArray();
                default: return v.Value;
            }
        }

        static XElement WriteValue(string name, object value)
        {
            XElement e = new XElement(name);
            if (value is int || value is bool)
                e.Add(new XAttribute("type", value is int ? "int" : "bool"), Convert.ToString(value, CultureInfo.InvariantCulture).ToLowerInvariant());
            else if (value is DateTime)
                e.Add(new XAttribute("type", "date"), XmlConvert.ToString((DateTime)value, "yyyy-MM-ddTHH:mm:ss"));
            else if (value is byte[])
                e.Add(new XAttribute("type", "bin"), Convert.ToBase64String((byte[])value));
            else if (value is string[])
                e.Add(new XAttribute("type", "strings"), ((string[])value).Select(s => new XElement("v", s)));
            else if (value is string)
                e.Value = (string)value;
            else
                return null;
            return e;
        }

        static XElement FieldElement(int tag, object value)
        {
            XElement e = WriteValue("Field", value);
            if (e != null)
                e.SetAttributeValue("tag", "0x" + tag.ToString("X8"));
            return e;
        }

        internal void Save()
        {
            XElement root = new XElement("Mailbox", new XAttribute("owner", OwnerName), new XAttribute("address", OwnerAddress),
                new XElement("Categories", Categories.Select(c => new XElement("Category", new XAttribute("name", c.Name), new XAttribute("color", c.Color)))),
                new XElement("NamedProps", namedProps.Select(p => new XElement("NamedProp",
                    new XAttribute("guid", p.Key.Split('|')[0]), new XAttribute("name", p.Key.Substring(p.Key.IndexOf('|') + 1)), new XAttribute("id", p.Value)))),
                Stores.Select(s => new XElement("Store", new XAttribute("name", s.Name), new XAttribute("id", s.StoreID), new XAttribute("rootId", s.Root.EntryID),
                    s.Root.Folders.Select(SaveFolder), s.Root.Items.Stored.Select(SaveItem), s.SearchFolders.Select(f => new XElement("SearchFolder", new XAttribute("name", f.Name),
                        new XAttribute("id", f.EntryID), new XAttribute("scope", f.SearchScope), new XAttribute("filter", f.SearchFilter),
                        new XAttribute("subfolders", f.SearchSubFolders))))));
            new XDocument(root).Save(Path);
        }

        XElement SaveFolder(MAPIFolder folder)
        {
            XElement e = new XElement("Folder", new XAttribute("name", folder.Name), new XAttribute("id", folder.EntryID),
                new XAttribute("type", (int)folder.DefaultItemType));
            string defaultName = DefaultFolderNumbers.Where(p => p.Value == folder.DefaultFolder).Select(p => p.Key).FirstOrDefault();
            if (defaultName != null)
                e.Add(new XAttribute("default", defaultName));
            if (folder.ViewXml != null)
                e.Add(new XElement("View", folder.ViewXml));
            e.Add(folder.Folders.Select(SaveFolder), folder.Items.Stored.Select(SaveItem));
            return e;
        }

        XElement SaveItem(OutlookItem item)
        {
            return new XElement("Item", new XAttribute("class", item.MessageClass), new XAttribute("id", item.EntryID),
                item.Values.Where(v => v.Key != "MessageClass").Select(v => WriteValue(v.Key, v.Value)),
                item.Recipients.Select(r => new XElement("Recipient", new XAttribute("type", r.Type), new XAttribute("name", r.Name ?? ""), new XAttribute("address", r.Address ?? ""))),
                item.AttachmentList.Select(a => new XElement("Attachment", new XAttribute("name", a.DisplayName ?? ""), Convert.ToBase64String(a.Data ?? new byte[0]))),
                item.Fields.Select(f => FieldElement(f.Key, f.Value)));
        }
    }

    /// <summary>
    /// One message store of the mailbox: its root folder, default folders and saved search folders.
    /// </summary>
    internal class MailStore
    {
        internal readonly Mailbox Mailbox;
        internal readonly string StoreID;
        internal readonly string Name;
        internal readonly MAPIFolder Root;
        internal readonly List<MAPIFolder> SearchFolders = new List<MAPIFolder>();

        internal MailStore(Mailbox mailbox, string name, string storeId, string rootId)
        {
            Mailbox = mailbox;
            Name = name;
            StoreID = storeId;
            Root = new MAPIFolder(this, null, name, 0, rootId);
        }

        /// <summary>
        /// A search folder: its items are the items under scope that meet filter (see Search), found again on each read.
        /// </summary>
        internal MAPIFolder AddSearchFolder(string name, string scope, string filter, bool subFolders, string entryId)
        {
            MAPIFolder folder = new MAPIFolder(this, null, name, 0, entryId)
            {
                IsSearchFolder = true, SearchScope = scope, SearchFilter = filter, SearchSubFolders = subFolders
            };
            SearchFolders.Add(folder);
            return folder;
        }

        internal MAPIFolder GetDefaultFolder(int olDefaultFolders)
        {
            return Mailbox.AllFolders().FirstOrDefault(f => f.Store == this && f.DefaultFolder == olDefaultFolders);
        }
    }

    /// <summary>
    /// A recipient of an item (Type: 1 To, 2 CC, 3 BCC).
    /// </summary>
    internal class MailRecipient
    {
        internal string Name;
        internal string Address;
        internal int Type;

        internal MailRecipient(string name, string address, int type)
        {
            Name = string.IsNullOrEmpty(name) ? address : name;
            Address = string.IsNullOrEmpty(address) ? name : address;
            Type = type;
        }
    }
}
