using System;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Xunit;

namespace Dorsaren.Tests.Jobs
{
    /// <summary>The TeamFeed jobs: the add-in against the server stand-in on a free local port.</summary>
    [Collection("Addin")]
    public class TeamFeedTests
    {
        private readonly AddinHost host;

        public TeamFeedTests(AddinHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// Sign In in the ribbon, the sign-in form's advanced panel pointed at the server, no proxy: the add-in is
        /// signed in and the sync that follows brings Alice's groups from the server, one made there just before
        /// included. Sign Out in the same form ends the session and forgets the password.
        /// </summary>
        [Fact]
        public void SignInSyncsTheGroupsAndSignOutEndsTheSession()
        {
            using (ServerProcess server = new ServerProcess())
            {
                Assert.Equal(HttpStatusCode.Created, server.Send("PUT", "dorsaren.aspx/groups/f1@groups.example",
                    "<Group xmlns=\"http://www.zaltefen.net/dorsaren\"><Name>Sign-in check</Name></Group>", "If-None-Match", "*").Status);
                host.SignIn(server);
                Assert.True(host.Ui(() => host.Addin.ServerConnection.SignedIn));
                Assert.Equal(TeamFeedSteps.Alice, host.Ui(() => host.Addin.ServerConnection.Uid));
                Assert.True(host.WaitFor(() => host.Addin.MasterConfiguration.UserGroups.Children.Any(g => g.Group.Name == "Sign-in check")));

                host.SignOut();
                Assert.Equal(ServerConnection.SignedInFlag.SignedOut, host.Ui(() => host.Addin.ServerConnection.SignInStatus));
                Assert.Equal("", host.Ui(() => host.Addin.ServerConnection.Uid));
            }
        }

        /// <summary>
        /// The TeamFeed settings page takes the server address and a manual proxy with its sign-in; OK applies them
        /// to the connection and to every web request, and keeps them in the user's settings.
        /// </summary>
        [Fact]
        public void TeamFeedSettingsStoreTheServerAddressAndProxy()
        {
            Uri address = host.Ui(() => host.Addin.ServerConnection.ServerAddr);
            try
            {
                host.TeamFeedSettings(form =>
                {
                    AddinHost.Find<Control>(form, "textEditServerAddress").Text = "http://teamfeed.example:8080/tf/";
                    AddinHost.Find<DevExpress.XtraEditors.RadioGroup>(form, "radioGroup_ProxyOptions").SelectedIndex = 2;
                    AddinHost.Find<Control>(form, "textProxyAddress").Text = "proxy.example";
                    AddinHost.Find<Control>(form, "textProxyPort").Text = "3128";
                    AddinHost.Find<Control>(form, "textProxyUsername").Text = "pat";
                    AddinHost.Find<Control>(form, "textProxyPassword").Text = "pw";
                });

                ServerConnection cached = host.Ui(() =>
                {
                    ServerConnection c = new ServerConnection();
                    ApplicationConfiguration.GetInstance().LoadCachedServerConnection(c);
                    return c;
                });
                foreach (ServerConnection connection in new[] { host.Ui(() => host.Addin.ServerConnection), cached })
                {
                    Assert.Equal("http://teamfeed.example:8080/tf/", connection.ServerAddr.AbsoluteUri);
                    Assert.Equal(Domain.ProxyConfigurationOption.Manual, connection.ProxyOpt);
                    Assert.Equal("proxy.example", connection.ProxyAddr);
                    Assert.Equal(3128, connection.ProxyPort);
                    Assert.Equal("pat", connection.ProxyUser);
                    Assert.Equal("pw", connection.ProxyPwd);
                }
                WebProxy proxy = Assert.IsType<WebProxy>(WebRequest.DefaultWebProxy);
                Assert.Equal(new Uri("http://proxy.example:3128/"), proxy.Address);
            }
            finally
            {
                host.DisposeWindows<Forms.TeamFeedConfig.TeamFeedConfigForm>();
                host.PointAt(address.AbsoluteUri);
            }
        }

        /// <summary>
        /// With the TeamFeed address emptied (the box keeps the focus and shows its error), a real click on OK is
        /// refused; a valid address typed back and another field clicked clear the error; a click on Cancel closes the
        /// window without saving: the address is still the one before.
        /// </summary>
        [Fact]
        public void TeamFeedSettingsCancelledWithAnInvalidAddress()
        {
            Func<Uri> saved = () => host.Ui(() =>
            {
                ServerConnection cached = new ServerConnection();
                ApplicationConfiguration.GetInstance().LoadCachedServerConnection(cached);
                return cached.ServerAddr;
            });
            Uri address = host.Ui(() => host.Addin.ServerConnection.ServerAddr), before = saved();
            try
            {
                host.Press("TeamFeed Settings...");
                Form form = host.Windows<Forms.TeamFeedConfig.TeamFeedConfigForm>().Single();
                Control box = host.Ui(() => AddinHost.Find<Control>(form, "textEditServerAddress"));
                host.ClickAt(box, new System.Drawing.Point(10, 10));
                host.Type(box, null, "ctrl+a BackSpace");
                host.ClickAt(host.Ui(() => AddinHost.Find<Control>(form, "simpleButtonOK")), new System.Drawing.Point(30, 10));
                Assert.False(host.Ui(() => form.IsDisposed), "OK refuses the empty address");
                Func<string> error = () => host.Ui(() => ((DevExpress.XtraEditors.TextEdit)box).ErrorText);
                Assert.NotEmpty(error());
                host.Type(box, "http://127.0.0.1:1/");
                host.ClickAt(host.Ui(() => AddinHost.Find<Control>(form, "textEditGroupSuffix")), new System.Drawing.Point(10, 10));
                Assert.Empty(error());
                host.ClickAt(host.Ui(() => AddinHost.Find<Control>(form, "simpleButtonCancel")), new System.Drawing.Point(30, 10));
                Assert.True(host.WaitFor(() => form.IsDisposed), "Cancel closes the window");
                Assert.Equal(address, host.Ui(() => host.Addin.ServerConnection.ServerAddr));
                Assert.Equal(before, saved());
            }
            finally
            {
                host.DisposeWindows<Forms.TeamFeedConfig.TeamFeedConfigForm>();
            }
        }

        /// <summary>
        /// Alice's edit of the Team group's tags meets another admin's edit on the server: the sync reports the
        /// conflict on the status button, which opens the conflict list; keeping her copy puts it on the server.
        /// </summary>
        [Fact]
        public void SyncConflictResolvedByKeepingTheLocalCopy()
        {
            using (ServerProcess server = new ServerProcess())
            {
                const string teamTags = "dorsaren.aspx/groups/team@groups.example/tags";
                host.SignIn(server);
                try
                {
                    EditTeamTags("budget");
                    Assert.True(host.WaitFor(() => server.Send("GET", teamTags).Body.Contains("budget")), "The first edit is put on the server");
                    var theirs = server.Send("GET", teamTags);
                    Assert.Equal(HttpStatusCode.Created, server.Send("PUT", teamTags,
                        "<Tags xmlns=\"http://www.vendor.example/dorsaren\"><Tag><Name>theirs</Name></Tag></Tags>", "If-Match", theirs.ETag).Status);

                    EditTeamTags("forecast");
                    // Each edit's own sync comes a second after it (an earlier one may have carried the edit already), and
                    // one still to come would cancel the sync Keep my copy starts: the user acts once they have run.
                    host.Settle(2000);
                    Assert.True(host.WaitFor(() => host.Addin.SyncConfigModel.CurrentSyncState == Model.Config.Sync.SyncConfigModel.SyncState.conflict), "The second edit conflicts");
                    object conflicting = null, shown = null;
                    host.Press("Conflict", form =>
                    {
                        DataGridView grid = AddinHost.Find<DataGridView>(form, "gridConflicts");
                        conflicting = grid.Rows[0].Cells["columnName"].Value;
                        shown = grid.Rows[0].Cells["columnResolution"].FormattedValue;
                        // The pick in the cell's drop-down, as a click on "Keep my copy" in its list makes it.
                        grid.CurrentCell = grid.Rows[0].Cells["columnResolution"];
                        ((ComboBox)grid.EditingControl).SelectedIndex = 1;
                        AddinHost.Raise(grid.EditingControl, "OnSelectionChangeCommitted", EventArgs.Empty);
                        AddinHost.Find<Button>(form, "simpleButtonOK").PerformClick();
                        return null;
                    });
                    Assert.Equal("Team", conflicting);
                    Assert.Equal("Skip for now", shown);
                    Assert.True(host.WaitFor(() => server.Send("GET", teamTags).Body.Contains("forecast")));
                    string onServer = server.Send("GET", teamTags).Body;
                    Assert.Contains("budget", onServer);
                    Assert.DoesNotContain("theirs", onServer);
                    Assert.True(host.WaitFor(() => !host.Addin.Components<AddinExpress.MSO.ADXRibbonButton>().Any(b => b.Caption == "Conflict" && b.Visible)));
                }
                finally
                {
                    host.SignOut();
                }
            }
        }

        /// <summary>
        /// On the Groups page of TeamFeed Settings, Alice invites Bob, and Carol who has no account, to her Projects
        /// group (the invite dialog's captions in their own colours); OK sends the invitations to the server and an
        /// invitation mail to Bob from Outlook; Carol's account-creation mail is offered and, with Yes, sent to her.
        /// </summary>
        [Fact]
        public void GroupsPageInvitesAMemberOnTheServerAndByMail()
        {
            using (ServerProcess server = new ServerProcess())
            {
                host.SignIn(server);
                Func<Form, DialogResult?> answer = host.Answer;
                string[] invitees = { "bob@example.com", "carol@example.com" };
                try
                {
                    host.Press("TeamFeed Settings...");
                    Form form = host.Windows<Forms.TeamFeedConfig.TeamFeedConfigForm>().Single();
                    DataGridView grid = AddinHost.Find<DataGridView>(form, "gridMembers");
                    host.Ui(() => AddinHost.Click(AddinHost.Find<Control>(form, "panelNavGroups")));
                    Assert.True(host.WaitFor(() => grid.Rows.Cast<DataGridViewRow>().Any(r => (string)r.Cells["columnGroup"].Value == "Projects")));
                    string asked = null;
                    System.Drawing.Color[] captions = null;
                    host.Answer = dialog =>
                    {
                        if (dialog is Forms.MessageAndProgressForm)
                        {
                            asked = AddinHost.Find<Control>(dialog, "labelMessage").Text;
                            AddinHost.Find<Button>(dialog, "buttonYes").PerformClick();
                            return null;
                        }
                        captions = new[] { "labelControlGroup", "simpleButtonOK" }.Select(c => AddinHost.Find<Control>(dialog, c).ForeColor).ToArray();
                        AddinHost.Find<Control>(dialog, "memoEditAddresses").Text = string.Join(", ", invitees);
                        AddinHost.Find<Button>(dialog, "simpleButtonOK").PerformClick();
                        return null;
                    };
                    host.Ui(() =>
                    {
                        grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["columnGroup"].Value == "Projects").Cells[0];
                        AddinHost.Find<Button>(form, "simpleButtonInvite").PerformClick();
                        AddinHost.Find<Button>(form, "simpleButtonOK").PerformClick();
                    });
                    Assert.True(host.WaitFor(() => server.Send("GET", "dorsaren.aspx/groups/projects@groups.example/invites").Body.Contains("bob@example.com")));
                    Assert.All(captions, c => Assert.Equal(255, c.A));
                    foreach (string invited in invitees)
                        Assert.True(host.WaitFor(() => host.Mails(host.Folder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderSentMail), null)
                            .Any(m => m.Subject.Contains("Projects") && m.Recipients.Any(r => r.Address == invited))), invited);
                    Assert.Equal(string.Format(UiSteps.Text("EM_GroupsConfig_SendCreateAccountInvites_NotDorsarenUsers"), "carol@example.com"), asked);
                }
                finally
                {
                    host.Answer = answer;
                    host.DisposeWindows<Forms.TeamFeedConfig.TeamFeedConfigForm>();
                    host.SignOut();
                    host.Ui(() => Array.ForEach(host.Mails(host.Folder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderSentMail), null)
                        .Where(m => m.Recipients.Any(r => invitees.Contains(r.Address))).ToArray(), m => m.Delete()));
                }
            }
        }

        /// <summary>
        /// New Group on the Groups page without a name is refused with the error mark beside the address; with a name
        /// and address the group is made and the mark goes.
        /// </summary>
        [Fact]
        public void GroupsPageErrorMarkGoesWithAnAcceptedNewGroup()
        {
            try
            {
                host.Press("TeamFeed Settings...");
                Form form = host.Windows<Forms.TeamFeedConfig.TeamFeedConfigForm>().Single();
                DevExpress.XtraEditors.TextEdit address = AddinHost.Find<DevExpress.XtraEditors.TextEdit>(form, "textEditGroupAddress");
                Func<string, string> newGroup = name => host.Ui(() =>
                {
                    AddinHost.Find<Control>(form, "textEditGroupName").Text = name;
                    address.Text = "kayak@groups.example";
                    AddinHost.Click(AddinHost.Find<Control>(form, "simpleButtonCreateGroup"));
                    return address.ErrorText;
                });
                Control status = AddinHost.Find<Control>(AddinHost.Find<Control>(form, "groupsPage1"), "labelControlStatus");
                host.Ui(() => AddinHost.Click(AddinHost.Find<Control>(form, "panelNavGroups")));
                Assert.True(host.WaitFor(() => status.Text != "Loading..."), "The page has loaded");
                Assert.NotEmpty(newGroup(""));
                Assert.Empty(newGroup("Kayak club"));
                Assert.Contains("Kayak club", host.Ui(() => AddinHost.Find<DataGridView>(form, "gridMembers").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["columnGroup"].Value)));
            }
            finally
            {
                host.DisposeWindows<Forms.TeamFeedConfig.TeamFeedConfigForm>();
            }
        }

        /// <summary>
        /// The Status button's window posts Alice's status to the Team group, chosen with the mouse in the group
        /// drop-down; the add-in reads it back from the server, and the group is remembered for the next status.
        /// </summary>
        [Fact]
        public void StatusMessagePostedToAGroupIsReadBack()
        {
            using (ServerProcess server = new ServerProcess())
            {
                host.SignIn(server);
                try
                {
                    host.Press("Status");
                    Form form = host.Windows<Forms.SendStatusMessageForm>().Single();
                    ComboBox box = host.Ui(() => AddinHost.Find<ComboBox>(AddinHost.Find<Control>(form, "comboBoxEditGroups")));
                    int team = host.Ui(() => box.Items.Cast<Domain.Group.Group>().ToList().FindIndex(g => g.Name == "Team"));
                    host.ClickAt(box, new System.Drawing.Point(box.Width - 8, box.Height / 2));
                    host.ClickAt(box, host.Ui(() => new System.Drawing.Point(20, box.Height + box.ItemHeight * team + box.ItemHeight / 2)));
                    host.Ui(() =>
                    {
                        AddinHost.Find<Control>(form, "memoEdit").Text = "Reviewing the Q3 plan";
                        AddinHost.Find<Button>(form, "simpleButtonSendToTeamFeed").PerformClick();
                    });
                    Assert.True(form.IsDisposed);
                    Assert.Contains("Reviewing the Q3 plan", host.Ui(() => host.Addin.WebServices.GetStatusFromServer(TeamFeedSteps.Alice, new[] { "team@groups.example" })));
                    Assert.Equal("team@groups.example", host.Ui(() => host.Addin.Configuration.DefaultTeamFeedStatusGroup));
                }
                finally
                {
                    host.DisposeWindows<Forms.SendStatusMessageForm>();
                    host.SignOut();
                }
            }
        }

        /// <summary>
        /// A TeamFeed message link opened through the add-in's public call while signed out: Alice agrees to sign
        /// in, and the server's message opens in a mail window; closing the window removes the temporary item.
        /// </summary>
        [Fact]
        public void GroupMessageLinkOpensTheMessageAfterSigningIn()
        {
            using (ServerProcess server = new ServerProcess())
            {
                Func<Form, DialogResult?> answer = host.Answer, signIn = TeamFeedSteps.SignInForm(server);
                host.Answer = form =>
                {
                    if (!(form is Forms.MessageAndProgressForm))
                        return signIn(form);
                    AddinHost.Find<Button>(form, "buttonYes").PerformClick();
                    return null;
                };
                try
                {
                    host.Ui(() => host.Addin.OpenGroupMessage(server.Root + "groups/team@groups.example/messages/0001"));
                    Microsoft.Office.Interop.Outlook.Inspector inspector = host.Ui(() => host.Outlook.ActiveInspector());
                    Microsoft.Office.Interop.Outlook.MailItem mail = Assert.IsType<Microsoft.Office.Interop.Outlook.MailItem>(inspector.CurrentItem);
                    Assert.Equal("Release plan for March", host.Ui(() => mail.Subject));
                    Assert.Contains("bob@example.com", host.Ui(() => mail.SenderEmailAddress));

                    Func<int, bool> kept = folder => host.Mails(host.Folder((Microsoft.Office.Interop.Outlook.OlDefaultFolders)folder), "Release plan for March").Any();
                    Assert.True(kept(16));
                    host.Ui(() => inspector.Window.Close());
                    Assert.True(host.WaitFor(() => !kept(16) && !kept(3)), "The temporary item is removed for good");
                }
                finally
                {
                    host.Answer = answer;
                    host.SignOut();
                }
            }
        }

        /// <summary>
        /// At start, before any sign-in: the add-in asks the TeamFeed server its settings name whether its user has an
        /// account. The host points that address (as the licence server's) at the local server, which gets the question.
        /// </summary>
        [Fact]
        public void AtStartTheAccountIsLookedUpOnTheLocalServer()
        {
            Assert.Contains("HEAD /dorsaren2.aspx/users/alice%40example.com -> 200", host.LicenceServer.Output);
        }

        /// <summary>
        /// Create TeamFeed Account, for a user whose account is not verified yet, on a server that does not know
        /// her: she accepts the terms and activates; the account is made on the server and the add-in counts it as
        /// verified, in its settings too.
        /// </summary>
        [Fact]
        public void CreateAccountMakesTheAccountOnTheServer()
        {
            using (ServerProcess server = new ServerProcess(data =>
            {
                System.Xml.Linq.XDocument xml = System.Xml.Linq.XDocument.Load(System.IO.Path.Combine(data, "server.xml"));
                xml.Root.Elements("Account").Single(a => (string)a.Attribute("name") == TeamFeedSteps.Alice).Remove();
                xml.Save(System.IO.Path.Combine(data, "server.xml"));
            }))
            {
                host.PointAt(server.Root);
                host.Ui(() =>
                {
                    host.Addin.ServerConnection.UserAccountVerified = false;
                    host.Outlook.Deactivate(host.Outlook.ActiveWindow());
                });
                Assert.True(host.WaitFor(() => host.Addin.Components<AddinExpress.MSO.ADXRibbonButton>().Any(b => b.Caption == "Create TeamFeed Account" && b.Visible)));
                bool activated = false;
                host.Press("Create TeamFeed Account", form =>
                {
                    if (!activated)
                    {
                        AddinHost.Find<DevExpress.XtraEditors.CheckEdit>(form, "checkEdit_acceptTerms").Checked = true;
                        AddinHost.Find<Button>(form, "cmdActivate").PerformClick();
                        activated = true;
                    }
                    else if (server.Send("HEAD", "dorsaren2.aspx/users/" + TeamFeedSteps.Alice).Status == HttpStatusCode.OK)
                    {
                        AddinHost.Find<Button>(form, "cmdLater").PerformClick();
                    }
                    return null;
                });
                Assert.Equal(HttpStatusCode.OK, server.Send("HEAD", "dorsaren2.aspx/users/" + TeamFeedSteps.Alice).Status);
                Assert.True(host.Ui(() => host.Addin.ServerConnection.UserAccountVerified));
                Assert.True(host.Ui(() =>
                {
                    ServerConnection cached = new ServerConnection();
                    ApplicationConfiguration.GetInstance().LoadCachedServerConnection(cached);
                    return cached.UserAccountVerified;
                }));
            }
        }

        /// <summary>
        /// Adds a tag to the Team group's tags as the options' OK does (the edited copy written back), then lets the
        /// explorer be activated again, which runs the sync.
        /// </summary>
        private void EditTeamTags(string tag)
        {
            host.Ui(() =>
            {
                Model.Config.Tags.TagsConfigModel model = new Model.Config.Tags.TagsConfigModel(null, null, host.Addin.MasterConfiguration);
                model.MasterConfiguration.UserGroups.Children.First(g => g.Group.Name == "Team").Group.GroupTags.CachedTags.Tags.Add(new Domain.Tag(tag));
                model.OnOK();
                host.Outlook.Deactivate(host.Outlook.ActiveWindow());
            });
        }
    }
}
