// Stand-in for the Dorsaren web server, which can't be had: a small HTTP server on 127.0.0.1 that
// answers the requests the add-in's WebServiceProxy sends (tag configuration and group tags with ETags,
// groups, members, invites, group messages and their tags, status messages, alerts, accounts, sign-in,
// the update check and licence activation, which it always refuses), keeping what it is sent.
//
//     mono DorsarenServer.exe <port> [dataFolder]
//
// The add-in's server address is then http://127.0.0.1:<port>/ . Without a data folder everything is
// kept in memory only. With one, it is kept there (server.xml), group messages are read from
// messages/<group address>/*.eml with their tags in messages/<group address>/tags.txt, and
// ClientUpdateCheck.xml is served from it.
//
// Sign-in: the first Basic sign-in of an account name sets that account's password (creating the
// account when it does not exist yet, or claiming one made by the account-creation call, which carries
// no password); every later sign-in of that name must give the same password.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace DorsarenServer
{
    internal static class Program
    {
        /// <summary>The namespace of the add-in's serialized group, member, invite and alert classes.</summary>
        public static readonly XNamespace Ns = "http://www.zaltefen.net/dorsaren";

        private static string dataFolder;
        private static Store store;
        private static MessageStore messages;
        private static GroupRoutes groups;

        public static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: DorsarenServer.exe <port> [dataFolder]");
                return 2;
            }
            if (args.Length > 1)
            {
                dataFolder = Path.GetFullPath(args[1]);
                Directory.CreateDirectory(dataFolder);
            }
            store = new Store(dataFolder);
            messages = new MessageStore(dataFolder, store);
            groups = new GroupRoutes(store, messages);

            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("Dorsaren server stand-in at http://127.0.0.1:{0}/ (data: {1})", port, dataFolder ?? "in memory only");
            while (true)
            {
                var call = new Call(listener.GetContext());
                try
                {
                    Dispatch(call);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                    try
                    {
                        call.Reply(500, e.Message, "text/plain");
                    }
                    catch (Exception)
                    {
                        // The answer was already under way; the client sees the broken connection.
                    }
                }
            }
        }

        public static bool Is(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        private static void Dispatch(Call call)
        {
            string[] p = call.Path;
            int at = Array.FindIndex(p, s => Is(s, "dorsaren.aspx") || Is(s, "dorsaren2.aspx"));
            string last = p.Length > 0 ? p[p.Length - 1] : string.Empty;
            // What comes after the .aspx segment is the resource; a path without one is a message href
            // the server gave out ({root}/groups/{group}/messages/{id}).
            string[] resource = p.Skip(at + 1).ToArray();
            if (at >= 0 && Is(p[at], "dorsaren2.aspx"))
            {
                Unauthenticated(call, resource);
            }
            else if (Is(last, "ClientUpdateCheck.xml") && call.Method == "GET")
            {
                string file = dataFolder == null ? null : Path.Combine(dataFolder, "ClientUpdateCheck.xml");
                if (file == null || !File.Exists(file))
                {
                    call.Reply(404);
                }
                else
                {
                    call.Reply(200, File.ReadAllText(file), "application/xml; charset=utf-8");
                }
            }
            else if (!SignIn(call))
            {
                call.Reply(401);
            }
            else if (Is(last, "VerifyConnection.aspx") && call.Method == "GET")
            {
                call.Reply(200, "OK", "text/plain");
            }
            else if (!Authenticated(call, resource))
            {
                call.Reply(404);
            }
        }

        private static bool SignIn(Call call)
        {
            string header = call.Header("Authorization");
            if (header == null || !header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            string pair;
            try
            {
                pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim()));
            }
            catch (FormatException)
            {
                return false;
            }
            int colon = pair.IndexOf(':');
            if (colon <= 0)
            {
                return false;
            }
            string name = pair.Substring(0, colon);
            string password = pair.Substring(colon + 1);
            string known;
            if (store.Accounts.TryGetValue(name, out known) && known != null)
            {
                if (known != password)
                {
                    return false;
                }
            }
            else
            {
                store.Accounts[name] = password;
                store.Save();
                Console.WriteLine("account {0}: password set at its first sign-in", name);
            }
            call.User = name;
            return true;
        }

        private static void Unauthenticated(Call call, string[] p)
        {
            if (p.Length == 2 && Is(p[0], "users") && call.Method == "HEAD")
            {
                call.Reply(store.Accounts.ContainsKey(p[1]) ? 200 : 404);
            }
            else if (p.Length == 2 && Is(p[0], "users") && call.Method == "PUT")
            {
                if (store.Accounts.ContainsKey(p[1]))
                {
                    call.Reply(409);
                    return;
                }
                store.Accounts[p[1]] = null;
                store.Save();
                call.Reply(201);
            }
            else if (p.Length == 2 && Is(p[0], "license") && Is(p[1], "activate") && call.Method == "POST")
            {
                // No licence is ever issued: every key is refused as not found, the add-in's "invalid code".
                call.Reply(404, "Licence activation is refused.", "text/plain");
            }
            else
            {
                call.Reply(404);
            }
        }

        private static bool Authenticated(Call call, string[] p)
        {
            if (p.Length >= 3 && Is(p[0], "users"))
            {
                string user = p[1];
                if (p.Length == 3 && Is(p[2], "config"))
                {
                    Store.Resource config;
                    store.Configs.TryGetValue(user, out config);
                    return ServeResource(call, config, r => store.Configs[user] = r);
                }
                if (p.Length == 3 && Is(p[2], "groups") && call.Method == "GET")
                {
                    groups.UserGroups(call, user);
                    return true;
                }
                if (p.Length == 5 && Is(p[2], "groups") && Is(p[4], "status") && call.Method == "POST")
                {
                    messages.PostStatus(call, user, p[3]);
                    return true;
                }
                if (p.Length == 5 && Is(p[2], "groups") && Is(p[4], "tags") && call.Method == "GET")
                {
                    messages.TagCloud(call, user, p[3]);
                    return true;
                }
                if (Is(p[2], "subscriptions"))
                {
                    return Subscriptions(call, store.SubscriptionsOf(user), p);
                }
                return false;
            }
            return p.Length >= 2 && Is(p[0], "groups") && (groups.Route(call, p) || messages.Route(call, p));
        }

        /// <summary>
        /// A body kept as it is sent, with ETags: a GET with a matching If-None-Match gets 304, a PUT
        /// with a stale If-Match or with If-None-Match matching what is there (* matches anything) gets
        /// 412; a PUT answers 201 with the new ETag.
        /// </summary>
        public static bool ServeResource(Call call, Store.Resource current, Action<Store.Resource> keep)
        {
            string ifMatch = call.Header("If-Match");
            string ifNoneMatch = call.Header("If-None-Match");
            if (call.Method == "GET")
            {
                if (current == null)
                {
                    call.Reply(404);
                    return true;
                }
                call.SetETag(current.ETag);
                if (ifNoneMatch != null && SameETag(ifNoneMatch, current.ETag))
                {
                    call.Reply(304);
                }
                else
                {
                    call.Reply(200, current.Body, "application/xml; charset=utf-8");
                }
                return true;
            }
            if (call.Method != "PUT")
            {
                return false;
            }
            if ((ifMatch != null && (current == null || !SameETag(ifMatch, current.ETag)))
                || (ifNoneMatch != null && current != null && SameETag(ifNoneMatch, current.ETag)))
            {
                call.Reply(412);
                return true;
            }
            var next = new Store.Resource { Body = call.Body(), ETag = Store.NewETag() };
            keep(next);
            store.Save();
            call.SetETag(next.ETag);
            call.Reply(201);
            return true;
        }

        private static bool SameETag(string header, string etag)
        {
            return header.Split(',').Select(h => h.Trim()).Any(h => h == "*" || Unquote(h) == Unquote(etag));
        }

        private static string Unquote(string etag)
        {
            return (etag.StartsWith("W/") ? etag.Substring(2) : etag).Trim('"');
        }

        private static bool Subscriptions(Call call, Dictionary<string, string> list, string[] p)
        {
            if (p.Length == 3 && call.Method == "GET")
            {
                call.Reply(new XElement(Ns + "Subscriptions", list.Values.Select(XElement.Parse)));
            }
            else if (p.Length == 4 && Is(p[3], "batch") && call.Method == "POST")
            {
                // Each Operation carries its type and the alert it is about; only deletes are sent.
                foreach (XElement op in call.BodyXml().DescendantsAndSelf().Where(e => e.Name.LocalName == "Operation"))
                {
                    string type = op.Attributes().Where(a => Is(a.Name.LocalName, "type")).Select(a => a.Value)
                        .Concat(op.Elements().Where(e => Is(e.Name.LocalName, "type")).Select(e => e.Value)).FirstOrDefault();
                    XElement name = op.Descendants().FirstOrDefault(e => e.Name.LocalName == "Name");
                    if (Is(type, "delete") && name != null)
                    {
                        list.Remove(name.Value);
                    }
                }
                store.Save();
                call.Reply(200);
            }
            else if (p.Length == 4 && call.Method == "PUT")
            {
                if (list.ContainsKey(p[3]))
                {
                    call.Reply(409);
                    return true;
                }
                list[p[3]] = call.BodyXml().ToString(SaveOptions.DisableFormatting);
                store.Save();
                call.Reply(201);
            }
            else
            {
                return false;
            }
            return true;
        }
    }
}
