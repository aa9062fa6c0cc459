// Stand-in for Add-in Express's ADXOlFormsCollectionItem (AddinExpress.OL): one form region. While Enabled, it shows
// a form of the class FormClassName (a type in the add-in's assembly) in each explorer whose current folder fits
// FolderNames and ExplorerItemTypes, docked where ExplorerLayout says, and in each inspector when InspectorLayout is
// set; one form per window.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AddinExpress.MSO;
using Microsoft.Office.Interop.Outlook;

namespace AddinExpress.OL
{
    public class ADXOlFormsCollectionItem
    {
        readonly Dictionary<object, ADXOlForm> forms = new Dictionary<object, ADXOlForm>();
        readonly ADXOlFolderNamesCollection folderNames = new ADXOlFolderNamesCollection();
        bool enabled = true, forInspectors;
        ADXOlExplorerLayout explorerLayout = ADXOlExplorerLayout.ollNone;
        ADXOlInspectorLayout inspectorLayout;
        internal ADXOlFormsManager Manager;

        public string FormClassName { get; set; }

        public ADXOlCachingStrategy Cached { get; set; }

        public ADXOlExplorerItemTypes ExplorerItemTypes { get; set; } = ADXOlExplorerItemTypes.olitAll;

        public ADXOlInspectorItemTypes InspectorItemTypes { get; set; }

        public ADXOlFolderNamesCollection FolderNames { get { return folderNames; } }

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                ApplyToAll();
                // A disabled region's forms are closed; enabled again, it makes new ones.
                if (!enabled)
                    foreach (object window in forms.Keys.ToList())
                        Forget(window);
            }
        }

        public ADXOlExplorerLayout ExplorerLayout
        {
            get { return explorerLayout; }
            set { explorerLayout = value; ApplyToAll(); }
        }

        public ADXOlInspectorLayout InspectorLayout
        {
            get { return inspectorLayout; }
            set { inspectorLayout = value; forInspectors = true; ApplyToAll(); }
        }

        public int FormInstanceCount { get { return forms.Count; } }

        public ADXOlForm FormInstances(int index)
        {
            return forms.Values.ElementAt(index);
        }

        /// <summary>
        /// The form shown in the active window, or null.
        /// </summary>
        public ADXOlForm GetCurrentForm()
        {
            Microsoft.Office.Interop.Outlook.Application host = Microsoft.Office.Interop.Outlook.Application.Current;
            ADXOlForm form;
            return host != null && forms.TryGetValue(host.ActiveWindow(), out form) && form.Docked ? form : null;
        }

        void ApplyToAll()
        {
            Microsoft.Office.Interop.Outlook.Application host = Microsoft.Office.Interop.Outlook.Application.Current;
            if (host == null || Manager == null)
                return;
            foreach (Explorer explorer in host.Explorers)
                ApplyTo(explorer);
            foreach (Inspector inspector in host.Inspectors.ToList())
                ApplyTo(inspector);
        }

        /// <summary>
        /// Shows or hides this region's form in an explorer or inspector window to fit the current settings.
        /// </summary>
        public void ApplyTo(object window)
        {
            Explorer explorer = window as Explorer;
            Inspector inspector = window as Inspector;
            Form host = explorer != null ? explorer.Window : inspector != null ? inspector.Window : null;
            if (host == null || host.IsDisposed || Manager == null)
                return;
            Manager.Run(() =>
            {
                // Inspector forms always dock at the bottom in this stub, whatever InspectorLayout
                // holds, and InspectorItemTypes is never checked; Add-in Express places inspector
                // forms by InspectorLayout and shows them only for the listed item types.
                PaneRegion region = explorer != null ? ExplorerRegion() : PaneRegion.InspectorBottom;
                bool wanted = enabled && !string.IsNullOrEmpty(FormClassName) && region != PaneRegion.None &&
                    (explorer != null ? FitsFolder(explorer.CurrentFolder) : forInspectors);
                ADXOlForm form;
                forms.TryGetValue(window, out form);
                if (wanted)
                {
                    if (form == null)
                    {
                        form = Create(explorer, inspector);
                        forms[window] = form;
                    }
                    if (!form.Docked)
                        form.RaiseBeforeFormShow();
                    ((IPaneHost)host).ShowPane(form, region);
                    form.Docked = true;
                }
                else if (form != null)
                {
                    ((IPaneHost)host).HidePane(form);
                    if (form.Docked)
                        form.RaiseAfterFormHide();
                    form.Docked = false;
                    if (Cached == ADXOlCachingStrategy.Uncached)
                        Forget(window);
                }
            });
        }

        /// <summary>
        /// The window was deactivated: its form, where it holds the focus, is deactivated with it (Deactivate).
        /// </summary>
        internal void Deactivate(object window)
        {
            ADXOlForm form;
            if (forms.TryGetValue(window, out form) && form.Docked && form.ContainsFocus)
                Manager.Run(form.RaiseDeactivate);
        }

        /// <summary>
        /// Drops the form of a window that closed; a form still shown there is hidden first (ADXAfterFormHide).
        /// </summary>
        internal void Forget(object window)
        {
            ADXOlForm form;
            if (forms.TryGetValue(window, out form))
            {
                forms.Remove(window);
                if (form.Docked)
                    Manager.Run(form.RaiseAfterFormHide);
                form.Dispose();
            }
        }

        ADXOlForm Create(Explorer explorer, Inspector inspector)
        {
            Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(FormClassName)).FirstOrDefault(t => t != null);
            if (type == null)
                throw new TypeLoadException("The form class " + FormClassName + " was not found.");
            ADXOlForm form = (ADXOlForm)Activator.CreateInstance(type);
            form.ExplorerObj = explorer;
            form.InspectorObj = inspector;
            return form;
        }

        bool FitsFolder(MAPIFolder folder)
        {
            string path = folder.FolderPath.TrimStart('\\');
            bool folderFits = folderNames.Count == 0 || folderNames.Cast<string>()
                .Any(n => n.Trim() == "*" || string.Equals(n.Trim().TrimStart('\\'), path, StringComparison.OrdinalIgnoreCase));
            return folderFits && (ExplorerItemTypes & (ADXOlExplorerItemTypes)(1 << (int)folder.DefaultItemType)) != 0;
        }

        PaneRegion ExplorerRegion()
        {
            switch (explorerLayout)
            {
                case ADXOlExplorerLayout.TopSubpane: return PaneRegion.ItemsTop;
                case ADXOlExplorerLayout.BottomSubpane: return PaneRegion.ItemsBottom;
                case ADXOlExplorerLayout.LeftSubpane: return PaneRegion.ItemsLeft;
                case ADXOlExplorerLayout.RightSubpane:
                case ADXOlExplorerLayout.ollFileAssociationsOriginal: return PaneRegion.ItemsRight;
                case ADXOlExplorerLayout.olExplorerLayoutTopReadingPane: return PaneRegion.ReadingTop;
                case ADXOlExplorerLayout.olExplorerLayoutBottomReadingPane: return PaneRegion.ReadingBottom;
                case ADXOlExplorerLayout.olExplorerLayoutLeftReadingPane: return PaneRegion.ReadingLeft;
                case ADXOlExplorerLayout.olExplorerLayoutRightReadingPane: return PaneRegion.ReadingRight;
                case ADXOlExplorerLayout.BottomNavigationPane: return PaneRegion.NavigationBottom;
                case ADXOlExplorerLayout.BottomTodoBar: return PaneRegion.TodoBar;
                case ADXOlExplorerLayout.ollFolderView: return PaneRegion.FolderView;
                default: return PaneRegion.None;
            }
        }
    }
}
