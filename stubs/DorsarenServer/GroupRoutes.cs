// Stand-in for the Dorsaren web server: groups, their members, invites and tags, and a user's groups.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace DorsarenServer
{
    /// <summary>
    /// Roles are the add-in's names (ADMIN, MANAGER, MEMBER). Admins and managers change members and
    /// invites, admins change and delete the group; whoever makes a group is its admin; an invited user
    /// joins by putting themselves as a member; a group keeps at least one admin (409 otherwise).
    /// </summary>
    internal class GroupRoutes
    {
        private static readonly XNamespace Ns = Program.Ns;
        private readonly Store store;
        private readonly MessageStore messages;

        public GroupRoutes(Store store, MessageStore messages)
        {
            this.store = store;
            this.messages = messages;
        }

        /// <summary>groups/{g}, groups/{g}/tags, groups/{g}/members[/{u}], groups/{g}/invites[/{u}].</summary>
        public bool Route(Call call, string[] p)
        {
            Store.GroupRecord group;
            store.Groups.TryGetValue(p[1], out group);
            string what = p.Length > 2 ? p[2] : null;
            if (p.Length == 2)
            {
                return PutOrDeleteGroup(call, p[1], group);
            }
            if (group == null && (Program.Is(what, "tags") || Program.Is(what, "members") || Program.Is(what, "invites")))
            {
                call.Reply(call.Method == "DELETE" ? 403 : 404);
                return true;
            }
            if (p.Length == 3 && Program.Is(what, "tags"))
            {
                if (!store.IsMember(group.Address, call.User))
                {
                    call.Reply(403);
                    return true;
                }
                return Program.ServeResource(call, group.Tags, r => group.Tags = r);
            }
            if (p.Length == 3 && Program.Is(what, "members") && call.Method == "GET")
            {
                call.Reply(new XElement(Ns + "GroupMembers", new XAttribute("href", call.Url),
                    group.Members.Select(m => Member(m.Key, m.Value, null))));
                return true;
            }
            if (p.Length == 3 && Program.Is(what, "invites") && call.Method == "GET")
            {
                call.Reply(new XElement(Ns + "GroupInvites", group.Invites.Select(i => Invite(i.Key, i.Value))));
                return true;
            }
            if (p.Length == 4 && Program.Is(what, "members"))
            {
                return PutOrDeleteMember(call, group, p[3]);
            }
            if (p.Length == 4 && Program.Is(what, "invites"))
            {
                return PutOrDeleteInvite(call, group, p[3]);
            }
            return false;
        }

        public void UserGroups(Call call, string user)
        {
            call.Reply(new XElement(Ns + "UserGroups", new XAttribute("href", call.Url),
                store.Groups.Values.Where(g => g.Members.ContainsKey(user)).Select(g => new XElement(Ns + "UserGroup",
                    new XAttribute("role", g.Members[user]),
                    new XElement(Ns + "Group", new XAttribute("href", GroupUrl(call, g)),
                        new XElement(Ns + "Name", g.Name),
                        new XElement(Ns + "Email", new XAttribute("href", "mailto:" + g.Address)),
                        new XElement(Ns + "SearchUri", new XAttribute("template", GroupUrl(call, g) + "/messages?q={searchTerms}")),
                        new XElement(Ns + "GroupTags", new XAttribute("href", GroupUrl(call, g) + "/tags")))))));
        }

        private static string GroupUrl(Call call, Store.GroupRecord group)
        {
            return call.Root + "/dorsaren.aspx/groups/" + Uri.EscapeDataString(group.Address);
        }

        private bool PutOrDeleteGroup(Call call, string address, Store.GroupRecord group)
        {
            if (call.Method == "DELETE")
            {
                // 403 also stands for "already deleted", as the add-in reads it.
                if (group == null || !IsAdmin(group.Members, call.User))
                {
                    call.Reply(403);
                    return true;
                }
                store.Groups.Remove(address);
                messages.RemoveGroup(address);
                store.Save();
                call.Reply(204);
                return true;
            }
            if (call.Method != "PUT")
            {
                return false;
            }
            string name = (string)call.BodyXml().Element(Ns + "Name") ?? address;
            bool createOnly = call.Header("If-None-Match") != null;
            int status;
            if (group == null)
            {
                status = !createOnly ? 404 : NameTaken(name, address) ? 409 : 201;
            }
            else
            {
                status = createOnly ? 412 : !IsAdmin(group.Members, call.User) ? 403 : NameTaken(name, address) ? 409 : 204;
            }
            if (status == 201)
            {
                group = new Store.GroupRecord { Address = address };
                group.Members[call.User] = "ADMIN";
                store.Groups[address] = group;
            }
            if (status == 201 || status == 204)
            {
                group.Name = name;
                store.Save();
            }
            call.Reply(status);
            return true;
        }

        private bool NameTaken(string name, string address)
        {
            return store.Groups.Values.Any(g => Program.Is(g.Name, name) && !Program.Is(g.Address, address));
        }

        private bool PutOrDeleteMember(Call call, Store.GroupRecord group, string user)
        {
            bool self = Program.Is(user, call.User);
            bool manager = IsManager(group.Members, call.User);
            string role;
            bool member = group.Members.TryGetValue(user, out role);
            if (call.Method == "DELETE")
            {
                int status = !member || !(manager || self) ? 403 : LastAdmin(group, user) ? 409 : 204;
                if (status == 204)
                {
                    group.Members.Remove(user);
                    store.Save();
                }
                call.Reply(status);
                return true;
            }
            if (call.Method != "PUT")
            {
                return false;
            }
            XElement body = call.BodyXml();
            string newRole = (string)body.Attribute("role") ?? "MEMBER";
            string code = (string)body.Attribute("inviteCode");
            Store.Invite invite;
            bool joining = self && group.Invites.TryGetValue(user, out invite) && (string.IsNullOrEmpty(code) || code == invite.Code);
            if (!manager && !joining)
            {
                call.Reply(403);
                return true;
            }
            if (!store.Accounts.ContainsKey(user))
            {
                // The add-in reads this as "no Dorsaren account".
                call.Reply(404);
                return true;
            }
            if (joining && !manager)
            {
                newRole = group.Invites[user].Role;
            }
            if (member && !IsAdmin(newRole) && LastAdmin(group, user))
            {
                call.Reply(409);
                return true;
            }
            group.Members[user] = newRole;
            group.Invites.Remove(user);
            store.Save();
            call.Reply(member ? 204 : 201);
            return true;
        }

        private bool PutOrDeleteInvite(Call call, Store.GroupRecord group, string user)
        {
            bool manager = IsManager(group.Members, call.User);
            if (call.Method == "DELETE")
            {
                // 403 also stands for "already deleted", as the add-in reads it.
                bool allowed = group.Invites.ContainsKey(user) && (manager || Program.Is(user, call.User));
                if (allowed)
                {
                    group.Invites.Remove(user);
                    store.Save();
                }
                call.Reply(allowed ? 204 : 403);
                return true;
            }
            if (call.Method != "PUT")
            {
                return false;
            }
            XElement member = call.BodyXml().Element(Ns + "Member");
            if (!manager)
            {
                call.Reply(403);
                return true;
            }
            if (group.Invites.ContainsKey(user) || group.Members.ContainsKey(user))
            {
                call.Reply(409);
                return true;
            }
            var invite = new Store.Invite
            {
                Role = (member == null ? null : (string)member.Attribute("role")) ?? "MEMBER",
                Code = Guid.NewGuid().ToString("N"),
                Date = DateTime.UtcNow,
                Expires = DateTime.UtcNow.AddDays(14)
            };
            group.Invites[user] = invite;
            store.Save();
            call.Reply(201, Invite(user, invite).ToString(SaveOptions.DisableFormatting), "application/xml; charset=utf-8");
            return true;
        }

        private XElement Invite(string user, Store.Invite invite)
        {
            return new XElement(Ns + "GroupInvite",
                Member(user, invite.Role, invite.Code),
                new XElement(Ns + "InviteDate", XmlConvert.ToString(invite.Date, XmlDateTimeSerializationMode.Utc)),
                new XElement(Ns + "Expires", XmlConvert.ToString(invite.Expires, XmlDateTimeSerializationMode.Utc)));
        }

        /// <summary>A Member element; its account status tells whether the user has signed in yet.</summary>
        private XElement Member(string user, string role, string inviteCode)
        {
            string password;
            string status = !store.Accounts.TryGetValue(user, out password) ? "NONE" : password == null ? "INACTIVE" : "ACTIVE";
            return new XElement(Ns + "Member", new XAttribute("role", role),
                inviteCode == null ? null : new XAttribute("inviteCode", inviteCode),
                new XAttribute("accountStatus", status),
                new XElement(Ns + "UserName", new XAttribute("href", "mailto:" + user)));
        }

        private static bool IsAdmin(string role)
        {
            return role != null && role.IndexOf("ADMIN", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private static bool IsAdmin(Dictionary<string, string> members, string user)
        {
            string role;
            return members.TryGetValue(user, out role) && IsAdmin(role);
        }

        private static bool IsManager(Dictionary<string, string> members, string user)
        {
            string role;
            return members.TryGetValue(user, out role) && (IsAdmin(role) || role.IndexOf("MANAGER", StringComparison.OrdinalIgnoreCase) >= 0);
        }

        private static bool LastAdmin(Store.GroupRecord group, string user)
        {
            return IsAdmin(group.Members, user) && group.Members.Values.Count(IsAdmin) == 1;
        }
    }
}
