// Stand-in for how Add-in Express puts an add-in's user interface into Outlook's windows (AddinExpress.MSO): the
// module's ribbon tabs (Outlook 2010 and later) or command bars (Outlook 2007 and earlier) as WinForms controls in the
// explorer window, its context menu buttons in the item and folder context menus, and its keyboard shortcuts.
// Pressing a control raises its OnClick, OnAction or Click; changes the add-in makes to the controls show again.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;

namespace AddinExpress.MSO
{
    /// <summary>
    /// One instance serves one explorer window, unlike Add-in Express, which hands its controls to
    /// Office's own ribbon and command bars. Build moves the window's previous controls into
    /// replacing, then draws the add-in's ribbon tabs as tab pages or its command bars as tool
    /// strips. A change of a watched component, a folder switch or a new handle queues one rebuild
    /// through Schedule, and DisposeReplaced destroys the old controls on the second idle pass
    /// after.
    /// </summary>
    internal class HostUi
    {
        readonly ADXAddinModule module;
        readonly ExplorerWindow window;
        readonly HashSet<object> watched = new HashSet<object>();
        readonly Dictionary<ADXCommandBarAdvancedControl, ToolStripControlHost> hosts = new Dictionary<ADXCommandBarAdvancedControl, ToolStripControlHost>();
        readonly ToolTip toolTip = new ToolTip();
        List<Control> replacing = new List<Control>(), replaced = new List<Control>();
        bool pending;

        HostUi(ADXAddinModule module, ExplorerWindow window)
        {
            this.module = module;
            this.window = window;
            window.HandleCreated += (s, e) => Schedule();
            window.Application.HostEvent += HostEvent;
            System.Windows.Forms.Application.Idle += DisposeReplaced;
            window.Disposed += (s, e) => System.Windows.Forms.Application.Idle -= DisposeReplaced;
            Build();
        }

        /// <summary>
        /// Puts the module's controls into every explorer window that opens and passes it the keys pressed.
        /// </summary>
        internal static void Attach(ADXAddinModule module)
        {
            ExplorerWindow.Opened += window => new HostUi(module, window);
            ExplorerWindow.ShortcutKey += (s, e) =>
            {
                // Any stops at the first shortcut whose Press accepts the key, so of two shortcuts
                // on one key only the first that Components yields fires, and the key goes no
                // further.
                if (module.HandleShortcuts && module.Components<ADXKeyboardShortcut>().Any(k => k.Press(e.KeyData)))
                    e.Handled = e.SuppressKeyPress = true;
            };
        }

        bool Ribbon
        {
            get { return int.Parse(module.HostVersion.Split('.')[0]) >= 14; }
        }

        void HostEvent(object sender, HostEventArgs e)
        {
            if (e.Kind == HostEventKind.ExplorerFolderSwitch)
                Schedule();
            else if (e.Kind == HostEventKind.ItemContextMenuDisplay)
                AddContextMenu("Context Menu", window.ItemMenu);
            else if (e.Kind == HostEventKind.FolderContextMenuDisplay)
                AddContextMenu("Folder Context Menu", window.FolderMenu);
        }

        void AddContextMenu(string name, ContextMenuStrip menu)
        {
            foreach (ADXContextMenu contextMenu in module.Components<ADXContextMenu>().Where(m => m.CommandBarName == name))
                AddItems(menu.Items, contextMenu.Controls, true);
        }

        /// <summary>
        /// Rebuilds the controls once the add-in has finished its current round of changes.
        /// </summary>
        void Schedule()
        {
            if (pending || !window.IsHandleCreated || window.IsDisposed)
                return;
            // pending folds a burst of Changed events into one Build; without a handle BeginInvoke
            // cannot be called, so HandleCreated schedules it instead.
            pending = true;
            window.BeginInvoke((Action)Build);
        }

        void Watch(object component)
        {
            if (!watched.Add(component))
                return;
            if (component is ADXRibbonComponent)
                ((ADXRibbonComponent)component).Changed += (s, e) => Schedule();
            else if (component is ADXCommandBarControl)
                ((ADXCommandBarControl)component).Changed += (s, e) => Schedule();
            else if (component is ADXCommandBar)
                ((ADXCommandBar)component).Changed += (s, e) => Schedule();
        }

        void Build()
        {
            pending = false;
            Control area = window.AddinArea;
            int selectedTab = area.Controls.OfType<TabControl>().Select(t => t.SelectedIndex).FirstOrDefault();
            foreach (Control old in area.Controls.Cast<Control>().ToList())
            {
                ToolStrip strip = old as ToolStrip;
                if (strip != null)
                    foreach (ToolStripControlHost host in hosts.Values)
                        strip.Items.Remove(host);
                area.Controls.Remove(old);
                replacing.Add(old);
            }
            if (Ribbon)
                BuildRibbon(area, selectedTab);
            else
                BuildCommandBars(area);
        }

