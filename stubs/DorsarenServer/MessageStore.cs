// Stand-in for the Dorsaren web server: the messages mailed to its groups, with their tags, searched,
// read, tagged and deleted; status messages; a person's tag cloud in a group.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

namespace DorsarenServer
{
    /// <summary>
    /// The real server receives a group's messages by mail to the group's address; this one reads them
    /// at start from its data folder, messages/{group address}/{id}.eml, with the tags of each in
    /// messages/{group address}/tags.txt (one "id TAB tag, tag" line per tagged message).
    /// </summary>
    internal class MessageStore
    {
        private class Message
        {
            public string Id;
            public string Group;
            public string Eml;
            public string From;
            public string To;
            public string Cc;
            public string Subject;
            public string Body;
            public string ConversationId;
            public DateTime Date;
            public bool HasAttachments;
            public List<string> Tags = new List<string>();
        }

        /// <summary>The namespace of the add-in's SearchResults class (the search answer).</summary>
        private static readonly XNamespace SearchNs = "http://www.tagservice.example/dorsaren";
        private static readonly Regex Term = new Regex(@"(\w+):(""[^""]*""|\([^)]*\)|\[[^\]]*\]|\S+)|""([^""]*)""|\(([^)]*)\)|(\S+)");

        private readonly string folder;
        private readonly Store store;
        private readonly List<Message> messages = new List<Message>();

        public MessageStore(string dataFolder, Store store)
        {
            this.store = store;
            folder = dataFolder == null ? null : Path.Combine(dataFolder, "messages");
            if (folder == null || !Directory.Exists(folder))
            {
                return;
            }
            foreach (string dir in Directory.GetDirectories(folder))
            {
                string index = Path.Combine(dir, "tags.txt");
                Dictionary<string, string> tags = !File.Exists(index) ? new Dictionary<string, string>()
                    : File.ReadAllLines(index).Select(l => l.Split('\t')).Where(l => l.Length == 2).ToDictionary(l => l[0], l => l[1]);
                foreach (string file in Directory.GetFiles(dir, "*.eml"))
                {
                    Message m = Parse(Path.GetFileNameWithoutExtension(file), Path.GetFileName(dir), File.ReadAllText(file));
                    string t;
                    if (tags.TryGetValue(m.Id, out t))
                    {
                        m.Tags = SplitTags(t);
                    }
                    messages.Add(m);
                }
            }
        }

