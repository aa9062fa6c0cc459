/*
 * Covers three separate add-in checks against the shared host. The hotkey theory selects a known
 * Inbox mail and fires the configured shortcut through ExplorerWindow.OnShortcutKey. It then waits
 * until the window that action controls changes visibility, and undoes it afterwards. The version
 * theory compares the running assembly's version with an offered one through UpdateCheck. The
 * licence theory saves a minimal licence file, initialises a MailManager against a stub licence
 * server that always answers unpaid, deletes the file and checks the edition, the demo state and
 * whether the server was asked.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Dorsaren.Domain.Config;
using Dorsaren.Domain.License;
using Dorsaren.Domain.Mailer;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace Dorsaren.Tests.Rules
{
    /// <summary>
    /// Each configured hotkey reaches its own action; the update check's version comparison; the licence check
    /// refusing a stored licence that does not verify, and a reactivation the licence server answers "unpaid".
    /// </summary>
    [Collection("Addin")]
    public class HotkeyAndVersionTests
    {
        private readonly AddinHost host;

        public HotkeyAndVersionTests(AddinHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// One case per configurable shortcut; the finally block undoes what each one opens.
        /// </summary>
        [Theory]
        [InlineData("Filter")]
        [InlineData("QuickSearch")]
        [InlineData("Conversation")]
        public void HotkeyRunsItsOwnAction(string hotkey)
        {
            // The Inbox must hold a mail whose subject contains this text; First throws otherwise.
            MailItem mail = host.Mails(host.Folder(OlDefaultFolders.olFolderInbox), null).First(m => m.Subject.Contains("Q3 planning"));
            host.Select(host.Folder(OlDefaultFolders.olFolderInbox), mail);
            // Picks, per hotkey, how its effect is observed: any filter form visible, the
            // quick-search form visible, or any reader form open.
            Func<bool> shown = hotkey == "Filter" ? () => host.Windows<Forms.Filter.ADXFilterForm>().Any(f => f.Visible)
                : hotkey == "QuickSearch" ? () => host.Addin.SearchForm.Visible
                : (Func<bool>)(() => host.Windows<Forms.Reader.ReaderForm>().Any());
            KeyboardShortcuts shortcuts = host.Ui(() => host.Addin.KeyboardShortcuts);
            // The keys come from the add-in's current shortcut settings, so the test follows
            // whatever binding is configured rather than a fixed key.
            Keys keys = (hotkey == "Filter" ? shortcuts.AdxKeyFilter : hotkey == "QuickSearch" ? shortcuts.AdxKeyQuickSearch : shortcuts.AdxKeyConversation).Keys;
            // The wait below asserts that the observed state differs from this starting value, so
            // it holds whichever way the action toggles.
            bool before = host.Ui(shown);
            try
            {
                host.Ui(() => ExplorerWindow.OnShortcutKey(new KeyEventArgs(keys)));
                Assert.True(host.WaitFor(() => shown() != before));
            }
            finally
            {
                // The filter shortcut is pressed a second time to take the filter form away; the
                // search form and reader forms are closed directly below.
                if (hotkey == "Filter")
                    host.Ui(() => ExplorerWindow.OnShortcutKey(new KeyEventArgs(keys)));
                host.Ui(() =>
                {
                    host.Addin.SearchForm.Hide();
                    foreach (Form reader in host.Windows<Forms.Reader.ReaderForm>())
                        reader.Close();
                });
            }
        }

        /// <summary>
        /// Only a far higher version counts as an update; the same version, text that is not a
        /// version, and an empty string do not.
        /// </summary>
        [Theory]
        [InlineData("999.0.0.0", true)]
        [InlineData("current", false)]
        [InlineData("not a version", false)]
        [InlineData("", false)]
        public void UpdateIsAvailableOnlyForANewerVersion(string offered, bool available)
        {
            string current = typeof(AddinModule).Assembly.GetName().Version.ToString();
            // "current" is replaced by the real assembly version, so the equal case does not
            // depend on the build number.
            Assert.Equal(available, new UpdateCheck { ClientVersion = offered == "current" ? current : offered }.UpdateAvailable);
        }

        /// <summary>
        /// A stored licence that does not verify keeps the Standard edition and skips the trial; with an activation
        /// code the add-in asks the licence server again, and an "unpaid" answer changes nothing.
        /// </summary>
        [Theory]
        [InlineData("")]
        [InlineData("6F9619FF-8B86-D011-B42D-00C04FC964FF")]
        public void StoredLicenceThatDoesNotVerifyIsRefused(string activationCode)
        {
            // The verifier accepts this machine's own id and rejects an empty one; the licence
            // saved below carries that accepted id.
            ClientIdVerifier verifier = new ClientIdVerifier();
            Assert.True(verifier.Verify(verifier.GetClientId()));
            Assert.False(verifier.Verify(""));
            Unpaid licenceServer = new Unpaid();
            MailManager manager = new MailManager { ClientIdVerifier = verifier, ActivateLicenseService = licenceServer, ActivationCode = activationCode };
            // The path is worked out before saving so that finally can remove the file, whether or
            // not initialisation throws.
            string licence = System.IO.Path.Combine(host.Ui(() => ApplicationConfiguration.GetInstance().UserDataLocation), "license.xml");
            new ClientLicensePersistor().Save("<ClientLicense><ClientId>" + verifier.GetClientId() + "</ClientId></ClientLicense>");
            try
            {
                manager.InitializeMailManager();
            }
            finally
            {
                System.IO.File.Delete(licence);
            }
            Assert.False(manager.ProEdition);
            Assert.True(manager.DemoIsOver);
            // The stub is asked only when an activation code is set; with an empty code Asked
            // stays null.
            Assert.Equal(activationCode.Length == 0 ? null : activationCode, licenceServer.Asked);
            // The demo-over form is flagged only in the case without an activation code.
            Assert.Equal(activationCode.Length == 0, manager.ShowDemoOverForm);
        }

        /// <summary>A licence server that answers every activation "unpaid".</summary>
        private class Unpaid : IActivateLicenseService
        {
            /// <summary>
            /// Last code passed to ActivateLicense; null until it is called.
            /// </summary>
            public string Asked;

            public ActivateLicenseCallback AsyncCallback { get; set; }

            public void ActivateLicense(string activationCode)
            {
                Asked = activationCode;
                // The answer is given during the call itself, so the manager sees "unpaid" before
                // ActivateLicense returns; AsyncCallback must be set beforehand, or this line
                // throws.
                AsyncCallback(false);
            }
        }
    }
}