        /// <summary>
        /// X reports a key to the window under the pointer where that lies in the window with the focus, and Mono drops the
        /// keys reported to a window it destroyed before it read them (Windows gives every key to the focused control): the
        /// controls a rebuild replaces are taken out of the window at once, and destroyed once the keys already reported to
        /// them are read, after a round trip to the display (PointToScreen) and the next idle moment.
        /// </summary>
        void DisposeReplaced(object sender, EventArgs e)
        {
            if (replaced.Count == 0 && replacing.Count == 0)
                return;
            foreach (Control old in replaced)
                old.Dispose();
            replaced.Clear();
            List<Control> read = replaced;
            replaced = replacing;
            replacing = read;
            if (replaced.Count > 0 && !window.IsDisposed)
                window.PointToScreen(Point.Empty);
        }

        void BuildRibbon(Control area, int selectedTab)
        {
            MAPIFolder folder = window.Explorer.CurrentFolder;
            // Indexed by OlItemType: a post folder (6) also opens the mail tab, and a value past 6
            // throws IndexOutOfRangeException.
            string builtIn = new[] { "TabMail", "TabCalendar", "TabContacts", "TabTasks", "TabJournal", "TabNotes", "TabMail" }[(int)folder.DefaultItemType];
            ADXRibbonTab[] tabs = module.Components<ADXRibbonTab>().Where(t => (t.Ribbons & ADXRibbons.msrOutlookExplorer) != 0).ToArray();
            TabControl tabControl = Unfocusable(new TabControl { Dock = DockStyle.Top });
            TabPage home = new TabPage("Home");
            tabControl.TabPages.Add(home);
            FlowLayoutPanel homeGroups = Row(home);
            foreach (ADXRibbonTab tab in tabs)
            {
                Watch(tab);
                FlowLayoutPanel groups = homeGroups;
                if (!tab.Visible)
                {
                    continue;
                }
                // A tab without IdMso gets its own page; one naming a built-in tab adds its groups
                // to Home only while the current folder shows that tab.
                if (tab.IdMso.Length == 0)
                {
                    TabPage page = new TabPage(tab.Caption);
                    tabControl.TabPages.Add(page);
                    groups = Row(page);
                }
                else if (tab.IdMso != builtIn)
                {
                    continue;
                }
                // Office shows a control once per Id, however often it was added.
                foreach (ADXRibbonComponent group in tab.Controls.List.GroupBy(c => c.Id).Select(g => g.First()))
                    groups.Controls.Add(RibbonControl(group));
            }
            // Keeps the tab the user had picked: with index 2 before and only two pages now, 1 is
            // selected.
            tabControl.SelectedIndex = Math.Min(selectedTab, tabControl.TabCount - 1);
            // Mono's tab control takes the focus as another tab is picked: it goes back to where it was.
            Control focused = null;
            tabControl.Deselecting += (s, e) => focused = WindowAnswers.Focused(window);
            tabControl.SelectedIndexChanged += (s, e) => { if (focused != null && !focused.IsDisposed) focused.Focus(); };
            // Each page's first control is its Row; the tallest row laid out at the area's width
            // less 8, plus 30 for the tab headers, sets the height.
            tabControl.Height = tabControl.TabPages.Cast<TabPage>().Max(p => p.Controls[0].GetPreferredSize(new Size(area.Width - 8, 0)).Height) + 30;
            area.Controls.Add(tabControl);
        }

        static FlowLayoutPanel Row(Control page)
        {
            FlowLayoutPanel row = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
            page.Controls.Add(row);
            return row;
        }