        /// <summary>groups/{g1;g2}/messages (search) and groups/{g}/messages/{id}[/tags].</summary>
        public bool Route(Call call, string[] p)
        {
            if (p.Length < 3 || !Program.Is(p[2], "messages"))
            {
                return false;
            }
            if (p.Length == 3 && call.Method == "GET")
            {
                Search(call, p[1].Split(';'));
                return true;
            }
            if (p.Length < 4)
            {
                return false;
            }
            if (!store.IsMember(p[1], call.User))
            {
                call.Reply(403);
                return true;
            }
            Message m = messages.FirstOrDefault(x => Program.Is(x.Group, p[1]) && x.Id == p[3]);
            if (m == null)
            {
                call.Reply(404);
            }
            else if (p.Length == 4 && call.Method == "GET")
            {
                call.Reply(200, m.Eml, "message/rfc822");
            }
            else if (p.Length == 4 && call.Method == "DELETE")
            {
                messages.Remove(m);
                if (folder != null)
                {
                    File.Delete(Path.Combine(folder, m.Group, m.Id + ".eml"));
                    WriteTags(m.Group);
                }
                call.Reply(200);
            }
            else if (p.Length == 5 && Program.Is(p[4], "tags") && call.Method == "PUT")
            {
                m.Tags = SplitTags(call.Query("replace"));
                WriteTags(m.Group);
                call.Reply(201);
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>A status message becomes a message of the group from the user, tagged #status.</summary>
        public void PostStatus(Call call, string user, string group)
        {
            if (!store.IsMember(group, user))
            {
                call.Reply(403);
                return;
            }
            group = store.Groups[group].Address;
            // The add-in form-encodes the text before it escapes it into the query.
            string text = WebUtility.UrlDecode(call.Query("status") ?? string.Empty);
            string id = Guid.NewGuid().ToString("N");
            string eml = "From: " + user + "\r\nTo: " + group + "\r\nSubject: " + Regex.Replace(text, @"\s+", " ")
                + "\r\nDate: " + DateTime.UtcNow.ToString("r", CultureInfo.InvariantCulture) + "\r\nMessage-ID: <" + id + "@dorsaren.stand-in>"
                + "\r\nContent-Type: text/plain; charset=utf-8\r\n\r\n" + text + "\r\n";
            Message m = Parse(id, group, eml);
            m.Tags.Add("#status");
            messages.Add(m);
            if (folder != null)
            {
                Directory.CreateDirectory(Path.Combine(folder, group));
                File.WriteAllText(Path.Combine(folder, group, id + ".eml"), eml);
                WriteTags(group);
            }
            call.Reply(201);
        }

        /// <summary>The tags of a person's messages in a group, most used first, as Term (count, text) elements.</summary>
        public void TagCloud(Call call, string person, string group)
        {
            if (!store.IsMember(group, call.User))
            {
                call.Reply(403);
                return;
            }
            int count;
            if (!int.TryParse(call.Query("count"), out count))
            {
                count = 30;
            }
            var terms = messages.Where(m => Program.Is(m.Group, group) && Contains(m.From, person)).SelectMany(m => m.Tags)
                .GroupBy(t => t, StringComparer.OrdinalIgnoreCase).OrderByDescending(g => g.Count()).Take(count);
            call.Reply(new XElement(Program.Ns + "Terms", terms.Select(g => new XElement(Program.Ns + "Term",
                new XElement(Program.Ns + "Count", g.Count()), new XElement(Program.Ns + "Text", g.Key)))));
        }

        public void RemoveGroup(string group)
        {
            messages.RemoveAll(m => Program.Is(m.Group, group));
            if (folder != null && Directory.Exists(Path.Combine(folder, group)))
            {
                Directory.Delete(Path.Combine(folder, group), true);
            }
        }

        /// <summary>
        /// q holds words and field:value terms (tag, sender, from, to, cc, searchDate, hasAttachments,
        /// isattachment), with NOT and OR; tags must all be on a message, one of optionalTags must be,
        /// none of excludeTags may be. Newest first; count limits the number. The add-in's status query
        /// (with count, without tags) is answered in the feed form its status reader expects.
        /// </summary>
        private void Search(Call call, string[] groups)
        {
            List<string> all = SplitTags(call.Query("tags"));
            List<string> any = SplitTags(call.Query("optionalTags"));
            List<string> none = SplitTags(call.Query("excludeTags"));
            IEnumerable<Message> found = messages
                .Where(m => groups.Contains(m.Group, StringComparer.OrdinalIgnoreCase) && store.IsMember(m.Group, call.User))
                .Where(m => all.All(t => HasTag(m, t)) && (any.Count == 0 || any.Any(t => HasTag(m, t))) && !none.Any(t => HasTag(m, t)))
                .Where(m => Matches(m, call.Query("q") ?? string.Empty))
                .OrderByDescending(m => m.Date);
            int count;
            if (int.TryParse(call.Query("count"), out count))
            {
                found = found.Take(count);
            }
            List<Message> list = found.ToList();
            if (call.Query("tags") == null)
            {
                call.Reply(new XElement(Program.Ns + "SearchResults", new XElement(Program.Ns + "link", new XAttribute("href", call.Url)),
                    list.Select(m => MessageElement(Program.Ns, call, m))));
                return;
            }
            call.Reply(new XElement(SearchNs + "SearchResults", new XAttribute("href", call.Url),
                new XElement(SearchNs + "totalResults", list.Count),
                new XElement(SearchNs + "startIndex", 1),
                new XElement(SearchNs + "itemsPerPage", list.Count),
                list.Select(m => MessageElement(SearchNs, call, m))));
        }

        private static XElement MessageElement(XNamespace ns, Call call, Message m)
        {
            string href = call.Root + "/groups/" + m.Group + "/messages/" + Uri.EscapeDataString(m.Id);
            string digest = Regex.Replace(m.Body, @"\s+", " ").Trim();
            return new XElement(ns + "Message", new XAttribute("href", href),
                ns == SearchNs ? null : new XElement(ns + "link", new XAttribute("href", href)),
                new XElement(ns + "From", m.From),
                new XElement(ns + "To", m.To),
                new XElement(ns + "Date", XmlConvert.ToString(m.Date, XmlDateTimeSerializationMode.Utc)),
                new XElement(ns + "Subject", m.Subject),
                new XElement(ns + "BodyDigest", digest.Length > 200 ? digest.Substring(0, 200) : digest),
                new XElement(ns + "Tags", string.Join(", ", m.Tags)),
                new XElement(ns + "ConversationID", m.ConversationId),
                new XElement(ns + "HasAttachments", m.HasAttachments),
                new XElement(ns + "IsAttachment", false));
        }

        private static bool Matches(Message m, string query)
        {
            bool any = false;
            bool all = true;
            bool not = false;
            foreach (Match t in Term.Matches(query))
            {
                string word = t.Groups[5].Value;
                if (word == "OR")
                {
                    any |= all;
                    all = true;
                    continue;
                }
                if (word == "NOT")
                {
                    not = true;
                    continue;
                }
                bool hit = t.Groups[1].Success ? Field(m, t.Groups[1].Value, t.Groups[2].Value.Trim('"', '(', ')', '[', ']'), t.Value)
                    : t.Groups[4].Success ? Matches(m, t.Groups[4].Value)
                    : Contains(m.Subject + "\n" + m.Body + "\n" + m.From + "\n" + m.To, t.Groups[3].Success ? t.Groups[3].Value : word);
                all &= hit != not;
                not = false;
            }
            return any || all;
        }

        private static bool Field(Message m, string name, string value, string term)
        {
            switch (name.ToLowerInvariant())
            {
                case "tag":
                    return HasTag(m, value);
                case "sender":
                case "from":
                    return Contains(m.From, value);
                case "to":
                    return Contains(m.To, value);
                case "cc":
                    return Contains(m.Cc, value);
                case "hasattachments":
                    return m.HasAttachments == Program.Is(value, "true");
                case "isattachment":
                    // Messages only: no attachment is kept as an item of its own.
                    return !Program.Is(value, "true");
                case "searchdate":
                    string[] range = Regex.Split(value, " TO ");
                    return m.Date >= ParseDate(range[0]) && m.Date <= ParseDate(range[range.Length - 1]);
                default:
                    return Contains(m.Subject + "\n" + m.Body, term);
            }
        }

        private static bool HasTag(Message m, string tag)
        {
            return m.Tags.Contains(tag, StringComparer.OrdinalIgnoreCase);
        }

        private static bool Contains(string text, string part)
        {
            return text != null && text.IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private static List<string> SplitTags(string tags)
        {
            return (tags ?? string.Empty).Split(',', ';').Select(t => t.Trim()).Where(t => t.Length > 0)
                .Distinct(StringComparer.OrdinalIgnoreCase).ToList();
        }

        private void WriteTags(string group)
        {
            if (folder != null)
            {
                File.WriteAllLines(Path.Combine(folder, group, "tags.txt"), messages.Where(m => Program.Is(m.Group, group) && m.Tags.Count > 0)
                    .Select(m => m.Id + "\t" + string.Join(", ", m.Tags)));
            }
        }

        /// <summary>Reads the headers the answers need and the plain text body (of the first text/plain part).</summary>
        private static Message Parse(string id, string group, string eml)
        {
            string text = eml.Replace("\r\n", "\n");
            int split = text.IndexOf("\n\n", StringComparison.Ordinal);
            string body = split < 0 ? string.Empty : text.Substring(split + 2);
            var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string last = null;
            foreach (string line in (split < 0 ? text : text.Substring(0, split)).Split('\n'))
            {
                int colon = line.IndexOf(':');
                if (last != null && (line.StartsWith(" ") || line.StartsWith("\t")))
                {
                    headers[last] += " " + line.Trim();
                }
                else if (colon > 0)
                {
                    last = line.Substring(0, colon).Trim();
                    headers[last] = line.Substring(colon + 1).Trim();
                }
            }
            Func<string, string> header = n => headers.ContainsKey(n) ? headers[n] : null;
            Match boundary = Regex.Match(header("Content-Type") ?? string.Empty, @"boundary=""?([^"";]+)", RegexOptions.IgnoreCase);
            bool attachments = false;
            if (boundary.Success)
            {
                string[] parts = body.Split(new[] { "--" + boundary.Groups[1].Value }, StringSplitOptions.None);
                attachments = parts.Any(x => Regex.IsMatch(x, @"^Content-Disposition:\s*attachment", RegexOptions.Multiline | RegexOptions.IgnoreCase));
                string plain = parts.FirstOrDefault(x => Regex.IsMatch(x, @"^Content-Type:\s*text/plain", RegexOptions.Multiline | RegexOptions.IgnoreCase));
                body = plain == null || plain.IndexOf("\n\n", StringComparison.Ordinal) < 0 ? string.Empty
                    : plain.Substring(plain.IndexOf("\n\n", StringComparison.Ordinal) + 2);
            }
            string thread = (header("References") ?? header("In-Reply-To") ?? header("Message-ID") ?? id).Trim().Split(' ')[0];
            return new Message
            {
                Id = id,
                Group = group,
                Eml = eml,
                From = header("From"),
                To = header("To"),
                Cc = header("Cc"),
                Subject = header("Subject") ?? string.Empty,
                Body = body,
                ConversationId = thread,
                Date = ParseDate(header("Date")),
                HasAttachments = attachments
            };
        }

        /// <summary>An RFC 2822 mail date or an XML date, as UTC; now when there is none.</summary>
        private static DateTime ParseDate(string date)
        {
            DateTimeOffset parsed;
            string plain = Regex.Replace(Regex.Replace(date ?? string.Empty, @"\(.*\)", string.Empty).Trim(), @"([+-]\d\d)(\d\d)$", "$1:$2");
            return DateTimeOffset.TryParse(plain, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out parsed)
                ? parsed.UtcDateTime : DateTime.UtcNow;
        }
    }
}
