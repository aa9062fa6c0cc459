// Stand-in for Add-in Express's ADXOutlookAppEvents (AddinExpress.MSO): Outlook's application, explorer and inspector
// events, raised from the Outlook stand-in's events.
using System;
using System.ComponentModel;
using Microsoft.Office.Interop.Outlook;

namespace AddinExpress.MSO
{
    public class ADXOutlookAppEvents : Component
    {
        public ADXOutlookAppEvents(IContainer container)
        {
            container.Add(this);
            if (Application.Current != null)
                Application.Current.HostEvent += HostEvent;
        }

        public event EventHandler Startup;
        public event EventHandler Quit;
        public event EventHandler<object> ExplorerActivate;
        public event EventHandler<object> ExplorerDeactivate;
        public event EventHandler<object> ExplorerClose;
        public event EventHandler<object> ExplorerFolderSwitch;
        public event EventHandler<object> ExplorerSelectionChange;
        public event EventHandler<ADXOlExplorerBeforeFolderSwitchEventArgs> ExplorerBeforeFolderSwitch;
        public event EventHandler<ADXHostActionEventArgs> ExplorerBeforeSize;
        public event EventHandler<ADXHostActionEventArgs> ExplorerBeforeMaximize;
        public event ADXOlInspector_EventHandler NewInspector;
        public event ADXOlInspector_EventHandler InspectorActivate;
        public event ADXOlInspector_EventHandler InspectorDeactivate;
        public event ADXOlInspector_EventHandler InspectorClose;
        public event EventHandler<ADXOlItemSendEventArgs> ItemSend;
        public event EventHandler<object> AdvancedSearchComplete;
        public event ADXOlItemContextMenu_EventHandler ItemContextMenuDisplay;
        public event EventHandler<ADXOlContextMenu> ContextMenuClose;

        void HostEvent(object sender, HostEventArgs e)
        {
            ADXAddinModule module = ADXAddinModule.CurrentInstance;
            if (module == null)
                return;
            switch (e.Kind)
            {
                case HostEventKind.Startup: module.Run(() => Raise(Startup, EventArgs.Empty)); break;
                case HostEventKind.Quit: module.Run(() => Raise(Quit, EventArgs.Empty)); break;
                case HostEventKind.ExplorerActivate: module.Run(() => Raise(ExplorerActivate, e.Source)); break;
                case HostEventKind.ExplorerDeactivate: module.Run(() => Raise(ExplorerDeactivate, e.Source)); break;
                case HostEventKind.ExplorerClose: module.Run(() => Raise(ExplorerClose, e.Source)); break;
                case HostEventKind.ExplorerFolderSwitch: module.Run(() => Raise(ExplorerFolderSwitch, e.Source)); break;
                case HostEventKind.ExplorerSelectionChange: module.Run(() => Raise(ExplorerSelectionChange, e.Source)); break;
                // These two events get fresh args whose Cancel is never read back, so a handler
                // cannot stop the resize here, unlike Add-in Express.
                case HostEventKind.ExplorerBeforeSize: module.Run(() => Raise(ExplorerBeforeSize, new ADXHostActionEventArgs())); break;
                case HostEventKind.ExplorerBeforeMaximize: module.Run(() => Raise(ExplorerBeforeMaximize, new ADXHostActionEventArgs())); break;
                case HostEventKind.AdvancedSearchComplete: module.Run(() => Raise(AdvancedSearchComplete, e.Source)); break;
                // This stub always reports the normal context menu, while Add-in Express names the
                // menu that actually closed.
                case HostEventKind.ContextMenuClose: module.Run(() => Raise(ContextMenuClose, ADXOlContextMenu.ADX_olContextMenuNormal)); break;
                case HostEventKind.ItemContextMenuDisplay:
                    if (ItemContextMenuDisplay != null)
                        module.Run(() => ItemContextMenuDisplay(this, null, e.Target));
                    break;
                case HostEventKind.ExplorerBeforeFolderSwitch:
                    ADXOlExplorerBeforeFolderSwitchEventArgs switching = new ADXOlExplorerBeforeFolderSwitchEventArgs(e.Source, e.Target);
                    module.Run(() => Raise(ExplorerBeforeFolderSwitch, switching));
                    e.Cancel = switching.Cancel;
                    break;
                case HostEventKind.ItemSend:
                    ADXOlItemSendEventArgs send = new ADXOlItemSendEventArgs(e.Source);
                    module.Run(() => Raise(ItemSend, send));
                    e.Cancel = send.Cancel;
                    break;
                case HostEventKind.NewInspector: RaiseInspector(module, NewInspector, e.Source); break;
                case HostEventKind.InspectorActivate: RaiseInspector(module, InspectorActivate, e.Source); break;
                case HostEventKind.InspectorDeactivate: RaiseInspector(module, InspectorDeactivate, e.Source); break;
                case HostEventKind.InspectorClose: RaiseInspector(module, InspectorClose, e.Source); break;
            }
        }

        void Raise<T>(EventHandler<T> handler, T args)
        {
            if (handler != null)
                handler(this, args);
        }

        void Raise(EventHandler handler, EventArgs args)
        {
            if (handler != null)
                handler(this, args);
        }

        void RaiseInspector(ADXAddinModule module, ADXOlInspector_EventHandler handler, object inspector)
        {
            OutlookItem item = (OutlookItem)((Inspector)inspector).CurrentItem;
            if (handler != null)
                module.Run(() => handler(this, inspector, item.Parent == null ? "" : ((MAPIFolder)item.Parent).Name));
        }
    }
}