        Control RibbonControl(ADXRibbonComponent component)
        {
            Watch(component);
            Control control;
            ADXRibbonControls children = Children(component);
            if (component is ADXRibbonGroup || component is ADXRibbonBox)
            {
                FlowLayoutPanel panel = new FlowLayoutPanel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = component is ADXRibbonGroup, Margin = new Padding(2) };
                ADXRibbonBox box = component as ADXRibbonBox;
                panel.FlowDirection = box != null && box.BoxStyle == ADXRibbonXBoxStyle.Vertical ? FlowDirection.TopDown : FlowDirection.LeftToRight;
                foreach (ADXRibbonComponent child in children)
                    panel.Controls.Add(RibbonControl(child));
                if (box != null)
                    return Show(panel, component);
                GroupBox group = new GroupBox { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
                panel.Location = new Point(4, 16);
                group.Controls.Add(panel);
                control = group;
            }
            else if (component is ADXRibbonCheckBox)
            {
                ADXRibbonCheckBox checkBox = (ADXRibbonCheckBox)component;
                control = new CheckBox { Checked = checkBox.Pressed, AutoCheck = false, AutoSize = true };
                control.Click += (s, e) => checkBox.Press();
            }
            else if (component is ADXRibbonButton && ((ADXRibbonButton)component).ToggleButton)
            {
                ADXRibbonButton button = (ADXRibbonButton)component;
                control = new CheckBox { Appearance = Appearance.Button, Checked = button.Pressed, AutoCheck = false, AutoSize = true };
                control.Click += (s, e) => button.Press();
            }
            else
            {
                Button button = new Button { AutoSize = true, TextImageRelation = TextImageRelation.ImageBeforeText };
                if (component is ADXRibbonButton)
                {
                    button.Click += (s, e) => ((ADXRibbonButton)component).Press();
                }
                else
                {
                    ContextMenuStrip menu = new ContextMenuStrip();
                    button.Click += (s, e) =>
                    {
                        menu.Items.Clear();
                        AddRibbonItems(menu.Items, component);
                        menu.Show(button, 0, button.Height);
                    };
                }
                control = button;
            }
            ADXRibbonButton plain = component as ADXRibbonButton;
            bool dropDown = component is ADXRibbonMenu || component is ADXRibbonGallery;
            // A ribbon button with ShowCaption off and an image shows no text; menus and galleries
            // get a down arrow after the caption.
            control.Text = plain != null && !plain.ShowCaption && ImageOf(component) != null ? "" : component.Caption + (dropDown ? " \u25BE" : "");
            if (control is ButtonBase)
                ((ButtonBase)control).Image = ImageOf(component);
            toolTip.SetToolTip(control, (component.ScreenTip + "\n" + component.SuperTip).Trim());
            return Show(control, component);
        }

        static Control Show(Control control, ADXRibbonComponent component)
        {
            Unfocusable(control);
            control.Visible = component.Visible;
            control.Enabled = component.Enabled;
            return control;
        }

        /// <summary>
        /// Office's ribbon takes no keyboard focus when it is clicked: the keys go on to where the user was typing.
        /// </summary>
        static T Unfocusable<T>(T control) where T : Control
        {
            typeof(Control).GetMethod("SetStyle", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { ControlStyles.Selectable, false });
            return control;
        }

        static ADXRibbonControls Children(ADXRibbonComponent component)
        {
            return component is ADXRibbonTab ? ((ADXRibbonTab)component).Controls : component is ADXRibbonGroup ? ((ADXRibbonGroup)component).Controls
                : component is ADXRibbonBox ? ((ADXRibbonBox)component).Controls : component is ADXRibbonMenu ? ((ADXRibbonMenu)component).Controls : null;
        }

        /// <summary>
        /// The entries of a ribbon menu or gallery as menu items.
        /// </summary>
        void AddRibbonItems(ToolStripItemCollection items, ADXRibbonComponent owner)
        {
            ADXRibbonGallery gallery = owner as ADXRibbonGallery;
            if (gallery != null)
            {
                for (int i = 0; i < gallery.Items.List.Count; i++)
                {
                    int index = i;
                    ADXRibbonItem item = gallery.Items.List[i];
                    items.Add(new ToolStripMenuItem(item.Caption, ImageOf(item), (s, e) => gallery.Choose(index)) { ToolTipText = item.SuperTip });
                }
                return;
            }
            foreach (ADXRibbonComponent child in Children(owner).List.Where(c => c.Visible))
            {
                if (child is ADXRibbonMenuSeparator)
                {
                    items.Add(new ToolStripSeparator());
                    continue;
                }
                ToolStripMenuItem menuItem = new ToolStripMenuItem(child.Caption, ImageOf(child)) { Enabled = child.Enabled, ToolTipText = child.ScreenTip };
                if (child is ADXRibbonCheckBox)
                {
                    menuItem.Checked = ((ADXRibbonCheckBox)child).Pressed;
                    menuItem.Click += (s, e) => ((ADXRibbonCheckBox)child).Press();
                }
                else if (child is ADXRibbonButton)
                {
                    menuItem.Checked = ((ADXRibbonButton)child).Pressed;
                    menuItem.Click += (s, e) => ((ADXRibbonButton)child).Press();
                }
                else
                {
                    AddRibbonItems(menuItem.DropDownItems, child);
                }
                items.Add(menuItem);
            }
        }

