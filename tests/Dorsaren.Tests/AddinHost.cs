using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using Xunit;
using Application = Microsoft.Office.Interop.Outlook.Application;

namespace Dorsaren.Tests
{
    /// <summary>
    /// The add-in loaded as the host program (example/OutlookHost) loads it: Outlook's stand-in over a copy of the
    /// sample mailbox, AddinModule created and started, the explorer window running on its own UI thread. Shared by
    /// every test of the run (the add-in keeps static state, as it does in Outlook). Modal windows the add-in opens are
    /// answered by <see cref="Answer"/>, which a test may set.
    /// </summary>
    public sealed class AddinHost : IDisposable
    {
        private readonly Thread ui;
        private ExplorerWindow window;
        private readonly System.Windows.Forms.Timer dialogWatch = new System.Windows.Forms.Timer { Interval = 100 };

        public Application Outlook { get; private set; }
        public AddinModule Addin { get; private set; }
        public string MailboxFile { get; private set; }

        /// <summary>Answers a modal window of the add-in (called on the UI thread); null leaves it open.</summary>
        public Func<Form, DialogResult?> Answer = form => DialogResult.Cancel;

        public AddinHost()
        {
            string folder = Path.GetDirectoryName(typeof(AddinHost).Assembly.Location);
            MailboxFile = Path.Combine(Path.GetTempPath(), "dorsaren-test-" + Guid.NewGuid().ToString("N") + ".mailbox.xml");
            File.Copy(Path.Combine(folder, "Sample.mailbox.xml"), MailboxFile);
            ManualResetEventSlim ready = new ManualResetEventSlim();
            System.Exception failure = null;
            ui = new Thread(() =>
            {
                try
                {
                    // As in the host program: the add-in's folder, read from its code base as on Windows, lacks its
                    // leading "/" and so is taken from the root folder.
                    Environment.CurrentDirectory = "/";
                    Outlook = new Application(MailboxFile);
                    Addin = new AddinModule();
                    Addin.RaiseAddinInitialize();
                    Addin.RaiseOnRibbonBeforeCreate("Microsoft.Outlook.Explorer");
                    Addin.RaiseAddinStartupComplete();
                    ExplorerWindow.Opened += w =>
                    {
                        window = w;
                        dialogWatch.Tick += (s, e) => AnswerDialogs();
                        dialogWatch.Start();
                        w.Shown += (s, e) => ready.Set();
                    };
                    ExplorerWindow.Run(Outlook);
                }
                catch (System.Exception e)
                {
                    failure = e;
                    ready.Set();
                }
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            ready.Wait(TimeSpan.FromMinutes(2));
            if (failure != null)
                throw new InvalidOperationException("The add-in did not start", failure);
            WaitFor(() => ExplorerWindow.Running);
        }

        public Explorer Explorer { get { return Ui(() => Outlook.ActiveExplorer()); } }

        public void Ui(Action action)
        {
            window.Invoke(action);
        }

        public T Ui<T>(Func<T> func)
        {
            return (T)window.Invoke(func);
        }

        /// <summary>Checks the condition on the UI thread until it holds (the UI thread runs on meanwhile).</summary>
        public bool WaitFor(Func<bool> condition, int milliseconds = 15000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                if (window != null && Ui(condition))
                    return true;
                Thread.Sleep(50);
            }
            return false;
        }

        /// <summary>Lets the UI thread run its queued work and timers for a while.</summary>
        public void Settle(int milliseconds = 300)
        {
            Thread.Sleep(milliseconds);
            Ui(() => { });
        }

        public MAPIFolder Folder(OlDefaultFolders folder)
        {
            return Ui(() => Outlook.Session.GetDefaultFolder(folder));
        }

        /// <summary>The mails of a folder with this subject.</summary>
        public MailItem[] Mails(MAPIFolder folder, string subject)
        {
            return Ui(() => folder.Items.Cast<object>().OfType<MailItem>().Where(m => m.Subject == subject).ToArray());
        }

        /// <summary>Switches the explorer to the folder and selects the items, as a click in the item list does.</summary>
        public void Select(MAPIFolder folder, params object[] items)
        {
            Ui(() =>
            {
                Explorer explorer = Outlook.ActiveExplorer();
                explorer.CurrentFolder = folder;
                explorer.Select(items);
            });
        }

        /// <summary>A mail from someone else arriving in the folder (Items.ItemAdd is raised).</summary>
        public MailItem Deliver(MAPIFolder folder, string subject, string fromName, string fromAddress, string body = "")
        {
            return Ui(() =>
            {
                MailItem mail = (MailItem)Outlook.CreateItem(OlItemType.olMailItem);
                mail.Subject = subject;
                mail.Body = body;
                mail.SenderName = fromName;
                mail.SenderEmailAddress = fromAddress;
                mail.ReceivedTime = DateTime.Now;
                mail.Move(folder);
                return mail;
            });
        }

        /// <summary>The open windows of the add-in of this type (on the UI thread).</summary>
        public T[] Windows<T>() where T : Form
        {
            return Ui(() => System.Windows.Forms.Application.OpenForms.OfType<T>().ToArray());
        }

        /// <summary>
        /// Signs the add-in in to the server as its sign-in form does: the server address and account (no proxy) loaded
        /// into its server connection, the connection verified, then synchronized (tags, groups, members).
        /// </summary>
        public void SignIn(ServerProcess server, string account = "alice@example.com")
        {
            Ui(() =>
            {
                Addin.ServerConnection.ClearLoginState();
                Addin.ServerConnection.LoadServerConfiguration(new Uri(server.Root), account, "secret", false, false,
                    Dorsaren.Domain.ProxyConfigurationOption.NoProxy, null, 0, null, null);
            });
            bool verified = Addin.WebServices.VerifyConnection();
            Ui(() =>
            {
                Addin.ServerConnection.SignInStatus = verified ? ServerConnection.SignedInFlag.SignedIn : ServerConnection.SignedInFlag.Failed;
                Addin.ServerConnection.UserAccountVerified = verified;
                Addin.SyncConfigModel.RunSync(Dorsaren.Domain.Config.SyncType.sync, false);
            });
            WaitFor(() => !Addin.SyncConfigModel.SyncInProgress, 30000);
        }

        public void SignOut()
        {
            Ui(() => Addin.ServerConnection.SignOut());
        }

        /// <summary>A text of the add-in's resources (as its messages show it).</summary>
        public static string Text(string name)
        {
            return new System.Resources.ResourceManager("Dorsaren.Properties.Resources", typeof(AddinModule).Assembly).GetString(name);
        }

        /// <summary>Presses the add-in's ribbon button or check box of this id, as the host's window does.</summary>
        public void PressRibbon(string id)
        {
            Ui(() =>
            {
                AddinExpress.MSO.ADXRibbonButton button = Addin.Components<AddinExpress.MSO.ADXRibbonButton>().FirstOrDefault(b => b.Id == id);
                if (button != null)
                    button.Press();
                else
                    Addin.Components<AddinExpress.MSO.ADXRibbonCheckBox>().Single(b => b.Id == id).Press();
            });
        }

        /// <summary>The control of this name (its designer name) inside the window or control.</summary>
        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        /// <summary>A mouse click on the control: Click is raised as the mouse raises it, also on buttons that take no
        /// focus (which PerformClick passes over).</summary>
        public static void Click(Control control)
        {
            Raise(control, "OnClick", EventArgs.Empty);
        }

        /// <summary>A key pressed in the control (KeyDown raised).</summary>
        public static void Key(Control control, Keys key)
        {
            Raise(control, "OnKeyDown", new KeyEventArgs(key));
        }

        /// <summary>Raises a control's event through its On... method, as Windows input does (e.g. "OnMouseClick").</summary>
        public static void Raise(Control control, string method, EventArgs e)
        {
            control.GetType().GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(control, new object[] { e });
        }

        private void AnswerDialogs()
        {
            foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToArray())
            {
                if (form.Modal && form.Visible)
                {
                    DialogResult? result = Answer(form);
                    if (result.HasValue)
                        form.DialogResult = result.Value;
                }
            }
        }

