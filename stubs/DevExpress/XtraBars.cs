// Stand-in for DevExpress.XtraBars (bar manager, bar items, pop-up menus) and
// DevExpress.XtraBars.Docking: a PopupMenu shows its links as a WinForms ContextMenuStrip whose
// items raise the bar items' ItemClick; no tool bars are drawn.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars.Docking;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// Bar items hold their settings and raise ItemClick when a menu entry built from them is
    /// clicked. Each ShowPopup that BeforePopup does not cancel disposes the menu shown before and
    /// has BarMenu.Create build a new ContextMenuStrip from the links as they stand. That build
    /// skips null items and those set to Never, and puts a separator before a BeginGroup link
    /// unless it would come first. BarManager, its controller and the dock controls only hold
    /// settings and draw nothing.
    /// </summary>
    public enum BarItemVisibility { Always, Never }

    public class ItemClickEventArgs : EventArgs
    {
        internal ItemClickEventArgs(BarItem item)
        {
            Item = item;
        }

        /// <summary>
        /// Item is internal here, whereas DevExpress exposes it, along with the clicked Link, as a
        /// public property, so handlers outside this assembly cannot read which item was clicked.
        /// </summary>
        internal BarItem Item { get; private set; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItem : Component
    {
        public BarItem()
        {
            Enabled = true;
            ImageIndex = -1;
        }

        public event ItemClickEventHandler ItemClick;

        public string Caption { get; set; }
        public bool Enabled { get; set; }
        public Image Glyph { get; set; }
        public string Hint { get; set; }
        public int Id { get; set; }
        public int ImageIndex { get; set; }
        public string Name { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public object Tag { get; set; }
        public BarItemVisibility Visibility { get; set; }

        internal BarManager Manager { get; set; }

        internal virtual void PerformClick()
        {
            if (ItemClick != null)
            {
                ItemClick(this, new ItemClickEventArgs(this));
            }
        }
    }

    public class BarButtonItem : BarItem
    {
    }

    /// <summary>A menu item with a check mark; a click turns it over before ItemClick is raised.</summary>
    public class BarCheckItem : BarItem
    {
        public bool Checked { get; set; }

        internal override void PerformClick()
        {
            Checked = !Checked;
            base.PerformClick();
        }
    }

    public class BarListItem : BarItem
    {
    }

    public class BarLinkContainerItem : BarItem
    {
    }

    /// <summary>Where tool bars would dock; no tool bars are shown, so it takes no room.</summary>
    public class BarDockControl : Control
    {
        protected override Size DefaultSize
        {
            get { return Size.Empty; }
        }
    }

    public class BarDockControls : Collection<BarDockControl>
    {
    }

    public class BarItems : NotifyingCollection<BarItem>
    {
        private readonly BarManager manager;

        internal BarItems(BarManager manager)
        {
            this.manager = manager;
        }

        protected override void InsertItem(int index, BarItem item)
        {
            item.Manager = manager;
            base.InsertItem(index, item);
        }
    }

    public class BarManagerPropertiesBar
    {
        public bool AllowLinkLighting { get; set; }
    }

    public class BarAndDockingController : Component, ISupportInitialize
    {
        private readonly BarManagerPropertiesBar propertiesBar = new BarManagerPropertiesBar();

        public BarAndDockingController(IContainer container)
        {
            container.Add(this);
        }

        public string PaintStyleName { get; set; }
        public BarManagerPropertiesBar PropertiesBar { get { return propertiesBar; } }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    public class BarManager : Component, ISupportInitialize
    {
        private readonly BarDockControls dockControls = new BarDockControls();
        private readonly BarItems items;

        public BarManager(IContainer container)
        {
            items = new BarItems(this);
            container.Add(this);
        }

        public bool AllowCustomization { get; set; }
        public bool AllowMoveBarOnToolbar { get; set; }
        public bool AllowQuickCustomization { get; set; }
        public bool AllowShowToolbarsPopup { get; set; }
        public bool DockingEnabled { get; set; }
        public BarAndDockingController Controller { get; set; }
        public BarDockControls DockControls { get { return dockControls; } }
        public Control Form { get; set; }
        public ImageCollection Images { get; set; }
        public BarItems Items { get { return items; } }
        public int MaxItemId { get; set; }
        public ToolTipController ToolTipController { get; set; }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    /// <summary>A link of a menu to a bar item, with a separator line before it where BeginGroup is set.</summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false)
        {
        }

        public LinkPersistInfo(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        internal BarItem Item { get; private set; }
        internal bool BeginGroup { get; private set; }
    }

    public class LinksInfo : NotifyingCollection<LinkPersistInfo>
    {
    }

    public class PopupMenu : Component, ISupportInitialize
    {
        private readonly LinksInfo links = new LinksInfo();
        private ContextMenuStrip menu;

        public PopupMenu(IContainer container)
        {
            container.Add(this);
        }

        public event CancelEventHandler BeforePopup;

        public LinksInfo LinksPersistInfo { get { return links; } }
        public BarManager Manager { get; set; }
        public string Name { get; set; }

        /// <summary>Shows the menu at a screen point, unless a BeforePopup handler cancels.</summary>
        public void ShowPopup(Point screenPoint)
        {
            var e = new CancelEventArgs();
            if (BeforePopup != null)
            {
                BeforePopup(this, e);
            }
            if (e.Cancel)
            {
                return;
            }
            if (menu != null)
            {
                menu.Dispose();
            }
            menu = BarMenu.Create(links, Manager);
            menu.Show(screenPoint);
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && menu != null)
            {
                menu.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.XtraBars.Docking
{
    /// <summary>Builds the context menu of a pop-up menu's links, as they stand when it opens.</summary>
    internal static class BarMenu
    {
        internal static ContextMenuStrip Create(IEnumerable<LinkPersistInfo> links, BarManager manager)
        {
            var menu = new ContextMenuStrip();
            foreach (LinkPersistInfo link in links)
            {
                BarItem item = link.Item;
                if (item == null || item.Visibility == BarItemVisibility.Never)
                {
                    continue;
                }
                if (link.BeginGroup && menu.Items.Count > 0)
                {
                    menu.Items.Add(new ToolStripSeparator());
                }
                Image image = item.Glyph ?? (manager != null && manager.Images != null ? manager.Images[item.ImageIndex] : null);
                var menuItem = new ToolStripMenuItem(item.Caption, image)
                {
                    Enabled = item.Enabled,
                    ToolTipText = item.SuperTip != null ? item.SuperTip.ToText() : item.Hint,
                };
                var checkItem = item as BarCheckItem;
                if (checkItem != null)
                {
                    menuItem.Checked = checkItem.Checked;
                }
                menuItem.Click += (s, e) => item.PerformClick();
                menu.Items.Add(menuItem);
            }
            return menu;
        }
    }
}