        static Image ImageOf(ADXRibbonComponent component)
        {
            return ImageOf(component.ImageList, component.Image);
        }

        static Image ImageOf(ImageList list, int index)
        {
            return list != null && index >= 0 && index < list.Images.Count ? list.Images[index] : null;
        }

        void BuildCommandBars(Control area)
        {
            MAPIFolder folder = window.Explorer.CurrentFolder;
            foreach (ADXCommandBar bar in module.Components<ADXCommandBar>().Where(b => !(b is ADXContextMenu)).Reverse())
            {
                Watch(bar);
                ADXOlExplorerCommandBar explorerBar = bar as ADXOlExplorerCommandBar;
                // FolderName empty or "*" matches any folder; ItemTypes is tested at bit 1 <<
                // DefaultItemType, so a contacts folder (2) needs the flag valued 4.
                bool fits = explorerBar == null || ((explorerBar.FolderName.Length == 0 || explorerBar.FolderName == "*" || explorerBar.FolderName == folder.Name)
                    && (explorerBar.ItemTypes & (ADXOlExplorerItemTypes)(1 << (int)folder.DefaultItemType)) != 0);
                if (!bar.Visible || !bar.Enabled || !fits)
                    continue;
                ToolStrip strip = new ToolStrip { Dock = DockStyle.Top, Text = bar.CommandBarName, ShowItemToolTips = true };
                AddItems(strip.Items, bar.Controls, false);
                strip.LayoutCompleted += (s, e) => Locate(strip);
                area.Controls.Add(strip);
            }
        }

        /// <summary>
        /// The controls of a command bar, popup or context menu as tool strip or menu items.
        /// </summary>
        void AddItems(ToolStripItemCollection items, ADXBaseControlCollection controls, bool menu)
        {
            foreach (ADXCommandBarControl control in controls.List)
            {
                Watch(control);
                if (!control.Visible)
                    continue;
                if (control.BeginGroup && items.Count > 0)
                    items.Add(new ToolStripSeparator());
                ToolStripItem item;
                ADXCommandBarButton button = control.AsButton;
                ADXCommandBarPopup popup = control.AsPopup;
                ADXCommandBarAdvancedControl advanced = control.AsAdvancedControl;
                if (button != null)
                {
                    Image image = button.Style == ADXMsoButtonStyle.adxMsoButtonCaption ? null : ImageOf(button.ImageList, button.Image);
                    string text = button.Style == ADXMsoButtonStyle.msoButtonIcon && image != null ? "" : button.Caption.Replace("&", "");
                    item = menu ? new ToolStripMenuItem(text, image) { Checked = button.State == ADXMsoButtonState.msoButtonDown }
                        : (ToolStripItem)new ToolStripButton(text, image) { Checked = button.State == ADXMsoButtonState.msoButtonDown };
                    item.Click += (s, e) => button.Press();
                }
                else if (popup != null)
                {
                    ToolStripDropDownItem dropDown = menu ? new ToolStripMenuItem(popup.Caption) : (ToolStripDropDownItem)new ToolStripDropDownButton(popup.Caption);
                    AddItems(dropDown.DropDownItems, popup.Controls, true);
                    item = dropDown;
                }
                else if (advanced != null && advanced.Control != null)
                {
                    ToolStripControlHost host;
                    if (!hosts.TryGetValue(advanced, out host))
                        hosts[advanced] = host = new ToolStripControlHost(advanced.Control);
                    host.Size = new Size(advanced.Width > 0 ? advanced.Width : advanced.Control.Width, advanced.Height > 0 ? advanced.Height : advanced.Control.Height);
                    // The bar gives the control the size the add-in set; a tool strip here sizes it to its preferred
                    // size, none for a user control, which then is not shown.
                    advanced.Control.MinimumSize = advanced.Control.MaximumSize = host.Size;
                    item = host;
                }
                else
                {
                    continue;
                }
                item.Tag = control;
                item.Enabled = control.Enabled;
                item.ToolTipText = control.TooltipText;
                items.Add(item);
            }
        }

        /// <summary>
        /// Tells the controls where the window shows them (screen pixels), as the add-in reads Left, Top and Height.
        /// </summary>
        static void Locate(ToolStrip strip)
        {
            foreach (ToolStripItem item in strip.Items)
            {
                ADXCommandBarControl control = item.Tag as ADXCommandBarControl;
                if (control == null || !strip.IsHandleCreated)
                    continue;
                Point screen = strip.PointToScreen(item.Bounds.Location);
                control.Left = screen.X;
                control.Top = screen.Y;
                if (!(control is ADXCommandBarAdvancedControl))
                    control.Height = item.Height;
            }
        }
    }
}
