// Stand-in for Add-in Express's ADXOutlookItemEvents (AddinExpress.MSO): watches one Outlook item; derived classes
// override ProcessPropertyChange (a property of the item was set).
using System;
using Microsoft.Office.Interop.Outlook;

namespace AddinExpress.MSO
{
    public class ADXOutlookItemEvents : IDisposable
    {
        readonly ADXAddinModule module;
        OutlookItem item;

        public ADXOutlookItemEvents(ADXAddinModule module)
        {
            this.module = module;
        }

        /// <summary>
        /// Watches an item (any Outlook item object) instead of the one watched before.
        /// </summary>
        public void ConnectTo(object outlookItem, bool eventsEnabled)
        {
            RemoveConnection();
            item = eventsEnabled ? outlookItem as OutlookItem : null;
            if (item != null)
                item.PropertyChange += PropertyChange;
        }

        public void RemoveConnection()
        {
            if (item != null)
                item.PropertyChange -= PropertyChange;
            item = null;
        }

        void PropertyChange(string name)
        {
            module.Run(() => ProcessPropertyChange(name));
        }

        public virtual void ProcessPropertyChange(string name)
        {
        }

        public void Dispose()
        {
            RemoveConnection();
        }
    }
}
