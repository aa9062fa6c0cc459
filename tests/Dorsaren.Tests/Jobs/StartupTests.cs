using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Dorsaren.Forms;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace Dorsaren.Tests.Jobs
{
    [Collection("Addin")]
    public class StartupTests
    {
        private readonly AddinHost host;

        public StartupTests(AddinHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// The first start creates the add-in's folders, puts its welcome mail into the Inbox and shows its welcome;
        /// the module is the current instance.
        /// </summary>
        [Fact]
        public void StartupCreatesTheSearchAndTeamFeedFolders()
        {
            string[] names = host.Ui(() =>
            {
                MAPIFolder inbox = host.Outlook.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox);
                MAPIFolder root = (MAPIFolder)inbox.Parent;
                System.Collections.Generic.List<string> found = new System.Collections.Generic.List<string>();
                foreach (MAPIFolder f in root.Folders)
                    found.Add(f.Name);
                return found.ToArray();
            });
            Assert.Contains("Dorsaren Search", names);
            Assert.Contains("TeamFeed", names);
            Assert.Same(host.Addin, AddinExpress.MSO.ADXAddinModule.CurrentInstance);
            Assert.Single(host.Mails(host.Folder(OlDefaultFolders.olFolderInbox), "Welcome to Dorsaren"));
            Assert.Contains("Welcome to Dorsaren", host.StartupNotes);
        }

        /// <summary>
        /// The warning that the add-in did not start completely is laid out around its long message, so a click in the
        /// middle of its OK button reaches the button and closes the warning.
        /// </summary>
        [Fact]
        public void StartWarningClosesOnAClickInTheMiddleOfOk()
        {
            host.Ui(() => host.Addin.ErrorHandler.StartupComplete());
            MessageAndProgressForm warning = host.Windows<MessageAndProgressForm>().Single(f => f.Visible);
            try
            {
                host.Ui(() =>
                {
                    Control ok = AddinHost.Find<Control>(warning, "buttonOK");
                    UiSteps.ClickAt(warning, ok.PointToScreen(new Point(ok.Width / 2, ok.Height / 2)));
                });
                Assert.True(host.WaitFor(() => warning.IsDisposed));
            }
            finally
            {
                host.Ui(() => { if (!warning.IsDisposed) warning.Close(); });
            }
        }
    }
}
