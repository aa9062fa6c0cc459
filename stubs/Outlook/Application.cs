// Stand-in for Outlook's Application (Microsoft.Office.Interop.Outlook): the host program over one in-memory
// mailbox (see Mailbox) with its explorer and inspectors. Besides what the add-in calls, a host program uses:
// new Application(mailboxFile), Version (set it to "12.0.0.0" for Outlook 2007's command bars), RaiseStartup(),
// RaiseQuit(), SaveMailbox(), and ExplorerWindow.Run(application) for the window.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Microsoft.Office.Interop.Outlook
{
    public class Application : _Application
    {
        internal static Application Current;
        internal readonly Mailbox Mailbox;
        internal readonly List<Inspector> Inspectors = new List<Inspector>();
        internal event EventHandler<HostEventArgs> HostEvent;
        readonly NameSpace session;
        readonly Explorers explorers = new Explorers();
        object activeWindow;
        bool windowActive;

        /// <summary>
        /// Opens the mailbox file (a missing file starts an empty mailbox with the standard folders) and one explorer
        /// on its Inbox.
        /// </summary>
        public Application(string mailboxFile)
        {
            Version = "14.0.0.0";
            Mailbox = Mailbox.Load(mailboxFile, this);
            session = new NameSpace(this);
            Explorer explorer = new Explorer(this, Mailbox.DefaultStore.GetDefaultFolder(6)).Self;
            explorers.List.Add(explorer);
            activeWindow = explorer;
            Current = this;
        }

        public string Version { get; set; }

        public NameSpace Session { get { return session; } }

        public Explorers Explorers { get { return explorers; } }

        public void SaveMailbox()
        {
            Mailbox.Save();
        }

        public void RaiseStartup()
        {
            Raise(HostEventKind.Startup, this);
        }

        public void RaiseQuit()
        {
            Raise(HostEventKind.Quit, this);
        }

        /// <summary>
        /// Tells the listeners; returns false when one of them cancelled.
        /// </summary>
        internal bool Raise(HostEventKind kind, object source, object target = null)
        {
            HostEventArgs e = new HostEventArgs { Kind = kind, Source = source, Target = target };
            if (HostEvent != null)
                HostEvent(this, e);
            return !e.Cancel;
        }

        public NameSpace GetNamespace(string type)
        {
            return session;
        }

        public Explorer ActiveExplorer()
        {
            return explorers.List.FirstOrDefault();
        }

        public Inspector ActiveInspector()
        {
            return activeWindow as Inspector;
        }

        public object ActiveWindow()
        {
            return activeWindow ?? ActiveExplorer();
        }

        internal void Activate(object window)
        {
            if (window == activeWindow && windowActive)
                return;
            object old = activeWindow;
            activeWindow = window;
            if (old != null && old != window && windowActive)
                Raise(old is Explorer ? HostEventKind.ExplorerDeactivate : HostEventKind.InspectorDeactivate, old);
            windowActive = true;
            Raise(window is Explorer ? HostEventKind.ExplorerActivate : HostEventKind.InspectorActivate, window);
        }

        /// <summary>
        /// The active Outlook window lost the focus to a window that is not Outlook's (an add-in's dialog): it is
        /// deactivated, and activated again (Activate) when it gets the focus back.
        /// </summary>
        internal void Deactivate(object window)
        {
            if (window != activeWindow || !windowActive)
                return;
            windowActive = false;
            Raise(window is Explorer ? HostEventKind.ExplorerDeactivate : HostEventKind.InspectorDeactivate, window);
        }

        public object CreateItem(OlItemType itemType)
        {
            OutlookItem item = OutlookItem.Create(new[] { "IPM.Note", "IPM.Appointment", "IPM.Contact", "IPM.Task" }[(int)itemType]);
            item.Application = this;
            return item;
        }

        /// <summary>
        /// A new mail item from a template file in this stand-in's mailbox format (an Item element); a missing or
        /// unreadable file throws.
        /// </summary>
        public object CreateItemFromTemplate(string templatePath, object inFolder = null)
        {
            OutlookItem item = Mailbox.ReadItemFile(templatePath);
            item.Application = this;
            return item;
        }

        /// <summary>
        /// Outlook's AdvancedSearch: scope is a list of quoted folder names or paths ("'Inbox', 'Sent Items'",
        /// "'\\Personal Folders'"), filter a DASL condition. AdvancedSearchComplete follows once the caller is done.
        /// </summary>
        public Search AdvancedSearch(string scope, object filter = null, object searchSubFolders = null, object tag = null)
        {
            Search search = new Search(this, scope, filter as string ?? "", searchSubFolders is bool && (bool)searchSubFolders, tag as string);
            SynchronizationContext context = SynchronizationContext.Current;
            if (context != null)
                context.Post(s => Raise(HostEventKind.AdvancedSearchComplete, s), search);
            else
                Raise(HostEventKind.AdvancedSearchComplete, search);
            return search;
        }

        internal Inspector OpenInspector(OutlookItem item)
        {
            Inspector inspector = Inspectors.FirstOrDefault(i => i.CurrentItem == item);
            if (inspector == null)
            {
                inspector = new Inspector(this, item).Self;
                Inspectors.Add(inspector);
                Raise(HostEventKind.NewInspector, inspector);
                inspector.Display();
            }
            Activate(inspector);
            return inspector;
        }

        internal void CloseInspectors(OutlookItem item)
        {
            foreach (Inspector inspector in Inspectors.Where(i => i.CurrentItem == item).ToList())
                inspector.Close(1);
        }

        internal void Closed(Inspector inspector)
        {
            Raise(HostEventKind.InspectorClose, inspector);
            Inspectors.Remove(inspector);
            if (activeWindow == inspector)
                Activate(Inspectors.Count > 0 ? (object)Inspectors[Inspectors.Count - 1] : ActiveExplorer());
        }

        /// <summary>
        /// Sends a mail: ItemSend (a listener may cancel), then the item goes to Sent Items (unless DeleteAfterSubmit),
        /// and a copy to the Inbox when the mailbox's own address is among the recipients.
        /// </summary>
        internal bool SendItem(OutlookItem item)
        {
            // A new mail has its conversation index (Outlook's starts a conversation) while ItemSend runs.
            if (item.ConversationIndex.Length == 0)
                item.Values["ConversationIndex"] = "01" + DateTime.Now.Ticks.ToString("X10").Substring(0, 10) + Guid.NewGuid().ToString("N").ToUpperInvariant();
            if (!Raise(HostEventKind.ItemSend, item))
                return false;
            CloseInspectors(item);
            item.SenderName = Mailbox.OwnerName;
            item.SenderEmailAddress = Mailbox.OwnerAddress;
            item.SentOn = DateTime.Now;
            item.ReceivedTime = item.SentOn;
            item.Values["Sent"] = true;
            bool toSelf = item.Recipients.Any(r => string.Equals(r.Address, Mailbox.OwnerAddress, StringComparison.OrdinalIgnoreCase));
            OutlookItem copy = toSelf ? item.Copy() : null;
            if (item.DeleteAfterSubmit)
            {
                if (item.Folder != null)
                    item.Folder.Items.Remove(item);
                item.Folder = null;
                item.Delete();
            }
            else
                item.Move(Mailbox.DefaultStore.GetDefaultFolder(5));
            if (copy != null)
            {
                copy.UnRead = true;
                Mailbox.DefaultStore.GetDefaultFolder(6).Items.Add(copy);
                Raise(HostEventKind.NewMail, copy);
            }
            return true;
        }
    }
}
