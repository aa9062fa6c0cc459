// Stand-in for Outlook's explorer window: the folder list, the current folder's items (sender, subject, received time,
// categories; the view's filter applies), a reading pane, a New Mail button, an area where add-ins put their ribbon or
// command bars, the item and folder context menus, and the places where add-in panes dock. A host program calls
// ExplorerWindow.Run(application): Startup is raised once the window shows, Quit when it closes.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Outlook
{
    public class ExplorerWindow : Form, IPaneHost
    {
        internal static bool Running;
        static readonly PropertyInfo ShowWithoutActivationProperty = typeof(Form).GetProperty("ShowWithoutActivation", BindingFlags.Instance | BindingFlags.NonPublic);
        static readonly MethodInfo WndProcMethod = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
        const int WmKillFocus = 0x0008;

        /// <summary>
        /// Raised when an explorer window opens, for add-ins to put their controls in (AddinArea, ItemMenu, FolderMenu).
        /// </summary>
        internal static event Action<ExplorerWindow> Opened;

        /// <summary>
        /// A key pressed in an explorer or inspector window; listeners set Handled when it was their shortcut.
        /// </summary>
        internal static event EventHandler<KeyEventArgs> ShortcutKey;

        internal readonly Application Application;
        internal readonly Explorer Explorer;
        internal readonly Panel AddinArea = new Panel { Dock = DockStyle.Top, AutoSize = true };
        internal readonly ContextMenuStrip ItemMenu = new ContextMenuStrip();
        internal readonly ContextMenuStrip FolderMenu = new ContextMenuStrip();
        readonly TreeView folderTree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
        readonly ListView itemList = new ListView { Dock = DockStyle.Fill, View = System.Windows.Forms.View.Details, FullRowSelect = true, HideSelection = false };
        readonly TextBox readingPane = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
        readonly SplitContainer center = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
        readonly Dictionary<PaneRegion, Control> regions = new Dictionary<PaneRegion, Control>();
        readonly Timer refreshTimer = new Timer { Interval = 1000 };
        string shownSignature, folderSignature;
        bool filling, explorerCovered;
        Control focusedControl;

        ExplorerWindow(Application application)
        {
            Application = application;
            Explorer = application.ActiveExplorer();
            Explorer.Window = this;
            Text = Explorer.Caption;
            Size = new Size(Math.Min(Screen.PrimaryScreen.WorkingArea.Width, 1400), Math.Min(Screen.PrimaryScreen.WorkingArea.Height, 1000));
            KeyPreview = true;

            Panel navigation = new Panel { Dock = DockStyle.Left, Width = 220 };
            Panel items = new Panel { Dock = DockStyle.Fill };
            Panel reading = new Panel { Dock = DockStyle.Fill };
            Panel todo = new Panel { Dock = DockStyle.Right, Width = 0, MinimumSize = new Size(1, 1) };
            navigation.Controls.Add(folderTree);
            items.Controls.Add(itemList);
            reading.Controls.Add(readingPane);
            center.Panel1.Controls.Add(items);
            center.Panel2.Controls.Add(reading);
            Panel folderView = new Panel { Dock = DockStyle.Fill, Visible = false };
            AddRegions(items, PaneRegion.ItemsTop, PaneRegion.ItemsBottom, PaneRegion.ItemsLeft, PaneRegion.ItemsRight);
            AddRegions(reading, PaneRegion.ReadingTop, PaneRegion.ReadingBottom, PaneRegion.ReadingLeft, PaneRegion.ReadingRight);
            regions[PaneRegion.NavigationBottom] = AddRegion(navigation, DockStyle.Bottom);
            regions[PaneRegion.TodoBar] = todo;
            regions[PaneRegion.FolderView] = folderView;

            ToolStrip hostBar = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
            hostBar.Items.Add("New Mail", null, (s, e) => ((OutlookItem)application.CreateItem(OlItemType.olMailItem)).Display());
            Controls.Add(center);
            Controls.Add(folderView);
            Controls.Add(todo);
            Controls.Add(new Splitter { Dock = DockStyle.Left });
            Controls.Add(navigation);
            Controls.Add(AddinArea);
            Controls.Add(hostBar);

            foreach (string column in new[] { "From", "Subject", "Received", "Categories" })
                itemList.Columns.Add(column, column == "Subject" ? 360 : 170);
            itemList.SelectedIndexChanged += (s, e) => { if (!filling) SelectionChanged(); };
            itemList.DoubleClick += (s, e) => { foreach (OutlookItem item in SelectedItems()) item.Display(); };
            itemList.ContextMenuStrip = ItemMenu;
            folderTree.ContextMenuStrip = FolderMenu;
            folderTree.AfterSelect += (s, e) => { if (!filling) Explorer.CurrentFolder = (MAPIFolder)e.Node.Tag; };
            folderTree.NodeMouseClick += (s, e) => { if (e.Button == MouseButtons.Right) folderTree.SelectedNode = e.Node; };
            ItemMenu.Opening += (s, e) =>
            {
                ItemMenu.Items.Clear();
                List<OutlookItem> selected = SelectedItems();
                ItemMenu.Items.Add("Open", null, (o, a) => selected.ForEach(i => i.Display()));
                ItemMenu.Items.Add("Delete", null, (o, a) => selected.ForEach(i => i.Delete()));
                application.Raise(HostEventKind.ItemContextMenuDisplay, Explorer, Explorer.Selection);
                e.Cancel = selected.Count == 0;
            };
            FolderMenu.Opening += (s, e) => { FolderMenu.Items.Clear(); application.Raise(HostEventKind.FolderContextMenuDisplay, Explorer, Explorer.CurrentFolder); e.Cancel = FolderMenu.Items.Count == 0; };
            ItemMenu.Closed += (s, e) => application.Raise(HostEventKind.ContextMenuClose, Explorer);
            Activated += (s, e) => application.Activate(Explorer);
            Deactivate += (s, e) => application.Deactivate(Explorer);
            ResizeBegin += (s, e) => application.Raise(HostEventKind.ExplorerBeforeSize, Explorer);
            Resize += (s, e) =>
            {
                Explorer.Width = Width;
                if (WindowState == FormWindowState.Maximized)
                    application.Raise(HostEventKind.ExplorerBeforeMaximize, Explorer);
            };
            Shown += (s, e) =>
            {
                center.SplitterDistance = center.Height * 2 / 3;
                application.Activate(Explorer);
                // Mono raises Shown while the window is being shown and then gives the focus to this window: the add-in's
                // notes shown at Startup would lose it to Outlook's window underneath. Startup comes once that is done.
                BeginInvoke(new Action(application.RaiseStartup));
                System.Windows.Forms.Application.Idle += FollowAddinWindows;
            };
            FormClosing += (s, e) =>
            {
                System.Windows.Forms.Application.Idle -= FollowAddinWindows;
                // Windows deactivates a closing window and takes the keyboard focus from its focused control before the window
                // goes (DestroyWindow: WM_ACTIVATE, then WM_KILLFOCUS), and Outlook tells add-ins of the close only then: the
                // control gets its LostFocus while the add-in runs. Mono keeps it focused until its window is destroyed, and
                // a form given the focus hands it straight back to its active control.
                application.Deactivate(Explorer);
                Control focused = WindowAnswers.Focused(this);
                if (focused != null)
                    WndProcMethod.Invoke(focused, new object[] { Message.Create(focused.Handle, WmKillFocus, IntPtr.Zero, IntPtr.Zero) });
                application.RaiseQuit();
                application.Raise(HostEventKind.ExplorerClose, Explorer);
            };
            refreshTimer.Tick += (s, e) => RefreshIfChanged();
            application.HostEvent += HostEvent;
            FillFolders();
            FillItems();
            CreateHandle();
            refreshTimer.Start();
        }

        /// <summary>
        /// Shows the explorer window of the application and runs it until it is closed.
        /// </summary>
        public static void Run(Application application)
        {
            Running = true;
            WindowAnswers.Attach();
            using (ExplorerWindow window = new ExplorerWindow(application))
            {
                if (Opened != null)
                    Opened(window);
                System.Windows.Forms.Application.Run(window);
            }
            WindowAnswers.Detach();
            Running = false;
        }

        internal static void OnShortcutKey(KeyEventArgs e)
        {
            if (ShortcutKey != null)
                ShortcutKey(null, e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            OnShortcutKey(e);
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Windows gives the focus to a window as it shows: while one of the add-in's own windows is up (a dialog, or a
        /// pop-up shown to take the focus), the Outlook window that was active is deactivated, and it is activated again
        /// once none is left. Checked whenever the message queue runs empty, as no window manager may be there to tell.
        /// The explorer activated again, after an add-in window or an open item's window over it, takes the focus back.
        /// </summary>
        void FollowAddinWindows(object sender, EventArgs e)
        {
            object active = Application.ActiveWindow();
            Form addinWindow = AddinWindow();
            if (addinWindow != null)
            {
                Application.Deactivate(active);
                KeepFocus(addinWindow);
            }
            else
            {
                // Windows gives the focus back to the control that had it as the window over the Outlook window (the add-in's,
                // or an open item's) closes, or to the window itself where none had it. Mono asks a window manager to (with
                // none, as under Xvfb, the focus is left nowhere, and a click then focuses nothing in the window), and
                // closing a window refocuses only the outermost of the nested containers that hold that control. A control
                // given the focus since the window closed keeps it, as this may run only after that.
                if (explorerCovered && active == Explorer)
                {
                    Control now = WindowAnswers.Focused(this);
                    if (focusedControl != null && !focusedControl.IsDisposed && (now == null || now.Contains(focusedControl)))
                        focusedControl.Focus();
                    else
                        KeepFocus(this);
                }
                else if (active is Inspector)
                    KeepFocus(((Inspector)active).Window);
                focusedControl = WindowAnswers.Focused(this) ?? focusedControl;
                Application.Activate(active);
            }
            explorerCovered = addinWindow != null || active != Explorer;
        }

        /// <summary>
        /// Windows keeps the focus in the active window (the add-in's, or an open item's): where a window closes over it (a
        /// question over the pop-up tagger or the open mail) and Mono leaves the focus nowhere, it goes back to the control
        /// that last had it there: the window's active control, down through the containers holding it.
        /// </summary>
        static void KeepFocus(ContainerControl window)
        {
            if (WindowAnswers.Focused() != null)
                return;
            Control control = window;
            while (control is ContainerControl && ((ContainerControl)control).ActiveControl != null)
                control = ((ContainerControl)control).ActiveControl;
            control.Focus();
        }

        /// <summary>
        /// The add-in's own window that took the focus as it showed (the last one shown of those up), or null.
        /// </summary>
        internal static Form AddinWindow()
        {
            return System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.TopLevel && !(f is IPaneHost) && !(bool)ShowWithoutActivationProperty.GetValue(f, null));
        }

        void AddRegions(Panel owner, PaneRegion top, PaneRegion bottom, PaneRegion left, PaneRegion right)
        {
            regions[left] = AddRegion(owner, DockStyle.Left);
            regions[right] = AddRegion(owner, DockStyle.Right);
            regions[top] = AddRegion(owner, DockStyle.Top);
            regions[bottom] = AddRegion(owner, DockStyle.Bottom);
        }

        static Panel AddRegion(Panel owner, DockStyle dock)
        {
            Panel region = new Panel { Dock = dock, Width = 0, Height = 0, MinimumSize = new Size(1, 1) };
            owner.Controls.Add(region);
            return region;
        }

        void IPaneHost.ShowPane(Form pane, PaneRegion region)
        {
            Control host = regions[region];
            if (pane.Parent != host)
            {
                pane.TopLevel = false;
                pane.FormBorderStyle = FormBorderStyle.None;
                pane.Dock = host.Dock;
                // A control squeezed to no size is unmapped under X11, which sends Mono's embedded forms round in circles.
                pane.MinimumSize = new Size(Math.Max(pane.MinimumSize.Width, 1), Math.Max(pane.MinimumSize.Height, 1));
                if (pane.Dock == DockStyle.Left || pane.Dock == DockStyle.Right)
                    pane.Width = Math.Min(Math.Max(pane.Width, 200), 320);
                else if (pane.Dock != DockStyle.Fill)
                    pane.Height = Math.Min(Math.Max(pane.Height, 60), 200);
                host.Controls.Add(pane);
            }
            FitRegions();
            pane.Show();
        }

        void IPaneHost.HidePane(Form pane)
        {
            pane.Hide();
            if (pane.Parent != null)
                pane.Parent.Controls.Remove(pane);
            FitRegions();
        }

        /// <summary>
        /// Sizes each dock region to the panes in it; a pane docked as the folder's view covers the item list and
        /// reading pane.
        /// </summary>
        void FitRegions()
        {
            foreach (Control region in regions.Values)
            {
                List<Control> panes = region.Controls.Cast<Control>().ToList();
                if (region.Dock == DockStyle.Left || region.Dock == DockStyle.Right)
                    region.Width = panes.Sum(c => c.Width);
                else if (region.Dock != DockStyle.Fill)
                    region.Height = panes.Sum(c => c.Height);
                else
                    region.Visible = panes.Count > 0;
            }
            center.Visible = !regions[PaneRegion.FolderView].Visible;
        }

        void HostEvent(object sender, HostEventArgs e)
        {
            if (e.Source != Explorer || IsDisposed)
                return;
            if (e.Kind == HostEventKind.ExplorerFolderSwitch)
            {
                Text = Explorer.Caption;
                SelectFolderNode(folderTree.Nodes);
                FillItems();
            }
            else if (e.Kind == HostEventKind.ViewChange)
            {
                FillItems();
            }
        }

        void SelectFolderNode(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Tag == Explorer.CurrentFolder)
                {
                    filling = true;
                    folderTree.SelectedNode = node;
                    filling = false;
                }
                SelectFolderNode(node.Nodes);
            }
        }

        void FillFolders()
        {
            filling = true;
            folderTree.BeginUpdate();
            folderTree.Nodes.Clear();
            foreach (MailStore store in Application.Mailbox.Stores)
            {
                TreeNode root = AddFolderNode(folderTree.Nodes, store.Root);
                if (store.SearchFolders.Count > 0)
                {
                    TreeNode searches = root.Nodes.Add("Search Folders");
                    foreach (MAPIFolder folder in store.SearchFolders)
                        AddFolderNode(searches.Nodes, folder);
                }
            }
            folderTree.ExpandAll();
            folderTree.EndUpdate();
            filling = false;
            SelectFolderNode(folderTree.Nodes);
            folderSignature = FolderSignature();
        }

        internal static TreeNode AddFolderNode(TreeNodeCollection nodes, MAPIFolder folder)
        {
            TreeNode node = nodes.Add(folder.Name);
            node.Tag = folder;
            foreach (MAPIFolder child in folder.Folders)
                AddFolderNode(node.Nodes, child);
            return node;
        }

        string FolderSignature()
        {
            return string.Join("|", Application.Mailbox.AllFolders().Select(f => f.EntryID + f.Name));
        }

        string ItemSignature(List<OutlookItem> shown)
        {
            return string.Join("|", shown.Select(i => i.EntryID + i.Subject + i.Categories + i.UnRead + i.SenderName));
        }

        void RefreshIfChanged()
        {
            if (FolderSignature() != folderSignature)
                FillFolders();
            if (ItemSignature(Explorer.ShownItems()) != shownSignature)
                FillItems();
        }

        /// <summary>
        /// Lists the items the explorer shows, keeping the selection where it can.
        /// </summary>
        void FillItems()
        {
            List<OutlookItem> shown = Explorer.ShownItems();
            HashSet<object> selected = new HashSet<object>(Explorer.Selection.Cast<object>());
            filling = true;
            itemList.BeginUpdate();
            itemList.Items.Clear();
            foreach (OutlookItem item in shown)
            {
                ListViewItem row = new ListViewItem(new[] { item.SenderName, item.Subject, item.ReceivedTime == DateTime.MinValue ? "" : item.ReceivedTime.ToString("g"), item.Categories });
                row.Tag = item;
                row.Selected = selected.Contains(item);
                if (item.UnRead)
                    row.Font = new Font(itemList.Font, FontStyle.Bold);
                itemList.Items.Add(row);
            }
            itemList.EndUpdate();
            filling = false;
            shownSignature = ItemSignature(shown);
            if (SelectedItems().Count != selected.Count)
                SelectionChanged();
            else
                ShowReadingPane();
        }

        List<OutlookItem> SelectedItems()
        {
            return itemList.SelectedItems.Cast<ListViewItem>().Select(r => (OutlookItem)r.Tag).ToList();
        }

        void SelectionChanged()
        {
            List<OutlookItem> selected = SelectedItems();
            if (selected.Count == 1)
                selected[0].UnRead = false;
            Explorer.Select(selected.Cast<object>());
            ShowReadingPane();
        }

        void ShowReadingPane()
        {
            OutlookItem item = SelectedItems().FirstOrDefault();
            readingPane.Text = item == null ? "" : "From: " + item.SenderName + (item.SenderEmailAddress.Length > 0 ? " <" + item.SenderEmailAddress + ">" : "") + "\r\nTo: " + item.To +
                "\r\nCC: " + item.CC + "\r\nSubject: " + item.Subject + "\r\nCategories: " + item.Categories + "\r\n\r\n" + item.Body.Replace("\r\n", "\n").Replace("\n", "\r\n");
        }
    }
}
