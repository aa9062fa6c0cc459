using System;
using Redemption;
using Dorsaren.Domain;
using Dorsaren.Forms;
using Dorsaren.Forms.Controls;
using Dorsaren.Forms.Reader;
using Dorsaren.Forms.TagSuggestions;
using Dorsaren.Inf;
using Dorsaren.Domain.Tagging;
using System.Windows.Forms;
using AddinExpress.MSO;
using Outlook = Microsoft.Office.Interop.Outlook;
using System.Runtime.InteropServices;
using log4net;
using System.Reflection;
using AddinExpress.OL;
using Dorsaren.Model.Tagger;
using Dorsaren.Forms.Filter;

namespace Dorsaren
{
    /// <summary>
    /// Registers the add-in's four Outlook keyboard shortcuts and routes each key press to the
    /// matching panel, filter, search or conversation action.
    /// </summary>
    public class KeyboardShortcuts
    {
        #region Win32 API imports

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SetFocus(IntPtr hWnd);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr GetFocus();

        [DllImport("User32", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern IntPtr GetActiveWindow();

        #endregion
        private AddinExpress.MSO.ADXKeyboardShortcut adxKeyTagger;
        private AddinExpress.MSO.ADXKeyboardShortcut adxKeyFilter;
        private AddinExpress.MSO.ADXKeyboardShortcut adxKeyQuickSearch;
        private AddinExpress.MSO.ADXKeyboardShortcut adxKeyConversation;

        /// <summary>
        /// Each shortcut's key text is read from the configuration once, here, so a later change to
        /// the configuration does not rebind an already created shortcut.
        /// </summary>
        public KeyboardShortcuts(System.ComponentModel.IContainer components)
        {
            AddinModule currentInstance = ADXAddinModule.CurrentInstance as AddinModule;
            
            AdxKeyTagger = new ADXKeyboardShortcut(components);
            AdxKeyTagger.SupportedApps = AddinExpress.MSO.ADXOfficeHostApp.ohaOutlook;
            AdxKeyTagger.ShortcutText = currentInstance.Configuration.TaggerKeyboardShortcut;
            AdxKeyTagger.Action += new AddinExpress.MSO.ADXAction_EventHandler(adxKeyTagger_Action);

            AdxKeyFilter = new ADXKeyboardShortcut(components);
            AdxKeyFilter.SupportedApps = AddinExpress.MSO.ADXOfficeHostApp.ohaOutlook;
            AdxKeyFilter.ShortcutText = currentInstance.Configuration.FilterKeyboardShortcut;
            AdxKeyFilter.Action += new AddinExpress.MSO.ADXAction_EventHandler(adxKeyFilter_Action);

            AdxKeyQuickSearch = new ADXKeyboardShortcut(components);
            AdxKeyQuickSearch.SupportedApps = AddinExpress.MSO.ADXOfficeHostApp.ohaOutlook;
            AdxKeyQuickSearch.ShortcutText = currentInstance.Configuration.QuickSearchKeyboardShortcut;
            AdxKeyQuickSearch.Action += new AddinExpress.MSO.ADXAction_EventHandler(this.adxKeyQuickSearch_Action);

            AdxKeyConversation = new ADXKeyboardShortcut(components);
            AdxKeyConversation.SupportedApps = AddinExpress.MSO.ADXOfficeHostApp.ohaOutlook;
            AdxKeyConversation.ShortcutText = currentInstance.Configuration.ConversationKeyboardShortcut;
            AdxKeyConversation.Action += new AddinExpress.MSO.ADXAction_EventHandler(this.adxKeyConversation_Action);

        }

        public AddinExpress.MSO.ADXKeyboardShortcut AdxKeyTagger
        {
            get
            {
                return this.adxKeyTagger;
            }
            set
            {
                this.adxKeyTagger = value;
            }
        }

        public AddinExpress.MSO.ADXKeyboardShortcut AdxKeyFilter
        {
            get
            {
                return this.adxKeyFilter;
            }
            set
            {
                this.adxKeyFilter = value;
            }
        }

        public AddinExpress.MSO.ADXKeyboardShortcut AdxKeyQuickSearch
        {
            get
            {
                return this.adxKeyQuickSearch;
            }
            set
            {
                this.adxKeyQuickSearch = value;
            }
        }

        public AddinExpress.MSO.ADXKeyboardShortcut AdxKeyConversation
        {
            get
            {
                return this.adxKeyConversation;
            }
            set
            {
                this.adxKeyConversation = value;
            }
        }

        /// <summary>
        /// Holds the focus handle to return to after a second tagger key press; IntPtr.Zero means
        /// there is nothing to return to. It is static because the tagger handler is static.
        /// </summary>
        static IntPtr lastFocusedControl=IntPtr.Zero;

        private void adxKeyConversation_Action(object sender)
        {
            log.Info("Conversation shortcut pressed");
            object selected = null;
            Outlook.Explorer explorer = null;
            Outlook.Selection selection = null;
            try
            {
                AddinModule currentInstance = ADXAddinModule.CurrentInstance as AddinModule;
                explorer = currentInstance.OutlookApp.ActiveExplorer();
                selection = explorer.Selection;

                     // Only a single selected item can name one conversation; no selection or a
                     // multi-selection does nothing.
                     if (selection !=null && selection.Count == 1)
                     {
                        selected = selection.Item(1);
                        if (selected != null)
                        {
                            string id=Dorsaren.Inf.OutlookConversationIdHelper.GetConversationID(selected);
                            string entryId = Utils.OLLateBoundPropertyGetHelper(selected, "EntryID") as string;
                            // Without a conversation ID there is nothing to build, so no reader
                            // window is opened.
                            if (!String.IsNullOrEmpty(id) )
                            {
                                ReaderForm conversationReader = new ReaderForm();
                                Dorsaren.Domain.Tags.GetTagsFromItem(selected);
                                conversationReader.BuildConversationById(id,entryId);
                                conversationReader.Show();
                            }

                        }
                    }
                }
                catch (Exception e)
                {
                    // Any failure while reading the selection is logged at Info level and
                    // swallowed, so a key press never raises out of the handler.
                    log.Info("Nothing selected", e);
                }
            finally
            {
                // Released in the reverse order of acquisition; each call accepts null, so an
                // early failure still releases whatever was obtained.
                Utils.ReleaseCOMIfNotNull(selected);
                Utils.ReleaseCOMIfNotNull(selection);
                Utils.ReleaseCOMIfNotNull(explorer);
            }
        }

        private void adxKeyQuickSearch_Action(object sender)
        {
            log.Info("QuickSearch shortcut pressed");
            //some of the shortcuts could be called by two different key presses.
            //For example the QuickSearch hotkey can invoke the QuickSearch box or focus
            //the explorer conversation if the user has already focused the QuickSearch
            //toolbar. As such we need to keep track of our current focus.
            //We'll insure that for the Quick Search we return focus to the Outlook explorer
            //if the user hit the quick search shortcut when they are currently focused in
            //the quick search so we can quickly focus back to the explorer conversation.
            Outlook.Explorer explorer = null;
            try
            {
                AddinModule currentInstance = ADXAddinModule.CurrentInstance as AddinModule;
                ApplicationConfiguration config = ApplicationConfiguration.GetInstance();
                
                //if QuickSearch is not in toolbar or outlook is newer than 2007, pop up form
                if (!config.ShowQuickSearchInToolbar || currentInstance.OutlookVersion > 12)
                {
                    log.Info("Opening search via keyboard shortcut");
                    currentInstance.SearchForm.Show();
                    currentInstance.SearchForm.BringToFront();
                    // A minimized form stays minimized after Show and BringToFront, so it is
                    // restored explicitly.
                    if (currentInstance.SearchForm.WindowState == FormWindowState.Minimized)
                    {
                        currentInstance.SearchForm.WindowState = FormWindowState.Normal;
                    }
                    return;
                }
                
                IntPtr currentFocus = GetFocus();
                Control currentControl = Control.FromHandle(currentFocus);


                explorer = currentInstance.OutlookApp.ActiveExplorer();

                // Stays IntPtr.Zero when there is no active explorer, so the window comparison
                // below can only match if GetActiveWindow also returns zero.
                IntPtr outlookTaggerWindowHandle = IntPtr.Zero;
                if (explorer != null)
                {
                    outlookTaggerWindowHandle = GetOutlookWindowHandle(explorer);
                }
                
                IntPtr currentActiveWindow = GetActiveWindow();
                // When the explorer window is active, the key press moves focus into the toolbar
                // search box.
                if (currentActiveWindow == outlookTaggerWindowHandle)
                {
                    QuickSearchToolBar qsToolbar = (QuickSearchToolBar)currentInstance.AdxCommandBarAdvancedControlQuickSearch.ActiveInstance;
                    qsToolbar.SetQuickSearchFocus();
                }
                else
                {
                    //focus is NOT the Outlook app, check if focus is the QuickSearch toolbar
                    if (currentControl != null && currentControl.Parent != null && currentControl.Parent.Parent != null
                        && currentControl.Parent.Parent.Parent != null && currentControl.Parent.Parent.Parent.Parent != null
                        && currentControl.Parent.Parent.Parent.Parent.Parent is QuickSearchToolBar)
                    {
                        // A second press while the search box has focus sends focus back to the
                        // explorer window.
                        SetFocus(outlookTaggerWindowHandle);
                    }
                }  
              
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(explorer);
            }
        }

        private static void adxKeyFilter_Action(object sender)
        {
            log.Info("Filter shortcut pressed");
            //since the filter button triggers focus to ADXFilterForm, we need to
            //remember the control and focus before the filter panel is triggered.
            //For now, we'll just put focus back on the Outlook explorer.
            Outlook.Explorer explorer = null;
            try
            {
                AddinModule currentInstance = ADXAddinModule.CurrentInstance as AddinModule;
                // The toggle happens before the lookup below, so the lookup sees the filter form
                // in its new state.
                currentInstance.formsManagerHandler.ToggleExplorerFilter();

                //determine if the filter has already been triggered and also has focus,
                //we'll set focus back to the tag textbox if this is the case
                ADXFilterForm filterForm = FindCurrentForm("Dorsaren.Forms.Filter.ADXFilterForm") as ADXFilterForm;
                //if filter form is found set the tag textbox focus
                if (filterForm != null)
                {
                    // A filter form that is visible, active and owns the active window gets focus
                    // on its tag text box.
                    filterForm.SetFocusTagTextBox();
                }
                //otherwise set focus to the Outlook explorer
                else
                {
                    //Set focus to top window always
                    //but only if explorer is active
                    explorer = currentInstance.OutlookApp.ActiveExplorer();
                    if (explorer != null)
                    {
                        //set focus
                        //make sure is the Outlook Explorer window

                        IntPtr outlookWindowHandle = GetOutlookWindowHandle(explorer);
                        // The handle comes from IOLEWindow because SetFocus needs a real window
                        // handle.
                        SetFocus(outlookWindowHandle);
                    }
                }
            }
            finally
            {
                    Utils.ReleaseCOMIfNotNull(explorer);
            }
        }

        private static void adxKeyTagger_Action(object sender)
        {
            log.Info("Tagger shortcut pressed");
            Outlook.Explorer explorer = null;
            Outlook.Inspector inspector = null;
            try
            {
                AddinModule currentInstance = ADXAddinModule.CurrentInstance as AddinModule;
                
                IntPtr currentFocus = GetFocus();
                Control currentControl = Control.FromHandle(currentFocus);

                explorer = currentInstance.OutlookApp.ActiveExplorer();

                IntPtr outlookTaggerWindowHandle = IntPtr.Zero;
                if (explorer != null)
                {
                    outlookTaggerWindowHandle = GetOutlookWindowHandle(explorer);
                }

                inspector = currentInstance.OutlookApp.ActiveInspector();

                IntPtr outlookInspectorWindowHandle = IntPtr.Zero;
                if (inspector != null)
                {
                    outlookInspectorWindowHandle = GetOutlookWindowHandle(inspector);
                }

                IntPtr currentActiveWindow = GetActiveWindow();
                
                //check if active explorer and focus is not currently the Tagger
                if (currentActiveWindow == outlookTaggerWindowHandle && !(Dorsaren.Forms.Tagger.FindOutlookRelatedParent(currentControl) is ADXExplorerTaggerForm))
                {
                    
                    //no current focus from Outlook, then turn ON toolbar
                    TaggerPosition pos = currentInstance.ExplorerCommandBarHandler.ShowTagger();

                    //for these cases, we need to return focus back to the explorer
                    if (pos == TaggerPosition.BottomEmailsList || pos == TaggerPosition.TopEmailsList)
                    {
                        lastFocusedControl = currentFocus;
                    }

                    //we can't set focus to the Tagger immediately, as we need to get a populated
                    //tagger form for explorer first
                    //real focus will be SetTaggerFocus, after tagger is rendered
                                        
                }
                else if (currentActiveWindow == outlookInspectorWindowHandle)
                {
                    //check if there is focus, as currently this does not work in an inspector
                    //and tagger panel does not AutoInit
                    if (currentControl == null)
                    {

                        //try to refocus on Tagger panel if possible
                        ADXInspectorFormRegion inspectorTagger = FindCurrentForm("Dorsaren.Forms.ADXInspectorFormRegion") as ADXInspectorFormRegion;
                        if (inspectorTagger != null)
                        {
                            inspectorTagger.SetTaggerFocus();
                        }
                    }
                    else
                    {
                        //set focus to the inspector
                        //make sure is the Outlook Inspector window
                        SetFocus(outlookInspectorWindowHandle);
                    }
                }
                //in this situation, we don't know if the user is coming
                //from the explorer tagger
                else
                {
                    object outlookRelatedParent = Dorsaren.Forms.Tagger.FindOutlookRelatedParent(currentControl);
                    //determine that the focus is also one in outlook that would be filtered
                    //by the tagger
                    if ((outlookRelatedParent is ExplorerToolBar) || (outlookRelatedParent is TagSuggestionsPopup) || (outlookRelatedParent is ADXExplorerTaggerForm))
                    {
                        // The suggestion popup is also used outside the explorer; in any other
                        // mode the key press does nothing.
                        if (outlookRelatedParent is TagSuggestionsPopup)
                        {
                            TagSuggestionsPopup popup = outlookRelatedParent as TagSuggestionsPopup;
                            if (popup.TaggerModel.Mode != TaggerModel.TaggerModelMode.Explorer)
                            {
                                return;
                            }
                        }

                        //if the tagger is currently focused, then the user wants to
                        //return the focus to the tag list if they selected the shortcut again
                        if (currentActiveWindow == outlookTaggerWindowHandle && lastFocusedControl != IntPtr.Zero)
                        {
                            SetFocus(lastFocusedControl);
                            lastFocusedControl = IntPtr.Zero;
                        }
                        //otherwise focus on the tagger
                        else
                        {
                            SetFocus(outlookTaggerWindowHandle);
                        }
                    }
                }               
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(explorer);
                Utils.ReleaseCOMIfNotNull(inspector);
            }
        }

        /// <summary>
        /// Returns the first instance of the named form class that is visible, active and either is
        /// the active window or is hosted in it; otherwise null.
        /// </summary>
        public static ADXOlForm FindCurrentForm(String classname)
        {
            AddinModule currentInstance = ADXAddinModule.CurrentInstance as AddinModule;
            ADXOlFormsCollection forms = currentInstance.AdxOlFormsManager.Items;
            IntPtr currentActiveWindow = GetActiveWindow();
            for (int i = 0; i < forms.Count; i++)
            {
                if (forms[i].FormClassName == classname)
                {
                    for (int j = 0; j < forms[i].FormInstanceCount; j++)
                    {
                        if (forms[i].FormInstances(j).Visible == true)
                        {
                            if (forms[i].FormInstances(j).Active == true)
                            {
                                // A form region may be embedded, so the handle of the Outlook
                                // window hosting it is accepted as well as the form's own handle.
                                if (currentActiveWindow == forms[i].FormInstances(j).Handle || currentActiveWindow == forms[i].FormInstances(j).CurrentOutlookWindowHandle)
                                {
                                    return forms[i].FormInstances(j);

                                }
                            }
                        }
                    }
                }
            }
            return null;
        }
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #region Outlook
        //added because User32 apis will only work with a unique window handle,
        //which is the form handle in other cases, but is not the object handle returned by
        //explorer.Application for example.
        [ComImport, Guid("00000114-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComVisible(false)]
        internal interface IOLEWindow
        {

            void GetWindow(out IntPtr wnd);

            void ContextSensitiveHelp(bool fEnterMode);
        }
        /// <summary>
        /// Returns IntPtr.Zero for null or for any object that does not implement IOLEWindow.
        /// </summary>
        public static IntPtr GetOutlookWindowHandle(Object InspectorObj)
        {
            IntPtr Retval = IntPtr.Zero;
            if (InspectorObj == null)
                return IntPtr.Zero;
            if (InspectorObj is IOLEWindow)
            {
                IOLEWindow oleWindow = null;
                oleWindow = InspectorObj as IOLEWindow;
                IntPtr hwnd;
                oleWindow.GetWindow(out hwnd);
                return hwnd;
            }
            else
                return Retval;
        }
        #endregion
    }
}
