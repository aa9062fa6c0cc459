using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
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

        private readonly string addinConfig, addinConfigText;

        public Application Outlook { get; private set; }
        public ServerProcess LicenceServer { get; private set; }
        public AddinModule Addin { get; private set; }
        public string MailboxFile { get; private set; }

        /// <summary>Answers a modal window of the add-in (called on the UI thread); null leaves it open.</summary>
        public Func<Form, DialogResult?> Answer = form => DialogResult.Cancel;

        public AddinHost() : this("14.0.0.0")
        {
        }

        /// <summary>The add-in in this Outlook version ("12.0.0.0": Outlook 2007, its command bars instead of the ribbon).</summary>
        internal AddinHost(string version)
        {
            string folder = Path.GetDirectoryName(typeof(AddinHost).Assembly.Location);
            // The add-in's licence server and TeamFeed server address are a server stand-in of its own (which refuses
            // every activation), set as the host program sets them for start.sh's server (--server).
            LicenceServer = new ServerProcess();
            addinConfig = Path.Combine(folder, "Dorsaren.dll.config");
            addinConfigText = File.ReadAllText(addinConfig);
            global::OutlookHost.LocalServer.PointAddinAt(LicenceServer.Root);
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
                    Outlook = new Application(MailboxFile) { Version = version };
                    Addin = new AddinModule();
                    Addin.RaiseAddinInitialize();
                    if (Addin.OutlookVersion > 12)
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
            // The notes the add-in shows at start (as its trial notice, and its welcome once its post-start tasks have run
            // 7 seconds later) are kept by title and closed, as the user closes them before working: while one is up, the
            // Outlook window is not the active one.
            WaitFor(() => System.Windows.Forms.Application.OpenForms.OfType<Dorsaren.Forms.Activation.WelcomeForm>().Any(), 30000);
            StartupNotes = Ui(() =>
            {
                Form[] notes = System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.TopLevel && f != window).ToArray();
                foreach (Form note in notes)
                    note.Close();
                return notes.Select(f => f.Text).ToArray();
            });
        }

        /// <summary>The titles of the windows the add-in showed at start.</summary>
        public string[] StartupNotes { get; private set; }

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

        /// <summary>The mails of a folder with this subject (all of them for null).</summary>
        public MailItem[] Mails(MAPIFolder folder, string subject)
        {
            return Ui(() => folder.Items.Cast<object>().OfType<MailItem>().Where(m => subject == null || m.Subject == subject).ToArray());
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

        /// <summary>
        /// A mail from someone else arriving in the folder (Items.ItemAdd is raised); headers are Internet header lines
        /// ("Name: value\r\n") its sender's mail program wrote, kept as Outlook keeps them (PR_TRANSPORT_MESSAGE_HEADERS).
        /// </summary>
        public MailItem Deliver(MAPIFolder folder, string subject, string fromName, string fromAddress, string body = "", string headers = null)
        {
            return Ui(() =>
            {
                MailItem mail = (MailItem)Outlook.CreateItem(OlItemType.olMailItem);
                mail.Subject = subject;
                mail.Body = body;
                mail.SenderName = fromName;
                mail.SenderEmailAddress = fromAddress;
                mail.ReceivedTime = DateTime.Now;
                if (headers != null)
                    mail.Fields[0x007D001E] = "Received: from mx.example.com\r\n" + headers + "Subject: " + subject + "\r\n";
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

        /// <summary>The first control of this type in the window (depth first) that matches, or null.</summary>
        public static T Find<T>(Control root, Func<T, bool> match = null) where T : Control
        {
            foreach (Control child in root.Controls)
            {
                T found = child as T;
                if (found == null || (match != null && !match(found)))
                    found = Find(child, match);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// A click of the mouse on the control: its MouseClick and Click are raised, as WinForms raises them (a navigation
        /// panel follows MouseClick; buttons that take no focus, which PerformClick passes over, follow Click).
        /// </summary>
        public static void Click(Control control)
        {
            Raise(control, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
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

        /// <summary>
        /// Clicks the window's visible, enabled button with this text (the "&amp;" of its access key left out) once the UI
        /// thread is back in its message loop, so that a window the click opens can be answered; false when there is none.
        /// The button may also be named by its Name.
        /// </summary>
        public static bool Press(Control root, string text)
        {
            foreach (Control child in root.Controls)
            {
                Button button = child as Button;
                if (button != null && button.Visible && button.Enabled && (button.Text.Replace("&", "") == text || button.Name == text))
                {
                    button.BeginInvoke((Action)(() => Click(button)));
                    return true;
                }
                if (Press(child, text))
                    return true;
            }
            return false;
        }

        /// <summary>Presses the add-in's ribbon button with this caption, as a click on it in the explorer window does.</summary>
        public void Press(string caption)
        {
            Ui(() => Addin.Components<AddinExpress.MSO.ADXRibbonButton>().First(b => b.Caption == caption && b.Visible).Press());
        }

        /// <summary>Presses the ribbon button with the modal windows it opens answered by answer (Answer is kept).</summary>
        public void Press(string caption, Func<Form, DialogResult?> answer)
        {
            Func<Form, DialogResult?> kept = Answer;
            Answer = answer;
            try
            {
                Press(caption);
            }
            finally
            {
                Answer = kept;
            }
        }

        /// <summary>The control of this name inside a window (a form's own fields, as its designer names them).</summary>
        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).First();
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
            if (window != null && !window.IsDisposed)
                Ui(() => window.Close());
            ui.Join(TimeSpan.FromSeconds(20));
            File.Delete(MailboxFile);
            File.WriteAllText(addinConfig, addinConfigText);
            LicenceServer.Dispose();
        }

        /// <summary>
        /// Runs the job (a static method) on the add-in started in an Outlook of its own of this version ("12.0.0.0":
        /// Outlook 2007), in an application domain of its own, where it keeps its static state apart from the shared host's
        /// (the job may close its Outlook window); a failure comes back as its text, as Xunit's exceptions do not cross
        /// application domains.
        /// </summary>
        internal static void InOutlookOfItsOwn(string version, Action<AddinHost> job)
        {
            AppDomain domain = AppDomain.CreateDomain("Outlook " + version, null, new AppDomainSetup { ApplicationBase = Path.GetDirectoryName(typeof(AddinHost).Assembly.Location) });
            try
            {
                domain.SetData("job", job);
                domain.SetData("version", version);
                domain.DoCallBack(RunInOutlookOfItsOwn);
            }
            finally
            {
                // Xlib keeps one error handler for the process, and each domain's WinForms sets its own: the shared host's
                // goes back before the domain's code goes, or the next X error calls into code no longer there.
                Type x11 = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11");
                x11.GetMethod("XSetErrorHandler", BindingFlags.NonPublic | BindingFlags.Static)
                    .Invoke(null, new[] { x11.GetField("ErrorHandler", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null) });
                AppDomain.Unload(domain);
            }
        }

        private static void RunInOutlookOfItsOwn()
        {
            using (AddinHost host = new AddinHost((string)AppDomain.CurrentDomain.GetData("version")))
            {
                try
                {
                    ((Action<AddinHost>)AppDomain.CurrentDomain.GetData("job"))(host);
                }
                catch (System.Exception e)
                {
                    throw new InvalidOperationException(e.ToString());
                }
            }
            // The domain's own connection to the display is left open as the domain ends: what it has not sent yet (the
            // closed windows' destruction) is sent now, or the closed Outlook window stays on the display over the shared one.
            System.Windows.Forms.Application.DoEvents();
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

        public ServerProcess() : this(null)
        {
        }

        /// <param name="prepare">Changes the copy of the sample data (given its folder) before the server starts.</param>
        internal ServerProcess(Action<string> prepare)
        {
            string folder = Path.GetDirectoryName(typeof(ServerProcess).Assembly.Location);
            Copy(Path.Combine(folder, "server-data"), DataFolder);
            prepare?.Invoke(DataFolder);
            ProcessStartInfo start = new ProcessStartInfo(Process.GetCurrentProcess().MainModule.FileName,
                "\"" + Path.Combine(folder, "DorsarenServer.exe") + "\" " + Port + " \"" + DataFolder + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            process = Process.Start(start);
            ManualResetEventSlim listening = new ManualResetEventSlim();
            process.OutputDataReceived += (s, e) =>
            {
                lock (output)
                    output.Add(e.Data);
                listening.Set();
            };
            process.BeginOutputReadLine();
            listening.Wait();
        }

        private readonly System.Collections.Generic.List<string> output = new System.Collections.Generic.List<string>();

        /// <summary>The lines the server wrote so far: its start, then one per request ("HEAD /path -> 200").</summary>
        public string[] Output
        {
            get
            {
                lock (output)
                    return output.ToArray();
            }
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
