using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Dorsaren.Tests.Jobs
{
    /// <summary>Licence, settings, support and lifecycle jobs.</summary>
    [Collection("Addin")]
    public class LifecycleTests
    {
        private readonly AddinHost host;

        public LifecycleTests(AddinHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// The trial is over (its notice was shown at start); Upgrade to Professional sends a well-formed code to the
        /// licence server, which refuses it: the form says so, no licence is stored and the edition stays Standard.
        /// </summary>
        [Fact]
        public void LicenceActivationIsRefusedAndTheEditionStaysStandard()
        {
            Assert.Contains("Dorsaren Professional", host.StartupNotes);
            string status = null;
            try
            {
                host.Press("Upgrade to Professional", form =>
                {
                    Button activate = AddinHost.Find<Button>(form, "cmdActivate");
                    if (status == null)
                    {
                        AddinHost.Find<Control>(form, "activationCode").Text = Guid.NewGuid().ToString();
                        activate.PerformClick();
                        status = "";
                        return null;
                    }
                    if (!activate.Enabled)
                        return null;
                    status = AddinHost.Find<Control>(form, "labelStatus").Text;
                    return DialogResult.Cancel;
                });
                Assert.Equal("The activation code is invalid.", status);
                Assert.Equal(ServerConnection.ConnectionStatus.NotFound, host.Ui(() => host.Addin.ServerConnection.Status));
                Assert.False(host.Ui(() => host.Addin.MailManager.ProEdition));
                Assert.Equal("", host.Ui(() => new Domain.License.ClientLicensePersistor().Load()));
            }
            finally
            {
                host.Ui(() => host.Addin.ServerConnection.Status = ServerConnection.ConnectionStatus.None);
            }
        }

        /// <summary>
        /// Configure..., the Settings page, scrolled down with the mouse wheel: the filter hotkey set to Ctrl+Shift+J;
        /// OK stores it in the user's configuration and binds it, so that key pressed in Outlook reaches the add-in and the
        /// old one no longer does.
        /// </summary>
        [Fact]
        public void SettingsPageRebindsAHotkey()
        {
            string old = host.Ui(() => host.Addin.Configuration.FilterKeyboardShortcut);
            Keys oldKeys = host.Ui(() => host.Addin.KeyboardShortcuts.AdxKeyFilter.Keys);
            try
            {
                host.Press("Configure...");
                Form form = host.Windows<Forms.ConfigForm2>().Single();
                bool scrolled = false;
                host.Ui(() =>
                {
                    AddinHost.Click(AddinHost.Find<Control>(form, "panelNavSettings"));
                    ScrollableControl page = AddinHost.Find<DevExpress.XtraEditors.XtraScrollableControl>(form, "xtraScrollableControl1");
                    AddinHost.Raise(page, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 10, 10, -120));
                    scrolled = page.VerticalScroll.Value > 0;
                    AddinHost.Find<ComboBox>(form, "cboFilter").SelectedItem = "Ctrl+Shift+J";
                    AddinHost.Find<Button>(form, "simpleButtonOK").PerformClick();
                });
                Assert.True(host.WaitFor(() => form.IsDisposed));
                Assert.True(scrolled, "The Settings page scrolls");
                Assert.Equal("Ctrl+Shift+J", host.Ui(() => host.Addin.Configuration.FilterKeyboardShortcut));
                Assert.True(Hotkey(Keys.Control | Keys.Shift | Keys.J));
                Assert.True(Hotkey(Keys.Control | Keys.Shift | Keys.J));
                Assert.False(Hotkey(oldKeys));
            }
            finally
            {
                host.Ui(() =>
                {
                    foreach (Form form in host.Windows<Forms.ConfigForm2>())
                        form.Dispose();
                    host.Addin.Configuration.FilterKeyboardShortcut = old;
                    host.Addin.KeyboardShortcuts.AdxKeyFilter.ShortcutText = old;
                });
            }
        }

        /// <summary>
        /// Request Support opens a mail to support holding the environment report, for the user to describe the
        /// problem and send.
        /// </summary>
        [Fact]
        public void RequestSupportOpensAMailWithTheReport()
        {
            host.Press("Request Support");
            Microsoft.Office.Interop.Outlook.Inspector inspector = host.Ui(() => host.Outlook.ActiveInspector());
            try
            {
                Microsoft.Office.Interop.Outlook.MailItem mail = Assert.IsType<Microsoft.Office.Interop.Outlook.MailItem>(inspector.CurrentItem);
                Assert.Equal("support@dorsaren.example", host.Ui(() => mail.Recipients.Single().Address));
                Assert.Equal("Dorsaren support request", host.Ui(() => mail.Subject));
                string body = host.Ui(() => mail.Body);
                Assert.Contains("*** ENVIRONMENT REPORT ***", body);
                Assert.Contains("*** VERSIONS OF OUTLOOK INSTALLED ***", body);
                Assert.DoesNotContain("*** COM REGISTRATION CHECK ***", body);
            }
            finally
            {
                host.Ui(() => inspector.Close(1));
            }
        }

        /// <summary>
        /// The stand-alone report a support tool asks the add-in's assembly for (the setup example's report): the
        /// support mail's checks, then the COM registration (the add-in is not registered here) and the add-in's registry
        /// keys.
        /// </summary>
        [Fact]
        public void StandAloneDiagnosticsReportCoversRegistration()
        {
            string report = Setup("report");
            Assert.Contains("*** ENVIRONMENT REPORT ***", report);
            Assert.Contains("*** COM REGISTRATION CHECK ***", report);
            Assert.Contains("Dorsaren could not be instantiated. (Class not registered)", report);
            Assert.Contains("*** REGISTRY KEY CHECK *** HKEY_CURRENT_USER", report);
            Assert.Contains("*** REGISTRY KEY CHECK *** HKEY_LOCAL_MACHINE", report);
        }

        /// <summary>
        /// Check for Updates against the server's ClientUpdateCheck.xml, which names a newer version: the add-in
        /// offers the download and marks the button; the offer declined, no browser is started.
        /// </summary>
        [Fact]
        public void CheckForUpdatesOffersANewerVersion()
        {
            using (ServerProcess server = new ServerProcess(data => System.IO.File.WriteAllText(System.IO.Path.Combine(data, "ClientUpdateCheck.xml"),
                "<UpdateCheck><ClientVersion>99.1.0.0</ClientVersion><UpdateUri>http://download.example/dorsaren</UpdateUri></UpdateCheck>")))
            {
                string offer = null;
                host.PointAt(server.Root);
                try
                {
                    host.Press("Check for Updates", form =>
                    {
                        Button no = AddinHost.Find<Button>(form, "buttonNo");
                        if (!no.Visible)
                            return null;
                        offer = AddinHost.Find<Control>(form, "labelMessage").Text;
                        no.PerformClick();
                        return null;
                    });
                    Assert.Equal("A new version of Dorsaren is available. Download it now?", offer);
                    Assert.Equal("99.1.0.0", host.Ui(() => host.Addin.UpdateCheck.ClientVersion));
                    Assert.True(host.Ui(() => host.Addin.Components<AddinExpress.MSO.ADXRibbonButton>().Any(b => b.Caption == "Update Available")));
                }
                finally
                {
                    host.Ui(() => host.Addin.UpdateCheck = null);
                }
            }
        }

        /// <summary>
        /// Help asks the Windows help viewer (hh.exe, a recorder of its arguments on the PATH here) for the welcome
        /// topic of the add-in's help file; About shows the add-in's version and its edition, Standard.
        /// </summary>
        [Fact]
        public void HelpOpensTheWelcomeTopicAndAboutShowsTheEdition()
        {
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "dorsaren-hh-" + Guid.NewGuid().ToString("N"));
            string calls = System.IO.Path.Combine(folder, "calls.txt"), path = Environment.GetEnvironmentVariable("PATH");
            System.IO.Directory.CreateDirectory(folder);
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder, "hh.exe"), "#!/bin/sh\necho \"$@\" >> '" + calls + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x " + System.IO.Path.Combine(folder, "hh.exe")).WaitForExit();
            Environment.SetEnvironmentVariable("PATH", folder + ":" + path);
            try
            {
                host.Press("Help");
                Assert.True(host.WaitFor(() => System.IO.File.Exists(calls)));
                Assert.EndsWith("Help/Dorsaren_3.chm::/welcome_to_dorsaren.html", System.IO.File.ReadAllText(calls).Trim());

                host.Press("About Dorsaren");
                Form about = host.Windows<Forms.AboutForm>().Single();
                Assert.Equal("Version 3.0.2444.12113", host.Ui(() => AddinHost.Find<Control>(about, "lblVersion").Text));
                Assert.Equal("Standard Edition", host.Ui(() => AddinHost.Find<Control>(about, "labelLicenseVersion").Text));
                host.Ui(() => AddinHost.Find<Button>(about, "cmdOK").PerformClick());
                Assert.True(about.IsDisposed);
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
                System.IO.Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Getting Started on the welcome note asks the help viewer for the welcome topic; the start puts the
        /// viewer's stand-in where Mono finds hh.exe (first on the PATH), so the click returns and the program runs on.
        /// </summary>
        [Fact]
        public void GettingStartedOnTheWelcomeNoteOpensTheHelp()
        {
            Forms.Activation.WelcomeForm welcome = host.Ui(() =>
            {
                Forms.Activation.WelcomeForm form = new Forms.Activation.WelcomeForm();
                form.Show();
                return form;
            });
            try
            {
                host.Ui(() => AddinHost.Click(AddinHost.Find<Control>(welcome, "simpleButtonGettingStarted")));
                Assert.True(host.Ui(() => welcome.Visible && Microsoft.Office.Interop.Outlook.ExplorerWindow.Running));
            }
            finally
            {
                host.Ui(() => welcome.Close());
            }
        }

        /// <summary>
        /// The installer's custom action given a new user data folder, run by the setup example as Windows Installer
        /// runs it: the user data of the previous install (named beside the assembly) is copied there, the folder is
        /// stored as the user's data location (roaming and local) and the logged steps are printed.
        /// </summary>
        [Fact]
        public void InstallerMovesTheUserDataToTheNewFolder()
        {
            string temp = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "dorsaren-install-" + Guid.NewGuid().ToString("N"));
            string old = System.IO.Path.Combine(temp, "old"), target = System.IO.Path.Combine(temp, "new");
            string assembly = System.IO.Path.GetDirectoryName(typeof(AddinModule).Assembly.Location);
            string previous = System.IO.Path.Combine(assembly, "PreviousInstallPath"), installLog = System.IO.Path.Combine(assembly, "y-install-log.txt");
            string[] settings = new[] { Environment.SpecialFolder.ApplicationData, Environment.SpecialFolder.LocalApplicationData }
                .Select(f => System.IO.Path.Combine(Environment.GetFolderPath(f), "Dorsaren", f == Environment.SpecialFolder.ApplicationData ? "roaming.user.config" : "local.user.config")).ToArray();
            string[] kept = settings.Select(f => System.IO.File.Exists(f) ? System.IO.File.ReadAllText(f) : null).ToArray();
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(old, "groupstore", "team"));
            System.IO.Directory.CreateDirectory(target);
            foreach (string file in new[] { "Welcomed", "UserGroups.xml", "tagsconfig-{1}-{insync}.xml", System.IO.Path.Combine("groupstore", "team", "tags.xml") })
                System.IO.File.WriteAllText(System.IO.Path.Combine(old, file), file);
            System.IO.File.WriteAllText(previous, old);
            try
            {
                string printed = Setup("install", target);

                foreach (string file in new[] { "Welcomed", "UserGroups.xml", "tagsconfig-{1}-{insync}.xml", System.IO.Path.Combine("groupstore", "team", "tags.xml") })
                    Assert.Equal(file, System.IO.File.ReadAllText(System.IO.Path.Combine(target, file)));
                Assert.Contains(target, System.IO.File.ReadAllText(settings[0]));
                Assert.Contains(target, System.IO.File.ReadAllText(settings[1]));
                Assert.Contains("LocalInstaller UpgradeUserData OldPath:" + old, printed);
                Assert.DoesNotContain("ERROR", printed);
            }
            finally
            {
                for (int i = 0; i < settings.Length; i++)
                {
                    if (kept[i] == null)
                        System.IO.File.Delete(settings[i]);
                    else
                        System.IO.File.WriteAllText(settings[i], kept[i]);
                }
                System.IO.File.Delete(previous);
                System.IO.File.Delete(installLog);
                System.IO.Directory.Delete(temp, true);
            }
        }

        /// <summary>Runs the setup example (example/DorsarenSetup, beside the tests) with these arguments; what it printed.</summary>
        private static string Setup(params string[] args)
        {
            string exe = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(LifecycleTests).Assembly.Location), "DorsarenSetup.exe");
            System.Diagnostics.ProcessStartInfo start = new System.Diagnostics.ProcessStartInfo(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName,
                string.Join(" ", new[] { exe }.Concat(args).Select(a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
                return output;
            }
        }

        /// <summary>A key pressed in the Outlook window; true when an add-in hotkey took it.</summary>
        private bool Hotkey(Keys keys)
        {
            KeyEventArgs e = new KeyEventArgs(keys);
            host.Ui(() => Microsoft.Office.Interop.Outlook.ExplorerWindow.OnShortcutKey(e));
            return e.Handled;
        }
    }
}