// Stand-in for Add-in Express's ADXOutlookItemsEvents (AddinExpress.MSO): watches one folder's items; derived classes
// override ProcessItemAdd, ProcessItemChange and ProcessItemRemove.
using System;
using Microsoft.Office.Interop.Outlook;

namespace AddinExpress.MSO
{
    public class ADXOutlookItemsEvents : IDisposable
    {
        readonly ADXAddinModule module;
        Items items;

        public ADXOutlookItemsEvents(ADXAddinModule module)
        {
            this.module = module;
        }

        public void ConnectTo(ADXOlDefaultFolders folder, bool eventsEnabled)
        {
            Application host = (Application)module.HostApplication;
            ConnectTo(host.Session.GetDefaultFolder(folder), eventsEnabled);
        }

        /// <summary>
        /// Watches a folder (a MAPIFolder) instead of the one watched before.
        /// </summary>
        public void ConnectTo(object folder, bool eventsEnabled)
        {
            RemoveConnection();
            if (!eventsEnabled)
                return;
            items = ((MAPIFolder)folder).Items;
            items.ItemAdd += ItemAdd;
            items.ItemChange += ItemChange;
            items.ItemRemove += ItemRemove;
        }

        public void RemoveConnection()
        {
            if (items == null)
                return;
            items.ItemAdd -= ItemAdd;
            items.ItemChange -= ItemChange;
            items.ItemRemove -= ItemRemove;
            items = null;
        }

        void ItemAdd(object item)
        {
            module.Run(() => ProcessItemAdd(item));
        }

        void ItemChange(object item)
        {
            module.Run(() => ProcessItemChange(item));
        }

        void ItemRemove()
        {
            module.Run(ProcessItemRemove);
        }

        public virtual void ProcessItemAdd(object item)
        {
        }

        public virtual void ProcessItemChange(object item)
        {
        }

        public virtual void ProcessItemRemove()
        {
        }

        public void Dispose()
        {
            RemoveConnection();
        }
    }
}
