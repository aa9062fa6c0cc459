// Stand-in for Add-in Express's ADXOlFormsManager (AddinExpress.OL): shows its form regions in the Outlook stand-in's
// explorer and inspector windows as they open, switch folders and close, and hands a window's deactivation on to its
// form that holds the focus.
using System;
using System.ComponentModel;
using AddinExpress.MSO;
using Microsoft.Office.Interop.Outlook;

namespace AddinExpress.OL
{
    public class ADXOlFormsManager : Component
    {
        readonly ADXOlFormsCollection items;
        internal ADXAddinModule Owner;

        public delegate void Error_EventHandler(object sender, ErrorEventArgs e);

        public event Error_EventHandler OnError;

        public ADXOlFormsManager(IContainer container)
        {
            container.Add(this);
            items = new ADXOlFormsCollection(this);
            if (Application.Current != null)
                Application.Current.HostEvent += HostEvent;
        }

        public ADXOlFormsCollection Items { get { return items; } }

        public void SetOwner(ADXAddinModule owner)
        {
            Owner = owner;
        }

        void HostEvent(object sender, HostEventArgs e)
        {
            switch (e.Kind)
            {
                case HostEventKind.ExplorerActivate:
                case HostEventKind.ExplorerFolderSwitch:
                case HostEventKind.InspectorActivate:
                    foreach (ADXOlFormsCollectionItem item in items)
                        item.ApplyTo(e.Source);
                    break;
                case HostEventKind.ExplorerDeactivate:
                case HostEventKind.InspectorDeactivate:
                    foreach (ADXOlFormsCollectionItem item in items)
                        item.Deactivate(e.Source);
                    break;
                case HostEventKind.InspectorClose:
                case HostEventKind.ExplorerClose:
                    foreach (ADXOlFormsCollectionItem item in items)
                        item.Forget(e.Source);
                    break;
            }
        }

        /// <summary>
        /// Runs forms work; an exception goes to OnError, and to the console when not handled there.
        /// </summary>
        internal void Run(Action work)
        {
            try
            {
                work();
            }
            catch (Exception ex)
            {
                ErrorEventArgs e = new ErrorEventArgs(ex);
                if (OnError != null)
                    OnError(this, e);
                if (!e.Handled)
                    Console.Error.WriteLine("Forms manager error: " + ex);
            }
        }
    }
}