        public void Dispose()
        {
            if (window != null)
                Ui(() => window.Close());
            ui.Join(TimeSpan.FromSeconds(20));
            File.Delete(MailboxFile);
        }

        /// <summary>A free port on this machine.</summary>
        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }

    /// <summary>Every test that uses the running add-in is in this collection, so they share one host.</summary>
    [CollectionDefinition("Addin")]
    public class AddinCollection : ICollectionFixture<AddinHost>
    {
    }
}

namespace Dorsaren.Tests
{
    /// <summary>
    /// The Dorsaren server stand-in (stubs/DorsarenServer) run as its own process on a free local port, over a fresh
    /// copy of its sample data (alice@example.com administers the groups "Team" and "Projects").
    /// </summary>
    public sealed class ServerProcess : IDisposable
    {
        private readonly Process process;
        public readonly int Port = AddinHost.FreePort();
        public readonly string DataFolder = Path.Combine(Path.GetTempPath(), "dorsaren-server-" + Guid.NewGuid().ToString("N"));

        public ServerProcess()
        {
            string folder = Path.GetDirectoryName(typeof(ServerProcess).Assembly.Location);
            Copy(Path.Combine(folder, "server-data"), DataFolder);
            ProcessStartInfo start = new ProcessStartInfo(Process.GetCurrentProcess().MainModule.FileName,
                "\"" + Path.Combine(folder, "DorsarenServer.exe") + "\" " + Port + " \"" + DataFolder + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            process = Process.Start(start);
            process.StandardOutput.ReadLine();
        }

        /// <summary>The URL root the add-in's server address setting is given.</summary>
        public string Root { get { return "http://127.0.0.1:" + Port + "/"; } }

        private static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (string folder in Directory.GetDirectories(from))
                Copy(folder, Path.Combine(to, Path.GetFileName(folder)));
        }

        public void Dispose()
        {
            if (!process.HasExited)
                process.Kill();
            process.WaitForExit();
            Directory.Delete(DataFolder, true);
        }
    }
}
