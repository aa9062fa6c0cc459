/*
 * Registers and drives the add-in's Outlook form regions: an inspector bar plus explorer panes for
 * filter, info, tagger, search and reader. The constructor adds each region to the forms manager,
 * reads saved positions from ApplicationConfiguration, and pushes the resulting state to the
 * explorer command bar so its buttons match. Later public calls move, show or hide a pane by
 * setting Enabled and ExplorerLayout, applying the region to the active explorer and activating
 * its form, and can write the new position back to configuration. COM objects fetched along the
 * way are released in finally blocks.
 */
using System;
using System.Runtime.InteropServices;
using AddinExpress.MSO;
using AddinExpress.OL;
using Redemption;
using log4net;
using Dorsaren.Domain.Tagging;
using Dorsaren.Forms;
using Dorsaren.Forms.Info;
using Dorsaren.Forms.Reader;
using Dorsaren.Forms.Search;
using Dorsaren.Inf;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Dorsaren
{
    public class FormsManagerHandler
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private readonly ADXOlFormsManager formsManager;
        private ADXOlFormsCollectionItem adxFormInspectorBar;
        /// <summary>
        /// These regions are created in Setup; any that Setup did not reach before an error stay
        /// null.
        /// </summary>
        public ADXOlFormsCollectionItem adxExplorerFilter;
        public ADXOlFormsCollectionItem adxExplorerInfo;
        public ADXOlFormsCollectionItem adxExplorerReader;
        public ADXOlFormsCollectionItem adxExplorerTagger;
        public ADXOlFormsCollectionItem adxExplorerSearch;

        /// <summary>
        /// Set when the reader is configured as a floating window (ollCustomForm), either at
        /// startup or by ShowExplorerReader, which clears it at the start of each call.
        /// </summary>
        public bool FloatingReaderIsOpen;
        /// <summary>
        /// Makes PrimeContactsFolder do its work once per handler.
        /// </summary>
        private bool contactsFolderPrimed;

        public FormsManagerHandler(ADXOlFormsManager formsManager)
        {
            log.Info("FormsManagerHandler constructor entered");
            try
            {
                this.formsManager = formsManager;
                // Setup catches and logs its own errors, so the handler is still created when
                // region setup fails part way.
                Setup();
            }
            catch (Exception e)
            {
                log.Error("Error Caught",e);
            }
        }

        public bool Enabled
        {
            // The getter reports true whatever the setter last applied.
            get
            {
                return true;
            }
            set
            {
                // Only the current inspector form is affected; if GetCurrentForm yields no
                // ADXInspectorFormRegion, the value is dropped.
                ADXInspectorFormRegion m_taggerControl = adxFormInspectorBar.GetCurrentForm() as ADXInspectorFormRegion;
                if (m_taggerControl != null)
                {
                    log.Info("FormsManagerHandler Enabled:" + value);
                    m_taggerControl.Enabled = value;
                }
            }
        }

        private void Setup()
        {
            log.Info("Setup entered");
            try
            {
                // All regions are created and added to the manager first, then the owner is set,
                // and only after that are their properties filled in.
                adxFormInspectorBar = new ADXOlFormsCollectionItem();
                formsManager.Items.Add(adxFormInspectorBar);

                adxExplorerFilter = new ADXOlFormsCollectionItem();
                formsManager.Items.Add(adxExplorerFilter);

                adxExplorerInfo = new ADXOlFormsCollectionItem();
                formsManager.Items.Add(adxExplorerInfo);

                adxExplorerTagger = new ADXOlFormsCollectionItem();
                formsManager.Items.Add(adxExplorerTagger);

                adxExplorerSearch = new ADXOlFormsCollectionItem();
                formsManager.Items.Add(adxExplorerSearch);

                adxExplorerReader = new ADXOlFormsCollectionItem();
                formsManager.Items.Add(adxExplorerReader);

                formsManager.SetOwner(AddinModule.CurrentInstance);

                // ADXOlFormsCollectionItem adxFormInspectorBar Properties
                adxFormInspectorBar.FormClassName = "Dorsaren.Forms.ADXInspectorFormRegion";
                // Shown at the bottom of inspectors for every item type.
                adxFormInspectorBar.InspectorItemTypes = ADXOlInspectorItemTypes.ollitAll;
                adxFormInspectorBar.InspectorLayout = ADXOlInspectorLayout.ollBottom;

                // ADXOlFormsCollectionItem adxExplorerSearch Properties
                adxExplorerSearch.FormClassName = "Dorsaren.Forms.Search.SearchView";
                // The search pane is bound to a single folder, "Dorsaren Search", under the root
                // of the store that holds the default inbox.
                adxExplorerSearch.ExplorerLayout = ADXOlExplorerLayout.ollFolderView;
                AddinModule addin = AddinModule.CurrentInstance as AddinModule;
                Outlook.NameSpace session = null;
                Outlook.MAPIFolder defaultFolder = null;
                try
                {
                    session = addin.OutlookApp.Session;
                    defaultFolder = session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderInbox);
                    string fullFolderPath = (string) Utils.OLLateBoundPropertyGetHelper(defaultFolder, "FullFolderPath");
                    // FullFolderPath starts with two backslashes, so "\\Mailbox\Inbox" splits into
                    // "", "", "Mailbox", "Inbox"; folders[2] is the store name, giving
                    // "Mailbox\Dorsaren Search".
                    string[] folders = fullFolderPath.Split('\\');
                    adxExplorerSearch.FolderNames.AddRange(new[] { folders[2]+"\\Dorsaren Search" });
                    adxExplorerSearch.Enabled = false;
                }
                finally
                {
                    // Released in reverse order of acquisition even if the path lookup throws;
                    // such a throw still reaches the outer catch and skips the rest of setup for
                    // the filter, info, tagger and reader panes.
                    Utils.ReleaseCOMIfNotNull(defaultFolder);
                    Utils.ReleaseCOMIfNotNull(session);
                }
                

                // ADXOlFormsCollectionItem adxExplorerFilter Properties 
                adxExplorerFilter.FormClassName = "Dorsaren.Forms.Filter.ADXFilterForm";
                // The filter pane is uncached and offered for every explorer item type.
                adxExplorerFilter.ExplorerItemTypes = ADXOlExplorerItemTypes.olitAll;
                adxExplorerFilter.Cached = ADXOlCachingStrategy.Uncached;
                // Configuration stores a hidden flag, so Enabled is its inverse.
                adxExplorerFilter.Enabled = !ApplicationConfiguration.GetInstance().FilterPaneHiddenState;
                adxExplorerFilter.ExplorerLayout = ApplicationConfiguration.GetInstance().FilterPanePosition ;
                
                
                // The command bar is synced from the region just configured so its position and
                // visibility buttons match it.
                addin.ExplorerCommandBarHandler.SetDorsarenFilterPanePositionState(adxExplorerFilter.ExplorerLayout);
                addin.ExplorerCommandBarHandler.SetDorsarenFilterPaneViewState(!adxExplorerFilter.Enabled);

                // ADXOlFormsCollectionItem adxExplorerInfo Properties 
                adxExplorerInfo.FormClassName = "Dorsaren.Forms.Info.ADXExplorerInfoForm";
                // The info pane covers mail and contacts only; a saved position of ollNone doubles
                // as "off", so Enabled follows from the layout.
                adxExplorerInfo.ExplorerItemTypes = ADXOlExplorerItemTypes.olitMailOnly |
                                                    ADXOlExplorerItemTypes.olitContactOnly;
                adxExplorerInfo.Cached = ADXOlCachingStrategy.PerFolderAndItemType;
                adxExplorerInfo.ExplorerLayout = ApplicationConfiguration.GetInstance().InfoPanePosition;
                adxExplorerInfo.Enabled = (adxExplorerInfo.ExplorerLayout != ADXOlExplorerLayout.ollNone);
                addin.ExplorerCommandBarHandler.SetDorsarenInfoPaneViewState(adxExplorerInfo.ExplorerLayout);

                // ADXOlFormsCollectionItem adxExplorerTagger Properties 
                SetupExplorerTagger();

                // ADXOlFormsCollectionItem adxExplorerReader Properties 
                adxExplorerReader.FormClassName = "Dorsaren.Forms.Reader.ADXExplorerReaderForm";
                // The reader starts out limited to the folders saved in configuration.
                adxExplorerReader.Cached = ADXOlCachingStrategy.PerFolderAndItemType;
                adxExplorerReader.ExplorerLayout = ApplicationConfiguration.GetInstance().ReaderPanePosition;
                adxExplorerReader.FolderNames.AddRange(GetReaderPaneFolders());
                // ollCustomForm means a floating window, so the embedded region stays disabled for
                // it just as for ollNone.
                adxExplorerReader.Enabled = (adxExplorerReader.ExplorerLayout != ADXOlExplorerLayout.ollNone &&
                                             adxExplorerReader.ExplorerLayout != ADXOlExplorerLayout.ollCustomForm);

                // With a saved floating position the floating reader is opened straight away at
                // startup.
                if (adxExplorerReader.ExplorerLayout == ADXOlExplorerLayout.ollCustomForm)
                {
                    FloatingReaderIsOpen = true;
                    addin.ExplorerCommandBarHandler.OpenFloatingConversationReader(true);
                }
                addin.ExplorerCommandBarHandler.SetDorsarenReaderPaneViewState(adxExplorerReader.ExplorerLayout);

            }
            catch (Exception e)
            {
                log.Error("Error Caught", e);
            }
            log.Info("Setup finished");
        }

        private void SetupExplorerTagger()
        {
            adxExplorerTagger.FormClassName = "Dorsaren.Forms.ADXExplorerTaggerForm";
            // The tagger pane covers mail, tasks and calendar items.
            adxExplorerTagger.ExplorerItemTypes = ADXOlExplorerItemTypes.olitMailOnly |
                                                  ADXOlExplorerItemTypes.olitTaskOnly |
                                                  ADXOlExplorerItemTypes.olitCalendarOnly;
            adxExplorerTagger.Cached = ADXOlCachingStrategy.PerFolderAndItemType;

            // The saved setting is cast to TaggerPosition; Off and Toolbar both mean no embedded
            // pane, TopEmailsList maps to ollTop and any other value to ollBottom.
            TaggerPosition taggerPosition = ((TaggerPosition) ApplicationConfiguration.GetInstance().TaggerPosition);
            if (taggerPosition != TaggerPosition.Off && taggerPosition != TaggerPosition.Toolbar)
            {
                adxExplorerTagger.Enabled = true;
                adxExplorerTagger.ExplorerLayout = taggerPosition == TaggerPosition.TopEmailsList
                                                       ? ADXOlExplorerLayout.ollTop
                                                       : ADXOlExplorerLayout.ollBottom;
            }
            else
            {
                adxExplorerTagger.Enabled = false;
                adxExplorerTagger.ExplorerLayout = ADXOlExplorerLayout.ollNone;
            }
        }
        
        public void ToggleExplorerFilter()
        {
            AddinModule addin = AddinModule.CurrentInstance as AddinModule;
            // Flips the pane and saves the resulting hidden flag; hiding only clears Enabled,
            // while showing also applies the region so it appears in the active explorer at once.
            if (!adxExplorerFilter.Enabled) // display it
            {
                // With no layout, the saved position is used, falling back to ollRight when that
                // is also ollNone, and the command bar is told the chosen position.
                if (adxExplorerFilter.ExplorerLayout == ADXOlExplorerLayout.ollNone)
                {
                    ADXOlExplorerLayout position = ApplicationConfiguration.GetInstance().FilterPanePosition;
                    if (position == ADXOlExplorerLayout.ollNone)
                    {
                        position = ADXOlExplorerLayout.ollRight;
                    }
                    adxExplorerFilter.ExplorerLayout = position;
                    addin.ExplorerCommandBarHandler.SetDorsarenFilterPanePositionState(position);
                }
                adxExplorerFilter.Enabled = true;
                object explorer = null;
                try
                {
                    explorer = addin.OutlookApp.ActiveExplorer();
                    adxExplorerFilter.ApplyTo(explorer);
                }
                finally
                {
                    // explorer is typed object, so it is released only when it really is a COM
                    // object.
                    if (explorer != null && Marshal.IsComObject(explorer))
                    {
                        Marshal.ReleaseComObject(explorer);
                    }
                }
            }
            else // hide it
            {
                // Hiding keeps the current layout, so showing again later reuses it.
                adxExplorerFilter.Enabled = false;
            }
            addin.ExplorerCommandBarHandler.SetDorsarenFilterPaneViewState(!adxExplorerFilter.Enabled);
            // Saved as the inverse of Enabled, the same way Setup reads it back.
            ApplicationConfiguration.GetInstance().FilterPaneHiddenState = !adxExplorerFilter.Enabled;
        }

        /// <summary>
        /// Sets the explorer filter position and updates the dorsaren view button appropriately. Also sets app config and updates 
        /// the filter control if necessary.
        /// </summary>
        /// <param name="newPosition"></param>
        /// <param name="updateConfig"></param>
        public void SetExplorerFilterPosition(ADXOlExplorerLayout newPosition, bool updateConfig)
        {
            ADXOlExplorerLayout oldPosition = adxExplorerFilter.ExplorerLayout;
            // An unchanged position does nothing at all, updateConfig included.
            if (oldPosition != newPosition)
            {
                adxExplorerFilter.ExplorerLayout = newPosition;
                AddinModule addin = AddinModule.CurrentInstance as AddinModule;
                addin.ExplorerCommandBarHandler.SetDorsarenFilterPanePositionState(newPosition);
                // If the saved hidden flag disagrees with Enabled, ToggleExplorerFilter flips
                // Enabled at the new position and saves the flag; otherwise the pane is only
                // reapplied in place when enabled. Example: saved hidden=false with the region
                // disabled means the toggle shows it at newPosition.
                if (ApplicationConfiguration.GetInstance().FilterPaneHiddenState != !adxExplorerFilter.Enabled)
                {
                    ToggleExplorerFilter();
                }
                else
                {
                    addin.ExplorerCommandBarHandler.SetDorsarenFilterPaneViewState(!adxExplorerFilter.Enabled);
                    if (adxExplorerFilter.Enabled)
                    {
                        object explorer = null;
                        try
                        {
                            explorer = addin.OutlookApp.ActiveExplorer();
                            // also force a re-render of the filter pane
                            adxExplorerFilter.ApplyTo(explorer);
                            ADXOlForm form = adxExplorerFilter.GetCurrentForm();
                            if (form != null)
                            {
                                form.Activate();
                            }
                        }
                        finally
                        {
                            if (explorer != null && Marshal.IsComObject(explorer))
                            {
                                Marshal.ReleaseComObject(explorer);
                            }
                        }
                    }
                }
                // Only the position is saved here; the hidden flag is saved by
                // ToggleExplorerFilter.
                if (updateConfig)
                {
                    StoreFilterPanePosition(newPosition);
                }
            }
        }

        public void ShowExplorerContactInfo(ADXOlExplorerLayout newPosition, bool updateConfig)
        {
            // Called before the same-position check, so it runs on every call, but it only does
            // work the first time.
            PrimeContactsFolder();

            ADXOlExplorerLayout oldPosition = adxExplorerInfo.ExplorerLayout;
            if(oldPosition != newPosition)
            {
                adxExplorerInfo.ExplorerLayout = newPosition;
                AddinModule addin = AddinModule.CurrentInstance as AddinModule;
                addin.ExplorerCommandBarHandler.SetDorsarenInfoPaneViewState(newPosition);
                // ollNone turns the pane off; any other position enables it and applies it to the
                // active explorer.
                if(newPosition == ADXOlExplorerLayout.ollNone)
                {
                    adxExplorerInfo.Enabled = false;
                }
                else
                {
                    adxExplorerInfo.Enabled = true;
                    object explorer = null;
                    try
                    {
                        explorer = addin.OutlookApp.ActiveExplorer();
                        adxExplorerInfo.ApplyTo(explorer);
                        ADXOlForm form = adxExplorerInfo.GetCurrentForm();
                        if (form != null)
                        {
                            form.Activate();
                        }
                        // After the pane is applied, the add-in's selection-change handler is run
                        // with false; ApplyAdxReaderForm passes true instead.
                        addin.OutlookEventsHandler.OnExplorerSelectionChange(false);
                    }
                    finally
                    {
                        if (explorer != null && Marshal.IsComObject(explorer))
                        {
                            Marshal.ReleaseComObject(explorer);
                        }
                    }
                }
                // Only reached when the position changed.
                if (updateConfig)
                {
                    StoreContactInfoPaneState(newPosition);
                }
            }    
        }

        public void ChangeEmbeddedTaggerVisibility(TaggerPosition newPosition)
        {
            ADXOlExplorerLayout oldPosition = adxExplorerTagger.ExplorerLayout;
            // For Off and Toolbar, an existing pane is disabled and the method then falls through
            // to the final else and returns; when the layout is already ollNone it returns at
            // once.
            if (newPosition == TaggerPosition.Off || newPosition == TaggerPosition.Toolbar)
            {
                if (oldPosition != ADXOlExplorerLayout.ollNone)
                {
                    if (adxExplorerTagger.FormInstanceCount > 0)
                    {
                        // Layout and Enabled are cleared before OnClose is called on form instance
                        // 0.
                        ADXExplorerTaggerForm openForm = (ADXExplorerTaggerForm)adxExplorerTagger.FormInstances(0);
                        adxExplorerTagger.ExplorerLayout = ADXOlExplorerLayout.ollNone;
                        adxExplorerTagger.Enabled = false;
                        openForm.OnClose();
                    }
                    else
                    {
                        adxExplorerTagger.ExplorerLayout = ADXOlExplorerLayout.ollNone;
                        adxExplorerTagger.Enabled = false;
                    }
                }
                else
                {
                    return;
                }
            }
            // Top and bottom positions enable the pane only when the layout differs, so asking for
            // the current position does nothing.
            if (newPosition == TaggerPosition.TopEmailsList)
            {
                if (oldPosition != ADXOlExplorerLayout.ollTop)
                {
                    EnableEmbeddedTagger(ADXOlExplorerLayout.ollTop);
                    return;
                }
            }
            else if(newPosition == TaggerPosition.BottomEmailsList)
            {
                if(oldPosition != ADXOlExplorerLayout.ollBottom)
                {
                    EnableEmbeddedTagger(ADXOlExplorerLayout.ollBottom);
                    return;
                }
            }
            else // Taggger off or set toolbar. Nothing to do
            {
                return;
            }
        }

        public void FocusEmbeddedTagger()
        {
            // The null check covers a handler whose Setup stopped before creating the tagger
            // region.
            if (adxExplorerTagger != null && adxExplorerTagger.Enabled)
            {
                ADXOlForm form = adxExplorerTagger.GetCurrentForm();
                if (form != null)
                {
                    form.Focus();
                }
            }
        }

        private void EnableEmbeddedTagger(ADXOlExplorerLayout position)
        {
            AddinModule addin = AddinModule.CurrentInstance as AddinModule;
            // ApplyTo on the active explorer makes the pane appear at once instead of waiting for
            // the next explorer change.
            adxExplorerTagger.Enabled = true;
            adxExplorerTagger.ExplorerLayout = position;
            Outlook._Explorer explorer = null;
            try
            {
                explorer = addin.OutlookApp.ActiveExplorer();
                adxExplorerTagger.ApplyTo(explorer);
                ADXOlForm form = adxExplorerTagger.GetCurrentForm();
                if (form != null)
                {
                    form.Activate();
                }
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(explorer);
            }
        }

        private void PrimeContactsFolder()
        {
            // accessing the RDO contacts just takes a while the first time, so get that out of the way much earlier in
            // the addin's life cycle
            if(contactsFolderPrimed)
            {
                return;
            }
            // The flag is set before the attempt, so a failed priming is not retried.
            contactsFolderPrimed = true;
            log.Info("Priming RDO Contacts Folder");
            AddinModule addin = AddinModule.CurrentInstance as AddinModule;
            RDOSession session = null;
            Outlook.NameSpace outlookSession = null;
            RDOFolder defaultRdoFolder = null;
            try
            {
                outlookSession = addin.OutlookApp.Session;
                // A new RDO session is bound to Outlook's own MAPI session through MAPIOBJECT, so
                // no separate logon is made.
                session = (RDOSession) MAPIFactory.CreateNewObject(typeof (RDOSession));
                session.MAPIOBJECT = Utils.OLLateBoundPropertyGetHelper(outlookSession, "MAPIOBJECT");
                // The contacts folder is opened only to warm it up; the result is released unused
                // in the finally block.
                defaultRdoFolder = session.GetDefaultFolder(rdoDefaultFolders.olFolderContacts);
            }
            catch (Exception e)
            {
                // exception is irrelevant. We just need to prime the object
                log.Info("Error priming contacts folder", e);
            }
            finally
            {
                // Released in reverse order of acquisition, whether or not priming failed.
                Utils.ReleaseCOMIfNotNull(defaultRdoFolder);
                Utils.ReleaseCOMIfNotNull(session);
                Utils.ReleaseCOMIfNotNull(outlookSession);
            }
            
        }

        /// <summary>
        /// If the user has settings set so that the explorer reader is always active, this will make sure the reader is activated. This will happen on explorer
        /// start and when the user toggles the ADX forms on. Note, its important for us not to trigger a selection change event here because if this method
        /// is called from ADXOlFormsManager.ShowForms() then the TransitionHelper has not yet been hooked up which will cause a NPE inside the explorer
        /// selection change event handler. It will be picked up later in either the Activate or Open events that also get triggered by ADX elsewhere.
        /// </summary>
        /// <param name="triggerExplorerSelectionChange"></param>
        public void ForceShowExplorerReaderIfSettingSet(bool triggerExplorerSelectionChange)
        {
            AddinModule addin = AddinModule.CurrentInstance as AddinModule;
            // Only the saved value ollFileAssociationsOriginal triggers this; hide is passed as
            // false so the reader form is activated.
            if(ApplicationConfiguration.GetInstance().ReaderPanePosition == ADXOlExplorerLayout.ollFileAssociationsOriginal)
            {
                //make sure the reader is active when applicable, and refresh the view
                ApplyAdxReaderForm(addin, triggerExplorerSelectionChange, false);
            }
        }

        public void ShowExplorerReader(ADXOlExplorerLayout newPosition, bool updateConfig)
        {
            ADXOlExplorerLayout oldPosition = adxExplorerReader.ExplorerLayout;

            // Folder Names Logic
            ADXOlFolderNamesCollection folderNames = adxExplorerReader.FolderNames;
            // Reader visibility is kept per folder: ollNone removes the current folder from
            // FolderNames, and any other position adds it when absent.
            string currentFolder = GetCurrentFolderPath();
            bool hide = false;
            if(newPosition == ADXOlExplorerLayout.ollNone)
            {
                folderNames.Remove(currentFolder);
                hide = true;
            }
            else
            {
                if (!folderNames.Contains(currentFolder))
                {
                    folderNames.Add(GetCurrentFolderPath());
                }
            }
            
            // set the reader mode if applicable
            FloatingReaderIsOpen = false;
            // FloatingReaderIsOpen has just been cleared and is set again only on the floating
            // path below.
            AddinModule addin = AddinModule.CurrentInstance as AddinModule;
            addin.ExplorerCommandBarHandler.SetDorsarenReaderPaneViewState(newPosition);
            
            // ollNone leaves ExplorerLayout as it was, so the last real position is remembered for
            // other folders and for showing again.
            if(newPosition != ADXOlExplorerLayout.ollNone)
            {
                adxExplorerReader.ExplorerLayout = newPosition;
            }
            
            // The floating reader disables the embedded region and opens the separate window.
            if(newPosition == ADXOlExplorerLayout.ollCustomForm) // floating reader
            {
                if (addin != null)
                {
                    adxExplorerReader.Enabled = false;
                    FloatingReaderIsOpen = true;
                    addin.ExplorerCommandBarHandler.OpenFloatingConversationReader(true);
                }
            }
            else
            {
                // The region stays enabled; with hide true its current form is hidden instead of
                // activated, and a selection change runs either way.
                ApplyAdxReaderForm(addin, true, hide);
            }

            if (updateConfig)
            {
                // When hiding, the old layout is saved so the position survives, except when
                // leaving the floating reader. Example: old ollRight, new ollNone saves ollRight
                // with the folder removed; old ollCustomForm, new ollNone saves ollNone.
                ADXOlExplorerLayout layout = (newPosition == ADXOlExplorerLayout.ollNone &&
                                              oldPosition != ADXOlExplorerLayout.ollCustomForm) ? oldPosition : newPosition;
                StoreReaderPaneState(layout, folderNames);
            }
        }

        public void UpdateReaderPaneViewState(object explorer)
        {
            // releaseExplorer is false, so the passed explorer is left for the caller to release;
            // an object that is not an _Explorer gives an empty path.
            string currentExplorerFolder = GetExplorerFolderPath (explorer as Outlook._Explorer, false);
            AddinModule addin = AddinModule.CurrentInstance as AddinModule;
            // The command bar shows the region's layout when the reader floats or this folder is
            // in FolderNames, and ollNone otherwise.
            if (adxExplorerReader.ExplorerLayout == ADXOlExplorerLayout.ollCustomForm || adxExplorerReader.FolderNames.Contains (currentExplorerFolder)) 
            {
                addin.ExplorerCommandBarHandler.SetDorsarenReaderPaneViewState(adxExplorerReader.ExplorerLayout);
            } 
            else 
            {
                addin.ExplorerCommandBarHandler.SetDorsarenReaderPaneViewState(ADXOlExplorerLayout.ollNone);
            }
        }

        private string GetCurrentFolderPath()
        {
            AddinModule addin = AddinModule.CurrentInstance as AddinModule;
            Outlook._Application outlookApp = addin.OutlookApp;
            // The explorer fetched here is released by GetExplorerFolderPath.
            Outlook._Explorer  explorer= outlookApp.ActiveExplorer();
            return GetExplorerFolderPath(explorer, true);
        }

        private static string GetExplorerFolderPath(Outlook._Explorer explorer, bool releaseExplorer)
        {
            Outlook.MAPIFolder currentFolder = null;
            try
            {
                // Returns the current folder's FolderPath, or an empty string for a null explorer;
                // the folder is always released, and the explorer too when releaseExplorer is
                // true.
                if(explorer != null)
                {
                    currentFolder = explorer.CurrentFolder;
                    string fullFolderName = (string)Utils.OLLateBoundPropertyGetHelper(currentFolder, "FolderPath");
                    string simpleFolderName = (string)Utils.OLLateBoundPropertyGetHelper(currentFolder, "Name");
                    return fullFolderName;
                }
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(currentFolder);
                if (releaseExplorer)
                {
                    Utils.ReleaseCOMIfNotNull(explorer);
                }
            }
            return string.Empty;
        }

        private void ApplyAdxReaderForm(AddinModule addin, bool triggerExplorerSelectionChange, bool hide)
        {
            // Enabled is set true even when hide is true; hiding works by hiding the current form,
            // not by disabling the region.
            adxExplorerReader.Enabled = true;
            object explorer = null;
            try
            {
                explorer = addin.OutlookApp.ActiveExplorer();
                adxExplorerReader.ApplyTo(explorer);
                ADXOlForm form = adxExplorerReader.GetCurrentForm();
                if (form != null)
                {
                    if (hide)
                    {
                        form.Hide();
                    }
                    else
                    {
                        form.Activate();
                    }
                }
                if (triggerExplorerSelectionChange)
                {
                    addin.OutlookEventsHandler.OnExplorerSelectionChange(true);
                }
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(explorer);
            }
        }

        public bool IsExplorerReaderInPlay()
        {
            // Reports Enabled only: false while the reader floats, yet still true after
            // ShowExplorerReader hides the pane for a folder.
            return adxExplorerReader.Enabled;
        }

        private string[] GetReaderPaneFolders()
        {
            System.Collections.Specialized.StringCollection col = ApplicationConfiguration.GetInstance().ReaderPaneFolders;
            // A missing setting yields an empty array, so AddRange in Setup adds nothing.
            if(col != null)
            {
                string [] folders = new string[col.Count];
                col.CopyTo(folders, 0);
                return folders;
            }
            return new string[0];
        }

        /// <summary>
        /// Stored as a StringCollection in the config file.
        /// </summary>
        /// <param name="position"></param>
        /// <param name="folderNames"></param>
        private void StoreReaderPaneState(ADXOlExplorerLayout position, ADXOlFolderNamesCollection folderNames)
        {
            ApplicationConfiguration.GetInstance().ReaderPanePosition = position;

            // The folder names are copied into a new StringCollection, so the configuration holds
            // its own list rather than the region's collection.
            string[] tempArray = new string[folderNames.Count];
            folderNames.CopyTo(tempArray, 0);
            System.Collections.Specialized.StringCollection col = new System.Collections.Specialized.StringCollection();
            col.AddRange(tempArray);
            ApplicationConfiguration.GetInstance().ReaderPaneFolders = col;
        }

        private static void StoreFilterPanePosition(ADXOlExplorerLayout position)
        {
            ApplicationConfiguration.GetInstance().FilterPanePosition = position;
        }

        private static void StoreContactInfoPaneState(ADXOlExplorerLayout position)
        {
            ApplicationConfiguration.GetInstance().InfoPanePosition = position;
        }
    }
}
