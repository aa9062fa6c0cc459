// Stand-in for the Dorsaren web server: what it keeps (accounts, tag configurations, groups, alerts),
// in memory and, when a data folder is given, in its file server.xml.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace DorsarenServer
{
    /// <summary>
    /// Accounts, per-user configurations, groups with their members and invites, and per-user alert
    /// subscriptions are all held in case-insensitive dictionaries. They are read from server.xml
    /// in the given folder when that file exists. They are written back only when Save is called,
    /// where an account without a password gets no password attribute and so reloads as null, and a
    /// group without a name is saved under its address. SubscriptionsOf creates a user's alert
    /// table on first use, and NewETag returns a fresh quoted tag of 16 hex digits.
    /// </summary>
    internal class Store
    {
        /// <summary>A body kept as it was sent, with the ETag of its version.</summary>
        public class Resource
        {
            public string Body;
            public string ETag;
        }

        public class Invite
        {
            public string Role;
            public string Code;
            public DateTime Date;
            public DateTime Expires;
        }

        public class GroupRecord
        {
            public string Address;
            public string Name;
            public Resource Tags;
            public readonly Dictionary<string, string> Members = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            public readonly Dictionary<string, Invite> Invites = new Dictionary<string, Invite>(StringComparer.OrdinalIgnoreCase);
        }

        private readonly string file;

        /// <summary>Account name to password; null until the account's first sign-in.</summary>
        public readonly Dictionary<string, string> Accounts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public readonly Dictionary<string, Resource> Configs = new Dictionary<string, Resource>(StringComparer.OrdinalIgnoreCase);
        public readonly Dictionary<string, GroupRecord> Groups = new Dictionary<string, GroupRecord>(StringComparer.OrdinalIgnoreCase);
        /// <summary>User to alert name to the alert's XML as it was sent.</summary>
        public readonly Dictionary<string, Dictionary<string, string>> Subscriptions = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

        public Store(string folder)
        {
            file = folder == null ? null : Path.Combine(folder, "server.xml");
            if (file == null || !File.Exists(file))
            {
                return;
            }
            XElement root = XElement.Load(file);
            foreach (XElement e in root.Elements("Account"))
            {
                Accounts[(string)e.Attribute("name")] = (string)e.Attribute("password");
            }
            foreach (XElement e in root.Elements("Config"))
            {
                Configs[(string)e.Attribute("user")] = new Resource { Body = e.Value, ETag = (string)e.Attribute("etag") };
            }
            foreach (XElement e in root.Elements("Group"))
            {
                var group = new GroupRecord { Address = (string)e.Attribute("address"), Name = (string)e.Attribute("name") };
                XElement tags = e.Element("Tags");
                if (tags != null)
                {
                    group.Tags = new Resource { Body = tags.Value, ETag = (string)tags.Attribute("etag") };
                }
                foreach (XElement m in e.Elements("Member"))
                {
                    group.Members[(string)m.Attribute("name")] = (string)m.Attribute("role");
                }
                foreach (XElement i in e.Elements("Invite"))
                {
                    group.Invites[(string)i.Attribute("name")] = new Invite
                    {
                        Role = (string)i.Attribute("role"),
                        Code = (string)i.Attribute("code"),
                        Date = (DateTime)i.Attribute("date"),
                        Expires = (DateTime)i.Attribute("expires")
                    };
                }
                Groups[group.Address] = group;
            }
            foreach (XElement e in root.Elements("Subscription"))
            {
                SubscriptionsOf((string)e.Attribute("user"))[(string)e.Attribute("name")] = e.Value;
            }
        }

        public Dictionary<string, string> SubscriptionsOf(string user)
        {
            Dictionary<string, string> list;
            if (!Subscriptions.TryGetValue(user, out list))
            {
                list = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                Subscriptions[user] = list;
            }
            return list;
        }

        public bool IsMember(string group, string user)
        {
            GroupRecord record;
            return Groups.TryGetValue(group, out record) && record.Members.ContainsKey(user);
        }

        public static string NewETag()
        {
            return "\"" + Guid.NewGuid().ToString("N").Substring(0, 16) + "\"";
        }

        /// <summary>Writes everything to server.xml in the data folder; nothing without one.</summary>
        public void Save()
        {
            if (file == null)
            {
                return;
            }
            var root = new XElement("DorsarenServer",
                Accounts.Select(a => new XElement("Account", new XAttribute("name", a.Key),
                    a.Value == null ? null : new XAttribute("password", a.Value))),
                Configs.Select(c => new XElement("Config", new XAttribute("user", c.Key), new XAttribute("etag", c.Value.ETag), c.Value.Body)),
                Groups.Values.Select(g => new XElement("Group", new XAttribute("address", g.Address), new XAttribute("name", g.Name ?? g.Address),
                    g.Tags == null ? null : new XElement("Tags", new XAttribute("etag", g.Tags.ETag), g.Tags.Body),
                    g.Members.Select(m => new XElement("Member", new XAttribute("name", m.Key), new XAttribute("role", m.Value))),
                    g.Invites.Select(i => new XElement("Invite", new XAttribute("name", i.Key), new XAttribute("role", i.Value.Role),
                        new XAttribute("code", i.Value.Code), new XAttribute("date", i.Value.Date), new XAttribute("expires", i.Value.Expires))))),
                Subscriptions.SelectMany(u => u.Value.Select(s => new XElement("Subscription",
                    new XAttribute("user", u.Key), new XAttribute("name", s.Key), s.Value))));
            root.Save(file);
        }
    }
}
