/*
 * Checks the list of local contacts built by ContactCacheList from the default Contacts folder.
 * The folder is opened through a Redemption RDOSession that shares Outlook's MAPI session. Four
 * contacts are created on the UI thread: one SMTP contact, one without an address, and two
 * Exchange-type ones, only one of which has an SMTP address registered in the add-in's lookup. The
 * test checks the names, the resolved addresses and the trailing "Unknown" entry, then deletes the
 * contacts.
 */
using System.Linq;
using Dorsaren.Domain.Info;
using Microsoft.Office.Interop.Outlook;
using Redemption;
using Xunit;

namespace Dorsaren.Tests.Rules
{
    /// <summary>
    /// The contact pane's list of local contacts: contacts without an e-mail address are left out, an Exchange
    /// address is given its known SMTP address, and "Unknown" comes last.
    /// </summary>
    [Collection("Addin")]
    public class ContactCacheTests
    {
        private readonly AddinHost host;

        public ContactCacheTests(AddinHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// Fields are set by name through Set. The entry id is null when there is no address;
        /// otherwise it is built from the name's hash so each contact gets its own.
        /// </summary>
        private ContactItem Contact(string name, string address, string type)
        {
            ContactItem contact = (ContactItem)host.Outlook.CreateItem(OlItemType.olContactItem);
            contact.Set("FullName", name);
            contact.Set("Email1Address", address);
            contact.Set("Email1AddressType", type);
            contact.Set("Email1EntryID", address == null ? null : "00" + name.GetHashCode().ToString("X8"));
            contact.Save();
            return contact;
        }

        [Fact]
        public void ContactsWithAnAddressAreListedWithTheirSmtpAddress()
        {
            host.Ui(() =>
            {
                // Only frank's Exchange address is registered, so gina's stays unresolved.
                host.Addin.SmtpAddressLookup.Add("/o=Zz/cn=frank", "frank@example.com");
                ContactItem[] contacts =
                {
                    Contact("Zz Erin", "erin@example.com", "SMTP"), Contact("Zz Nomail", null, null),
                    Contact("Zz Frank", "/o=Zz/cn=frank", "EX"), Contact("Zz Gina", "/o=Zz/cn=gina", "EX")
                };
                try
                {
                    RDOSession session = new RDOSession { MAPIOBJECT = host.Outlook.Session.MAPIOBJECT };
                    ContactCacheList list = ContactCacheList.GetContacts(session.GetDefaultFolder(rdoDefaultFolders.olFolderContacts));
                    ContactCacheMember[] members = list.Cast<ContactCacheMember>().ToArray();
                    // Only "Zz" names are compared, so other contacts in the folder don't matter;
                    // "Zz Nomail" is missing because it has no address.
                    Assert.Equal(new[] { "Zz Erin", "Zz Frank", "Zz Gina" }, members.Select(m => m.Name).Where(n => n.StartsWith("Zz")));
                    Assert.Equal("erin@example.com", list.Name("Zz Erin").Email.SmtpAddress);
                    Assert.Equal("frank@example.com", list.Name("Zz Frank").Email.SmtpAddress);
                    // With no registered SMTP address, gina's entry is expected to carry "gina",
                    // the last part of its Exchange address, as its prefetched address.
                    Assert.Equal("gina", list.Name("Zz Gina").Email.PreFetchedSmtpAddress);
                    // The extra "Unknown" entry is last and holds the very EmailAddress.EMPTY
                    // instance.
                    Assert.Equal("Unknown", members.Last().Name);
                    Assert.Same(EmailAddress.EMPTY, members.Last().Email);
                }
                finally
                {
                    foreach (ContactItem contact in contacts)
                    {
                        contact.Delete();
                        contact.Delete();
                    }
                }
            });
        }
    }
}
