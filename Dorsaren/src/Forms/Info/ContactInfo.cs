/*
 * Shows a panel for the contact behind the current Outlook selection and offers actions on that
 * contact. Setup starts two seconds after the control first becomes visible. It opens the contacts
 * folder through Redemption and fills the name drop-down from a contact cache. After that, each
 * explorer selection change stores the sender's name and address right away. A one-second one-shot
 * timer then looks the contact up by e-mail address or name, and ShowContact or ShowNonContact
 * fills the phone links, call buttons, tags, picture and popup menu. The same folder, the current
 * name and address, and the add-in's pin flag are read by every handler, from the lookups and the
 * add-or-edit dialog to the search box that raises KeywordsUpdated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.IO;
using Redemption;
using log4net;
using Dorsaren.Inf;
using System.Timers;
using Dorsaren.Domain;
using Outlook = Microsoft.Office.Interop.Outlook;
using Dorsaren.Domain.Info;
using System.Diagnostics;
using HtmlAgilityPack;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace Dorsaren.Forms.Info
{
    public partial class ContactInfo : UserControl
    {
        /// <summary>
        /// Signature of ContactSelected, which is raised only when the user picks a different name
        /// in the drop-down, not on Outlook selection changes.
        /// </summary>
        public delegate void ContactSelectedHandler(object sender, ContactSelectedEventArgs args);

        /// <summary>
        /// One logger for the whole class; most failures here are logged at Info level and then
        /// swallowed, so check this log when the panel stays blank.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Access flag passed to every Redemption open-by-ID call in this class.
        /// </summary>
        private const int MAPI_BEST_ACCESS = 16;
        /// <summary>
        /// Add-in instance, fetched in Initialize; it stays null until the first timer tick, so
        /// handlers that use it must not run before setup.
        /// </summary>
        private AddinModule addin;
		/// <summary>
		/// Contacts folder that every lookup and new-contact call works against; it is replaced
		/// when the configured folder changes and released on dispose.
		/// </summary>
		private Redemption.RDOFolder rdoContactsFolder;
        /// <summary>
        /// One-shot timer that delays the contact lookup after a selection change; it is replaced
        /// on each change so that only the latest selection is looked up.
        /// </summary>
        private System.Timers.Timer timer;
        /// <summary>
        /// Entry ID of the matched contact, or empty when the sender is not in the folder;
        /// AddorEditContact uses it to choose between opening an existing contact and creating a
        /// new one.
        /// </summary>
        private string currentContactEntryId = string.Empty;
        /// <summary>
        /// Set once by Initialize, so the VisibleChanged timers run setup only one time.
        /// </summary>
        private bool initialized = false;
        /// <summary>
        /// Contact list bound to the name drop-down; names that are not found in it are appended by
        /// SetupForNewContact.
        /// </summary>
        private ContactCacheList contactCache;
        /// <summary>
        /// Handle of the explorer window this pane belongs to; it is kept so Disposed can
        /// unsubscribe from the same explorer's selection event.
        /// </summary>
        private IntPtr explorerId;
        public event EventHandler KeywordsUpdated;
        /// <summary>
        /// Name last shown in the panel; it is compared against new names to decide whether the
        /// detail area must be reset.
        /// </summary>
        private string currentName = string.Empty;
		/// <summary>
		/// Entry ID of the Outlook item that supplied the current contact; AddorEditContact scans
		/// it for phone numbers when it creates a contact.
		/// </summary>
		private string selectedItemEntryID = string.Empty;
        public event ContactSelectedHandler ContactSelected;
        /// <summary>
        /// Address of the contact now shown; it starts as the EMPTY value rather than null, so its
        /// properties can be read without a null check.
        /// </summary>
        private EmailAddress contactEmailAddress = Dorsaren.EmailAddress.EMPTY;
		/// <summary>
		/// Placeholder text for the search box; SetupForNewContact changes it to include the
		/// current name, and every check that a box is empty compares against it.
		/// </summary>
		private string searchWaterMark = Properties.Resources.ContactInfo_SearchWatermark;

        /// <summary>
        /// Text of the search box, with the placeholder mapped to an empty string so listeners of
        /// KeywordsUpdated never search for the watermark itself.
        /// </summary>
        public string Keywords
        {
            get 
            {
                if (buttonEditSearch.Text == searchWaterMark)
                {
                    return string.Empty;
                }
                return buttonEditSearch.Text;
            }
        }

        public EmailAddress ContactEmailAddress
        {
            get { return contactEmailAddress; }
            set { contactEmailAddress = value; }
        }

        /// <summary>
        /// Shortcuts to parts of ContactEmailAddress; the lookup prefers the pre-fetched SMTP form,
        /// while mail and search fall back to the plain address.
        /// </summary>
        public string SmtpEmailAddress
        {
            get { return ContactEmailAddress.SmtpAddress; }
        }

        public string PreFetchedSmtpEmailAddress
        {
            get { return ContactEmailAddress.PreFetchedSmtpAddress; }
        }

        public string EmailAddress
        {
            get { return ContactEmailAddress.Address; }
        }

        /// <summary>
        /// Fills defaults that the designer does not set and hooks the events that drive setup and
        /// cleanup; the Outlook hookup itself waits until the first visibility change.
        /// </summary>
        public ContactInfo()
        {
            InitializeComponent();
            // The search box starts out showing the placeholder, so Keywords is empty until the
            // user types.
            buttonEditSearch.Text = searchWaterMark;
            groupControl.Appearance.BackColor = ColorScheme.GetFlatPanelBackColor();
            linkLabelPhone1.ForeColor = ColorScheme.GetForeColor(false);
            linkLabelPhone2.ForeColor = linkLabelPhone1.ForeColor;
            // The Expando tag records whether the detail area is expanded, and ShowContact and the
            // Expando handler read it as a string.
            barButtonExpando.Tag = "on";
            // Empty tags on the phone links give any code that reads the Tag a non-null string
            // before a number is set.
            linkLabelPhone1.Tag = string.Empty;
            linkLabelPhone2.Tag = string.Empty;
            Disposed += new EventHandler(ContactInfo_Disposed);
            VisibleChanged += new EventHandler(ContactInfo_VisibleChanged);
        }

		/// <summary>
		/// Reloads the contact list when the contacts folder in use no longer matches the
		/// configuration. When a folder is configured, its entry ID is compared with the open one;
		/// otherwise the session's default contacts folder is opened just to compare IDs. A failure
		/// while checking is logged and leaves the current folder in place.
		/// </summary>
		private void MasterConfiguration_OnConfigurationChanged(object sender, EventArgs e)
		{
			// Nothing is loaded yet, so there is nothing to compare; the first SetupContactsList
			// will read the configuration itself.
			if (rdoContactsFolder == null)
			{
				return;
			}

			bool databaseChanged = false;
			OutlookFolderItem folder = addin.MasterConfiguration.UserConfiguration.DefaultContactsFolder;
			if (folder != null)
			{
				if (rdoContactsFolder.EntryID != folder.EntryID)
				{
					databaseChanged = true;
				}
			}
			else
			{
				RDOSession rdoSess = null;
				Outlook.NameSpace session = null;
				RDOFolder newContactsFolder = null;
				try
				{
					session = addin.OutlookApp.Session;
					// The Redemption session borrows Outlook's MAPI session through its
					// MAPIOBJECT, so it sees the same profile and stores as Outlook.
					rdoSess = (RDOSession)MAPIFactory.CreateNewObject(typeof(RDOSession));
					rdoSess.MAPIOBJECT = Utils.OLLateBoundPropertyGetHelper(session, "MAPIOBJECT");
					newContactsFolder = rdoSess.GetDefaultFolder(rdoDefaultFolders.olFolderContacts);
					if (newContactsFolder.EntryID != rdoContactsFolder.EntryID)
					{
						databaseChanged = true;
					}
				}
				catch (Exception exp)
				{
					log.Info("Error verifying current contacts cache", exp);
				}
				finally
				{
					// Temporary COM objects are released in reverse order of creation, whether the
					// comparison worked or failed.
					Utils.ReleaseCOMIfNotNull(newContactsFolder);
					Utils.ReleaseCOMIfNotNull(rdoSess);
					Utils.ReleaseCOMIfNotNull(session);
				}
			}

			// Since the database has changed, close and recreate the cache
			if (databaseChanged)
			{
				// The old folder is released before SetupContactsList assigns a new one to the
				// field.
				Utils.ReleaseCOMIfNotNull(rdoContactsFolder);
				SetupContactsList();
			}
		}

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// Handles the extra buttons on the name drop-down by their tag: "lock" toggles pinning,
        /// and "menu" opens the action popup at the cursor. The combo button and any untagged
        /// button fall through here, so the editor handles them itself.
        /// </summary>
        private void lookUpEditContacts_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button == null || e.Button.Tag == null)
            {
                return;
            }

            switch (e.Button.Tag.ToString())
            {
                case "lock":
                    // Buttons[1] is only visible while locked (see setLockedMode), so in practice
                    // this click unpins the panel.
                    setLockedMode(!addin.InfoPanePinToggle);
                    break;
                case "menu":

                    PopupMenu.ShowPopup(System.Windows.Forms.Control.MousePosition);
                    break;
            }
        }

        /// <summary>
        /// Starts a two-second WinForms timer on each visibility change before setup, so setup runs
        /// once the host form has had time to build its Outlook context. More than one timer may
        /// start, but the initialized flag lets only the first tick do any work.
        /// </summary>
        private void ContactInfo_VisibleChanged(object sender, EventArgs e)
        {
            if (initialized == false)
            {
                System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
                t.Interval = 2000;
                t.Tick += new EventHandler(timer_Tick);
                t.Start();
            }
        }

        /// <summary>
        /// Stops the firing timer and runs setup once; later ticks see the flag and only stop
        /// themselves.
        /// </summary>
        void timer_Tick(object sender, EventArgs e)
        {
            System.Windows.Forms.Timer timer = sender as System.Windows.Forms.Timer;
            if (timer != null)
            {
                timer.Stop();
            }
            if (initialized == false)
            {
                Initialize();
            }
        }

        /// <summary>
        /// The flag is set before Setup runs, so a failure or a missing add-in is not retried on
        /// later visibility changes.
        /// </summary>
        private void Initialize()
        {
            initialized = true;
            addin = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            Setup();
        }
      
        /// <summary>
        /// Loads the contact list and then subscribes to this explorer's selection changes. It then
        /// asks the events handler to raise a selection change at once, so the panel fills for the
        /// item already selected.
        /// </summary>
        private void Setup()
        {
            log.Info("Using RDO contact setup");
			if (addin == null)
			{
				return;
			}
			
			SetupContactsList();

            // Only a host that is an Outlook explorer info form gives an explorer to listen to; in
            // any other host no selection events arrive.
            ADXExplorerInfoForm infoForm = this.FindForm() as ADXExplorerInfoForm;
            if (infoForm != null)
            {
                explorerId = addin.GetOutlookWindowHandle(infoForm.ExplorerObj);
                addin.OutlookEventsHandler.GetExplorerInstanceData(explorerId).SelectionChangeEvent += new OutlookExplorerSelectionChangeEventHandler(OutlookEventsHandler_OutlookExplorerSelectionChangeEvent);
            }

            addin.OutlookEventsHandler.OnExplorerSelectionChange(false);
			// Configuration changes can switch the contacts folder, so the list is checked again
			// each time.
			addin.MasterConfiguration.ConfigurationChanged += new EventHandler(MasterConfiguration_OnConfigurationChanged);
        }

        /// <summary>
        /// Opens the contacts folder, loads the cache from it and binds the cache to the drop-down.
        /// Any failure is logged and leaves the drop-down without a source.
        /// </summary>
        private void SetupContactsList()
        {
            RDOSession rdoSess = null;
            Outlook.NameSpace session = null;

            try
            {
                session = addin.OutlookApp.Session;
                rdoSess = (RDOSession)MAPIFactory.CreateNewObject(typeof(RDOSession));
                rdoSess.MAPIOBJECT = Utils.OLLateBoundPropertyGetHelper(session, "MAPIOBJECT");
				log.Info(@"Getting contacts folder");
				GetContactsFolder(rdoSess);
				log.Info(@"Getting contacts folder - finished");

                contactCache = ContactCacheList.GetContacts(rdoContactsFolder);
                lookUpEditContacts.Properties.DataSource = contactCache;
                // Display and value members are both Name, so the editor's value is the name
                // string that CloseUp passes to processContactChange.
                lookUpEditContacts.Properties.DisplayMember = "Name";
                lookUpEditContacts.Properties.ValueMember = "Name";
                // Drop-down height tracks the list plus five spare rows, between 15 and 40 rows:
                // 50 contacts give 40, 5 give 15, and 20 give 25.
                if ((contactCache.Count + 5) > 40)
                {
                    lookUpEditContacts.Properties.DropDownRows = 40;
                }
                else if (contactCache.Count < 10)
                {
                    lookUpEditContacts.Properties.DropDownRows = 15;
                }
                else
                {
                    lookUpEditContacts.Properties.DropDownRows = contactCache.Count + 5;
                }

            }
            catch (Exception exp)
            {
                log.Info("Error setting up contacts cache", exp);
            }
            finally
            {
                // Only the session objects are released here; rdoContactsFolder is kept in the
                // field for later lookups.
                Utils.ReleaseCOMIfNotNull(rdoSess);
                Utils.ReleaseCOMIfNotNull(session);
            }
        }

		/// <summary>
		/// Picks the configured contacts folder by entry and store ID when one is set, and
		/// otherwise the session's default contacts folder. If opening the configured folder
		/// throws, it falls back to the default; an error from that fallback goes up to the caller.
		/// </summary>
		private void GetContactsFolder(RDOSession rdoSess)
		{
			OutlookFolderItem useTeamFeedFolder = addin.MasterConfiguration.UserConfiguration.DefaultContactsFolder;
			try
			{
				if (useTeamFeedFolder != null && !string.IsNullOrEmpty(useTeamFeedFolder.EntryID))
				{
					rdoContactsFolder = rdoSess.GetFolderFromID(useTeamFeedFolder.EntryID, useTeamFeedFolder.StoreID, MAPI_BEST_ACCESS);
				}
				else
				{
					rdoContactsFolder = rdoSess.GetDefaultFolder(rdoDefaultFolders.olFolderContacts);
				}
			}
			catch (Exception exp)
			{
				log.Info("Error loading contacts folder - trying session default", exp);
				rdoContactsFolder = rdoSess.GetDefaultFolder(rdoDefaultFolders.olFolderContacts);
			}
		}

        /// <summary>
        /// Unhooks from the add-in, releases the folder and deletes the cached contact pictures.
        /// Removing a freshly built handler works because delegates compare equal by target and
        /// method.
        /// </summary>
        private void ContactInfo_Disposed(object sender, EventArgs e)
        {
            if (addin != null)
            {
                // explorerId still holds the value captured in Setup, so this unsubscribes from
                // the same explorer instance data.
                addin.OutlookEventsHandler.GetExplorerInstanceData(explorerId).SelectionChangeEvent -= new OutlookExplorerSelectionChangeEventHandler(OutlookEventsHandler_OutlookExplorerSelectionChangeEvent);
				addin.MasterConfiguration.ConfigurationChanged -= new EventHandler(MasterConfiguration_OnConfigurationChanged);
            }

			// Release the contacts COM (blow away the cached email addresses)
			Utils.ReleaseCOMIfNotNull(rdoContactsFolder);

            // Remove all the cached contact images
            string location = Path.Combine(ApplicationConfiguration.GetInstance().UserDataLocation, "ContactCache");

            // Remove cached contacts images that are never reused (will be reloaded on next selection)
            if (Directory.Exists(location))
            {
                // Only .jpg files are deleted, matching the names ShowContact writes; a file that
                // is locked or in use is logged and left in place.
                string[] cachedImages = Directory.GetFiles(location, "*.jpg");
                foreach (string file in cachedImages)
                {
                    try
                    {
                        File.Delete(file);
                    }
                    catch (Exception exp)
                    {
                        log.Info("Contacts cache tidy warning", exp);
                    }
                }
            }
        }

        /// <summary>
        /// Shows or hides the contact picture and sizes the detail panel to fit. With the picture
        /// shown, the panel ends at the picture's left edge (131 of 190 pixels in the default
        /// layout); without it, the panel takes the full width.
        /// </summary>
        private void SetInfoPanelWidth(bool showPicture)
        {
            if (showPicture)
            {
                EnsureGraphicPlacement();
                panelControlDetail.Width = pictureBoxFace.Left;
            }
            else
            {
                panelControlDetail.Width = groupControl.Width;
            }
            pictureBoxFace.Visible = showPicture;
        }

        /// <summary>
        /// Fills the panel for a sender who did not match a contact. With no name, every link,
        /// button and search item is hidden. With a name, slot one offers to add the sender to
        /// contacts, slot two offers a new mail, and the search-from and search-to items are
        /// captioned with the name.
        /// </summary>
        private void ShowNonContact()
        {
            log.Info("ShowNonContact entered");
            SetInfoPanelWidth(false);
            currentContactEntryId = string.Empty;

            // The text is only set when it differs, so the caret and selection are not reset
            // needlessly; the selection is cleared so the name is not shown highlighted.
            if (lookUpEditContacts.Text != currentName)
            {
                lookUpEditContacts.Text = currentName;
                lookUpEditContacts.SelectionStart = 0;
                lookUpEditContacts.SelectionLength = 0;
            }

            lookUpEditContacts.SuperTip = null;
            if (string.IsNullOrEmpty(currentName))
            {
                barButtonSearchTo.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                barButtonSearchFrom.Visibility = barButtonSearchTo.Visibility;
                linkLabelPhone1.Visible = false;
                simpleButtonCall1.Visible = false;
                simpleButtonCall2.Visible = false;
                linkLabelPhone2.Visible = false;
            }
            else
            {
                linkLabelPhone1.Text = Properties.Resources.EM_ContactInfo_AddToContacts;
                simpleButtonCall1.SuperTip = Utils.GetSimpleSuperTip(Properties.Resources.EM_ContactInfo_AddToContacts_Tip);
                simpleButtonCall1.Image = Properties.Resources.ContactIcon16x16;
                barButtonEditContact.Caption = Properties.Resources.EM_ContactInfo_AddToContacts;
                toolTipController.SetSuperTip(linkLabelPhone1, Utils.GetSimpleSuperTip(Properties.Resources.EM_ContactInfo_AddToContacts_Tip));
                linkLabelPhone1.Visible = true;
                simpleButtonCall1.Visible = true;
                // Slot two becomes the compose-mail link, which linkLabelPhone2_LinkClicked
                // recognizes by its text.
                SetupComposeMailControls();
                barButtonSearchTo.Caption = string.Format(Properties.Resources.EM_ContactInfo_SearchTo, currentName);
                barButtonSearchFrom.Caption = string.Format(Properties.Resources.EM_ContactInfo_SearchFrom, currentName);
                barButtonSearchTo.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                barButtonSearchFrom.Visibility = barButtonSearchTo.Visibility;
            }

            // Phone menu items are hidden because a sender who is not a contact has no stored
            // numbers.
            barButtonPhone1.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            barButtonPhone2.Visibility = barButtonPhone1.Visibility;
            barButtonTags.Caption = "Tags:";
            barButtonTags.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            currentContactEntryId = string.Empty;
            log.Info("ShowNonContact exited");
        }

        /// <summary>
        /// Handles an Outlook selection change unless the panel is pinned. A null argument clears
        /// the panel. Otherwise the name and address are shown at once, and the slower folder
        /// lookup waits on a one-second timer.
        /// </summary>
        void OutlookEventsHandler_OutlookExplorerSelectionChangeEvent(object sender, OutlookExplorerSelectionChangeEventArgs e)
        {
            // While pinned, the panel keeps the contact chosen earlier and ignores every selection
            // change.
            if ((addin != null && addin.InfoPanePinToggle == true))
            {
                return;
            }

            if (e == null)
            {
                ContactEmailAddress = Dorsaren.EmailAddress.EMPTY;
                ShowNonContact();
                return;
            }
            
            ContactSelectedEventArgs args = new ContactSelectedEventArgs() { Name = e.Name, EmailAddress = e.EmailAddress, SelectedItemEntryID = e.SelectedEntryId };
            SetupForNewContact(args);

            // Optimization to prevent expensive contact info retrieval
            if (this.Visible == false)
            {
                return;
            }

            // Stopping and dropping the previous timer means quick clicks through several items
            // trigger one lookup, for whichever item is selected last.
            if (timer != null)
            {
                timer.Stop();
                timer.Close();
                timer = null;
                log.Info("Old timer killed");
            }

            timer = new System.Timers.Timer();
            timer.Interval = 1000;
            // AutoReset false makes the timer fire once per selection change.
            timer.AutoReset = false;
            timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);

            // Cause the timer to synch on ContactInfo (which happens to be a control) 
            // this will allow me to update it via CrossThread without Invoke (death)
            timer.SynchronizingObject = this;
            timer.Start();
        }

        /// <summary>
        /// Runs on the UI thread, because SynchronizingObject makes System.Timers marshal Elapsed
        /// through the control.
        /// </summary>
        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            RebuildContactInfo();
        }

        /// <summary>
        /// Records the new name, address and source item, and updates the search placeholder and
        /// the drop-down text. When the name changes, the phone area and picture are cleared first,
        /// so stale details from the last contact are never shown during the lookup delay. An
        /// unknown name is added to the cache so the drop-down can show it.
        /// </summary>
        private void SetupForNewContact(ContactSelectedEventArgs e)
        {
            if (currentName != e.Name)
            {
                linkLabelPhone1.Text = string.Empty;
                simpleButtonCall1.Visible = false;
                linkLabelPhone2.Text = string.Empty;
                simpleButtonCall2.Visible = false;
                barButtonTags.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                SetInfoPanelWidth(false);
            }
            currentName = e.Name;
            ContactEmailAddress = e.EmailAddress;
			selectedItemEntryID = e.SelectedItemEntryID;

            if (!string.IsNullOrEmpty(currentName))
            {
                // The box is only rewritten if it still shows the old placeholder, so keywords the
                // user typed survive a change of contact; for the name "Ann" the placeholder
                // becomes "Search Ann".
                string previousWaterMark = searchWaterMark;
                searchWaterMark = @"Search " + currentName;
                if (buttonEditSearch.Text == previousWaterMark)
                {
                    buttonEditSearch.Text = searchWaterMark;
                }
            }
            else
            {
                searchWaterMark = Properties.Resources.ContactInfo_SearchWatermark;
                buttonEditSearch.Text = searchWaterMark;
            }

            if (contactCache != null && contactCache.Name(currentName) == null)
            {
                contactCache.Add(new ContactCacheMember(currentName, ContactEmailAddress));
                // Setting the data source to null and back forces the drop-down to rebind and show
                // the appended entry.
                lookUpEditContacts.Properties.DataSource = null;
                lookUpEditContacts.Properties.DataSource = contactCache;
            }

            if (lookUpEditContacts.Text != currentName)
            {
                lookUpEditContacts.Text = currentName;
                lookUpEditContacts.SelectionStart = 0;
                lookUpEditContacts.SelectionLength = 0;
            }
        }

        /// <summary>
        /// Finds the contact for the current name and address and shows it. It tries the
        /// pre-fetched SMTP address against Email1, Email2 and then Email3, and only then the name
        /// against FullName and Email1DisplayName. The first match wins. Any exception switches to
        /// the non-contact view, and the found item is released after ShowContact has read it.
        /// </summary>
        private void RebuildContactInfo()
        {
            RDOContactItem contact = null;
            try
            {
                // First try to match on email address
                if (!string.IsNullOrEmpty(PreFetchedSmtpEmailAddress))
                {
                    // Find takes a restriction string, so single quotes in the value are doubled
                    // to keep the quoted literal intact.
                    string searchString = EscapeSQLChars(PreFetchedSmtpEmailAddress);
                    contact = rdoContactsFolder.Items.Find("[Email1Address] = '" + searchString + "'") as RDOContactItem;

                    if (contact == null)
                    {
                        contact = rdoContactsFolder.Items.Find("[Email2Address] = '" + searchString + "'") as RDOContactItem;
                        if (contact == null)
                        {
                            contact = rdoContactsFolder.Items.Find("[Email3Address] = '" + searchString + "'") as RDOContactItem;
                        }
                    }
                }

                // If we didn't find by email address, try and find by name
                if (contact == null && !string.IsNullOrEmpty(currentName))
                {
                    string searchName = EscapeSQLChars(currentName);
                    // Test name based upon Common FullName
                    contact = rdoContactsFolder.Items.Find("[FullName] = '" + searchName + "'") as RDOContactItem;

                    if (contact == null)
                    {
                        // Test name based upon Display Name and Email Address SMTP
                        contact = rdoContactsFolder.Items.Find("[Email1DisplayName] = '" + searchName + "'") as RDOContactItem;
                    }
                }

                ShowContact(contact);
            }
            catch (Exception e)
            {
                log.Info("Cant read contact info", e);
                ShowNonContact();
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(contact);
            }
        }

        /// <summary>
        /// Doubles each single quote for Find restrictions: "O'Brien" becomes "O''Brien". A null
        /// input would throw here, which is why both callers check for empty first.
        /// </summary>
        private string EscapeSQLChars(string input)
        {
            return input.Replace("'", "''");
        }

        /// <summary>
        /// Shows a matched contact, or hands a null contact to ShowNonContact. The entry ID, a
        /// missing address and the drop-down tooltip are set even when the panel is collapsed. The
        /// phones, menu captions, tags and picture are only filled when it is expanded.
        /// </summary>
        private void ShowContact(RDOContactItem contact)
        {
            if (contact != null)
            {
                currentContactEntryId = contact.EntryID;

                // A sender that came with no address takes the contact's own e-mail address, so
                // mail and search actions still have one.
                if (ContactEmailAddress.IsEmpty)
                {
                    ContactEmailAddress = OutlookItemGetPropertiesHelper.GetContactEmailAddress(contact, false);
                }
               
                lookUpEditContacts.SuperTip = Utils.GetSimpleSuperTip(string.IsNullOrEmpty(PreFetchedSmtpEmailAddress) ? this.EmailAddress : PreFetchedSmtpEmailAddress);

                // When collapsed, the detail controls are hidden; expanding calls timer_Elapsed,
                // which runs the lookup again and fills them.
                if (barButtonExpando.Tag.ToString() == "off")
                {
                    log.Info("Contact collasped, nothing more to do");
                    return;
                }

                SetPhoneNumbers(contact);

                barButtonEditContact.Caption = @"Edit Contact...";

                barButtonSearchTo.Caption = string.Format(Properties.Resources.EM_ContactInfo_SearchTo, currentName);
                barButtonSearchFrom.Caption = string.Format(Properties.Resources.EM_ContactInfo_SearchFrom, currentName);

           
                if (string.IsNullOrEmpty(contact.Categories))
                {
                    barButtonTags.Caption = "Assign Tags...";
                    barButtonTags.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                }
                else
                {
                    // Categories are stored comma-separated, so "Work,VIP" is shown as "Tags:
                    // Work, VIP".
                    barButtonTags.Caption = @"Tags: " + contact.Categories.Replace(@",", @", ");
                    barButtonTags.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                }

                // If we have attachments, look for the picture of the contact..
                if (contact.Attachments.Count > 0)
                {
                    // Only an attachment named ContactPicture.jpg is used, and the loop stops
                    // after the first one. If no attachment has that name, the picture area keeps
                    // its current state.
                    foreach (RDOAttachment attachment in contact.Attachments)
                    {
                        if (attachment.DisplayName == "ContactPicture.jpg")
                        {
                            // Contact cache by entryID in users local app data folder
                            string file = Path.Combine(ApplicationConfiguration.GetInstance().UserDataLocation, @"ContactCache/" + contact.EntryID + @".jpg");
                            // The picture is cached on disk under the contact's entry ID and
                            // reused on later views; the cache folder is created on the first
                            // failed save and the save is tried again once.
                            if (!File.Exists(file))
                            {
                                try
                                {
                                    attachment.SaveAsFile(file);
                                }
                                catch (Exception exp)
                                {
                                    log.Info(@"Problem with contact cache, creating", exp);
                                    Directory.CreateDirectory(Path.Combine(ApplicationConfiguration.GetInstance().UserDataLocation, "ContactCache"));
                                    attachment.SaveAsFile(file);
                                }
                            }

                            try
                            {
                                using (FileStream fs = new FileStream(file, FileMode.Open))
                                {
                                    using (Image img = Image.FromStream(fs))
                                    {
                                        // The image is copied into a new Bitmap so the file stream
                                        // can close; an image read straight from a stream needs
                                        // the stream kept open, and the cached file then stays
                                        // free for deletion on dispose.
                                        pictureBoxFace.Image = new Bitmap(img);
                                    }
									fs.Close();
                                }
                                SetInfoPanelWidth(true);
                                break;
                            }
                            catch (Exception exp)
                            {
                                log.Error("Error using filestream " + file + " for Contact picture box.", exp);
                                SetInfoPanelWidth(false);
                                break;
                            }
                        }
                    }
                }
                else
                {
                    SetInfoPanelWidth(false);
                }
            }
            else
            {
                ShowNonContact();
            }
        }

        /// <summary>
        /// Fills the two phone slots by priority: business (falling back to Business2), then
        /// mobile, then home. Slot one takes the first number found and slot two the next; when
        /// there is no second number, slot two becomes compose-mail. With business and mobile both
        /// set, the home number is not shown. For example, no business number, mobile 555 1234 and
        /// home 555 9876 gives Mobile in slot one and Home in slot two.
        /// </summary>
        private void SetPhoneNumbers(RDOContactItem contact)
        {
            string businessPhone = contact.BusinessTelephoneNumber;
            string homePhone = contact.HomeTelephoneNumber;
            string mobilePhone = contact.MobileTelephoneNumber;

            // If business phone is empty, default to the Office2 phone
            if (string.IsNullOrEmpty(businessPhone))
            {
                businessPhone = contact.Business2TelephoneNumber;
            }

            if (string.IsNullOrEmpty(businessPhone))
            {
                if (string.IsNullOrEmpty(mobilePhone))
                {
                    if (string.IsNullOrEmpty(homePhone))
                    {
                        // With no number at all, slot one prompts the user to enter one;
                        // CallNumber recognizes this text and opens the contact instead of
                        // dialing.
                        linkLabelPhone1.Text = Properties.Resources.EM_ContactInfo_EnterPhoneNumber;
                        linkLabelPhone1.Visible = true;
                        linkLabelPhone1.Tag = string.Empty;
                        simpleButtonCall1.Image = Properties.Resources.ContactIcon16x16;
                        simpleButtonCall1.Visible = true;
                        simpleButtonCall1.SuperTip = Utils.GetSimpleSuperTip(Properties.Resources.EM_ContactInfo_ClickToEnterNumber_Tip);
                        barButtonPhone1.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                        // Clearing the menu tag keeps barButtonPhone1_ItemClick from dialing a
                        // previous contact's number.
                        barButtonPhone1.Tag = string.Empty;
                        barButtonPhone1.Caption = string.Empty;
                        toolTipController.SetSuperTip(linkLabelPhone1, Utils.GetSimpleSuperTip(Properties.Resources.EM_ContactInfo_ClickToEnterNumber_Tip));
                        SetupComposeMailControls();
                    }
                    else
                    {
                        SetPhoneNumber(linkLabelPhone1, simpleButtonCall1, barButtonPhone1, homePhone, @"Home", false);
                        SetupComposeMailControls();
                    }
                }
                else
                {
                    SetPhoneNumber(linkLabelPhone1, simpleButtonCall1, barButtonPhone1, mobilePhone, @"Mobile", true);
                    if (string.IsNullOrEmpty(homePhone))
                    {
                        SetupComposeMailControls();
                    }
                    else
                    {
                        SetPhoneNumber(linkLabelPhone2, simpleButtonCall2, barButtonPhone2, homePhone, @"Home", false);
                    }
                }
            }
            else
            {
                SetPhoneNumber(linkLabelPhone1, simpleButtonCall1, barButtonPhone1, businessPhone, @"Business", false);

                if (string.IsNullOrEmpty(mobilePhone))
                {
                    if (string.IsNullOrEmpty(homePhone))
                    {
                        SetupComposeMailControls();
                    }
                    else
                    {
                        SetPhoneNumber(linkLabelPhone2, simpleButtonCall2, barButtonPhone2, homePhone, @"Home", false);
                    }
                }
                else
                {
                    SetPhoneNumber(linkLabelPhone2, simpleButtonCall2, barButtonPhone2, mobilePhone, @"Mobile", true);
                }
            }
        }

        /// <summary>
        /// Turns slot two into a "compose mail" link and button and hides the second phone menu
        /// item. The tooltip names the SMTP address when one is known and the contact's name
        /// otherwise.
        /// </summary>
        private void SetupComposeMailControls()
        {
            linkLabelPhone2.Text = Properties.Resources.EM_ContactInfo_ComposeMail;
            toolTipController.SetSuperTip(linkLabelPhone2, Utils.GetSimpleSuperTip(string.Format(Properties.Resources.EM_ContactInfo_ComposeMail_Tip, currentName)));
            simpleButtonCall2.Image = Properties.Resources.MailNew16x16;
            if (string.IsNullOrEmpty(PreFetchedSmtpEmailAddress))
            {
                simpleButtonCall2.SuperTip = Utils.GetSimpleSuperTip(string.Format(Properties.Resources.EM_ContactInfo_ComposeMail_Tip, currentName));
            }
            else
            {
                simpleButtonCall2.SuperTip = Utils.GetSimpleSuperTip(string.Format(Properties.Resources.EM_ContactInfo_ComposeMail_Tip, PreFetchedSmtpEmailAddress));
            }
            barButtonPhone2.Caption = string.Empty;
            // The empty tag marks slot two as having no number to dial.
            linkLabelPhone2.Tag = string.Empty;
            barButtonPhone2.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            linkLabelPhone2.Visible = true;
            simpleButtonCall2.Visible = true;
        }

        /// <summary>
        /// Puts one number into a slot: link text, button and popup menu item together. The menu
        /// item's Tag holds the raw number that the phone menu handlers dial, and the mobile flag
        /// only chooses the icon. For "Home" and 555 1234, the caption is "Call Home: 555 1234".
        /// </summary>
        private void SetPhoneNumber(LinkLabel label, SimpleButton button, DevExpress.XtraBars.BarButtonItem menu, string number, string type, bool mobile)
        {
            label.Text = number;
            menu.Caption = @"Call " + type + @": " + number;
            menu.Tag = number;

            string tip = @"Click to call " + type + @" number: " + number;
            toolTipController.SetSuperTip(label, Utils.GetSimpleSuperTip(tip));
            button.SuperTip = Utils.GetSimpleSuperTip(tip);

            if (mobile)
            {
                button.Image = Properties.Resources.PhoneMobile12x16;
                menu.Glyph = Properties.Resources.PhoneMobile12x16;
            }
            else
            {
                button.Image = Properties.Resources.PhoneOffice16x16;
                menu.Glyph = Properties.Resources.PhoneOffice16x16;
            }
            menu.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            label.Visible = true;
            button.Visible = true;
        }

        /// <summary>
        /// Opens the matched contact, or creates a new one prefilled from the sender, and shows it
        /// in Outlook's form. For a new contact, the name is stripped of quotes and split into name
        /// parts. It also gets a file-as value, a display name, an e-mail address, and phone
        /// numbers found in the selected item. Cancelling the form is ignored; any other COM error
        /// is thrown again to the caller.
        /// </summary>
        private void AddorEditContact()
        {
            Outlook.NameSpace session = null;
            RDOSession rdoSess = null;
            RDOContactItem contact = null;
            try 
            {
                if (!string.IsNullOrEmpty(currentContactEntryId))
                {
                    session = addin.OutlookApp.Session;
                    rdoSess = (RDOSession)MAPIFactory.CreateNewObject(typeof(RDOSession));
                    rdoSess.MAPIOBJECT = Utils.OLLateBoundPropertyGetHelper(session, "MAPIOBJECT");
                    // An existing contact is reopened by entry ID rather than reused from the
                    // lookup, since RebuildContactInfo releases its item right after showing it.
                    contact = rdoSess.GetMessageFromID(currentContactEntryId, Missing.Value, MAPI_BEST_ACCESS) as RDOContactItem;
                    if (contact != null)
                    {
                        // The form is shown modally, so ShowContact runs after the user closes it
                        // and picks up any edits.
                        contact.Display(true, null);
                        ShowContact(contact);
                    }
                }
                else
                {
                    contact = rdoContactsFolder.Items.Add("IPM.Contact") as RDOContactItem;
                    // The "Unknown" placeholder and an empty drop-down are not used as names, and
                    // the new contact is then left without a name or address.
                    if (!string.IsNullOrEmpty(lookUpEditContacts.Text) && lookUpEditContacts.Text != @"Unknown")
                    {
                        if (!string.IsNullOrEmpty(this.EmailAddress))
                        {
                            contact.Email1Address = this.EmailAddress;
                        }
                        else if (!string.IsNullOrEmpty(SmtpEmailAddress))
                        {
                            contact.Email1Address = SmtpEmailAddress;
                        }

                        // Surrounding quotes are trimmed, so "\"John Doe\"" becomes John Doe.
                        string nameToParse = lookUpEditContacts.Text.Trim(@"'""".ToCharArray());
                        contact.FullName = nameToParse;
                        ParseAndFillNameFields(nameToParse, contact);

                        string fn;
                        string fa;
                        // With both name parts set, "John Doe" gives the display name "John Doe
                        // (address)" and the file-as value "Doe, John"; otherwise both fall back
                        // to the whole string.
                        if (!string.IsNullOrEmpty(contact.FirstName) && !string.IsNullOrEmpty(contact.LastName))
                        {
                            fn = contact.FirstName + @" " + contact.LastName;
                            fa = contact.LastName + @", " + contact.FirstName;
                        }
                        else
                        {
                            fn = nameToParse;
                            fa = nameToParse;
                        }

                        contact.Email1DisplayName = fn + @" (" + contact.Email1Address + @")";
                        contact.FileAs = fa;
                    }

					if (!string.IsNullOrEmpty(selectedItemEntryID))
					{
                        ParseAndFillPhoneNumbers(selectedItemEntryID, contact);
					}

                    if (contact != null)
                    {
                        contact.Display(true, null);
                        ShowContact(contact);
                    }
                }
            }
            catch (System.Runtime.InteropServices.COMException exp)
            {
                // Swallow any canceles
                if (!exp.Message.Contains("MAPI_E_USER_CANCEL"))
                {
                    // Only errors other than the user cancelling the dialog reach the caller.
                    throw;
                }
            }
            finally
            {
                // Released on every path, including a cancel and an error thrown again.
                Utils.ReleaseCOMIfNotNull(contact);
                Utils.ReleaseCOMIfNotNull(rdoSess);
                Utils.ReleaseCOMIfNotNull(session);
            }
        }

        /// <summary>
        /// Splits a display name into title, first, middle and last name on the contact. A name
        /// with a trailing comma on its first word is read as "Last, First Middle"; any other name
        /// is read as "[Title] First Middle Last". For example, "Smith, John Paul" gives last
        /// Smith, first John and middle Paul, while "Dr. Jane Q Doe" gives title Dr., first Jane,
        /// middle Q and last Doe.
        /// </summary>
        private void ParseAndFillNameFields(string name, RDOContactItem contact)
        {
            string[] fieldsArray = name.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (fieldsArray != null && fieldsArray.Length > 0)
            {
                int fieldCount = fieldsArray.Length;
                // A single space-separated field is split again on commas, so "Smith,John" becomes
                // "Smith," and "John" and then takes the last-name-first path.
                if (fieldCount == 1)
                {
                    fieldsArray = name.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    fieldCount = fieldsArray.Length;
                    if (fieldCount > 1)
                    {
                        fieldsArray[0] += ",";
                    }
                }

                if (fieldsArray[0].EndsWith(","))
                {
                    // Lastname, Firstname Middlename?
                    contact.LastName = fieldsArray[0].Substring(0, fieldsArray[0].Length - 1);
                    if (fieldCount > 1)
                    {
                        int middleIndex = 2;
                        if (fieldCount > 2)
                        {
                            // Lastname, Title, Firstname Middlename?
                            string titleTest = fieldsArray[1];
                            if (titleTest == @"Mr" || titleTest == @"Mr." || titleTest == @"Miss" || titleTest == @"Mrs." || titleTest == @"Dr." || titleTest == @"Dr" || titleTest == @"Mrs" || titleTest == @"Prof.")
                            {
                                middleIndex = 3;
                                contact.Title = titleTest;
                                if (fieldCount > 3)
                                {
                                    contact.FirstName = fieldsArray[2];
                                }
                            }
                            else
                            {
                                contact.FirstName = fieldsArray[1];
                            }
                            // Every field from middleIndex to the end becomes part of the middle
                            // name, joined by spaces and trimmed after the loop.
                            while (middleIndex < fieldCount)
                            {
                                contact.MiddleName = contact.MiddleName + fieldsArray[middleIndex] + @" ";
                                middleIndex++;
                            }
                            if (contact.MiddleName != null)
                            {
                                contact.MiddleName = contact.MiddleName.Trim();
                            }
                        }
                        else
                        {
                            contact.FirstName = fieldsArray[1];
                        }
                    }
                }
                else
                {
                    // Title, Firstname Middlename .. Lastname or Firstname Middlename .. Lastname
                    int middleIndex = 1;
                    string firstField = fieldsArray[0];
                    if (firstField == @"Mr" || firstField == @"Mr." || firstField == @"Miss" || firstField == @"Mrs." || firstField == @"Dr." || firstField == @"Dr" || firstField == @"Mrs" || firstField == @"Prof.")
                    {
                        contact.Title = firstField;
                        middleIndex = 2;
                        if (fieldCount > 1)
                        {
                            contact.FirstName = fieldsArray[1];
                            if (fieldCount > 2)
                            {
                                contact.LastName = fieldsArray[fieldCount - 1];
                            }
                        }
                    }
                    else
                    {
                        contact.FirstName = fieldsArray[0];
                        if (fieldCount > 1)
                        {
                            contact.LastName = fieldsArray[fieldCount - 1];
                        }
                    }
                    // In the first-name-first form the last field is always the last name, so the
                    // middle names stop one field before the end.
                    while (middleIndex < (fieldCount - 1))
                    {
                        contact.MiddleName = contact.MiddleName + fieldsArray[middleIndex] + @" ";
                        middleIndex++;
                    }
                    if (contact.MiddleName != null)
                    {
                        contact.MiddleName = contact.MiddleName.Trim();
                    }
                }
            }
        }

		/// <summary>
		/// Parses the source item's text for phone numbers near the contact's name and stores each
		/// one by its type. Toll-free numbers go into Business2, and a later number of the same
		/// type overwrites an earlier one.
		/// </summary>
		private void ParseAndFillPhoneNumbers(string entryID, RDOContactItem contact)
		{
			EmailTextParser parser = new EmailTextParser(entryID);
			List<PhoneNumber> numbers = parser.FindPhoneNumbers(contact.FullName);
			foreach (PhoneNumber pn in numbers)
			{
				switch (pn.Type)
				{
					case PhoneNumberType.Office:
						contact.BusinessTelephoneNumber = pn.Value;
						break;
					case PhoneNumberType.Mobile:
						contact.MobileTelephoneNumber = pn.Value;
						break;
					case PhoneNumberType.Home:
						contact.HomeTelephoneNumber = pn.Value;
						break;
					case PhoneNumberType.Fax:
						contact.BusinessFaxNumber = pn.Value;
						break;
					case PhoneNumberType.TollFree:
						contact.Business2TelephoneNumber = pn.Value;
						break;
					default:
						break;
				}
			}
		}

        private void pictureBoxFace_MouseClick(object sender, MouseEventArgs e)
        {
            AddorEditContact();
        }

        /// <summary>
        /// Switches the panel to a name picked in the drop-down. Empty input and the current name
        /// are ignored. The address comes from the cache entry when one exists, and otherwise stays
        /// empty so the lookup matches by name. The lookup here runs right away, without the
        /// selection timer, and then ContactSelected is raised.
        /// </summary>
        private void processContactChange(string searchName)
        {
            log.Info("processContactChange entered");
            if (searchName == currentName || string.IsNullOrEmpty(searchName))
            {
                return;
            }

            log.Info(@"Contact selected: " + searchName);
            EmailAddress address = Dorsaren.EmailAddress.EMPTY;
            ContactCacheMember member = contactCache != null ? contactCache.Name(searchName) : null;
            if (member != null)
            {
                address = member.Email;
            }

            if (searchName != currentName || address.Address != ContactEmailAddress.Address)
            {
                ContactSelectedEventArgs args = new ContactSelectedEventArgs() { Name = searchName, EmailAddress = address };
                SetupForNewContact(args);
                RebuildContactInfo();
                if (ContactSelected != null)
                {
                    ContactSelected(this, args);
                }
            }
        }
 
        /// <summary>
        /// Leaving the drop-down, pressing Enter, closing its list, or arrowing through it (see
        /// KeyUp below) all commit the name through processContactChange.
        /// </summary>
        private void lookUpEditContacts_Leave(object sender, EventArgs e)
        {
            processContactChange(this.lookUpEditContacts.Text.Trim());
        }

        private void lookUpEditContacts_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                processContactChange(this.lookUpEditContacts.Text.Trim());
            }
        }

        private void lookUpEditContacts_CloseUp(object sender, CloseUpEventArgs e)
        {
            processContactChange(Convert.ToString(e.Value));
        }

        /// <summary>
        /// Blanks the phone area, tooltips and picture when the section is collapsed, so no stale
        /// details show if it is expanded before the next lookup.
        /// </summary>
        private void ClearHiddenZone()
        {
            linkLabelPhone1.Text = string.Empty;
            linkLabelPhone2.Text = string.Empty;
            simpleButtonCall1.Visible = false;
            simpleButtonCall2.Visible = false;
            toolTipController.SetSuperTip(linkLabelPhone1, null);
            toolTipController.SetSuperTip(linkLabelPhone2, null);
            lookUpEditContacts.SuperTip = null;
            SetInfoPanelWidth(false);
        }
        
        /// <summary>
        /// Pins the picture 59 pixels from the group's right edge and 32 from its top, which puts
        /// it at left 131 in the default 190-pixel layout; the group control is anchored on all
        /// sides, so its width follows the panel.
        /// </summary>
        private void EnsureGraphicPlacement()
        {
            if ((groupControl.Width - pictureBoxFace.Left) != 59)
            {
                log.Info("Adjusting pictureBoxFace.Left");
                pictureBoxFace.Left = groupControl.Width - 59;
            }
            if (pictureBoxFace.Top != 32)
            {
                log.Info("Adjusting pictureBoxFace.Top");
                pictureBoxFace.Top = 32;
            }
        }

        /// <summary>
        /// Stores the pin state on the add-in, where the selection handler reads it. It also shows
        /// the lock glyph button in the drop-down only while pinned and swaps the menu item's icon
        /// and caption.
        /// </summary>
        private void setLockedMode(bool locked)
        {
            addin.InfoPanePinToggle = locked;
            lookUpEditContacts.Properties.Buttons[1].Visible = locked;
            barButtonLock.Glyph = locked ? Properties.Resources.LockOpen16x16TransBg : Properties.Resources.LockClosed16x16TransBg;
            barButtonLock.Caption = locked ? Properties.Resources.EM_ContactInfo_Unlock : Properties.Resources.EM_ContactInfo_Lock;
        }

        private void barButtonLock_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            setLockedMode(!addin.InfoPanePinToggle);
        }

        /// <summary>
        /// Collapses the panel to 31 pixels or expands it to 95. When the control sits four parents
        /// below an Info pane, the conversation view is moved and resized by the same 64 pixels,
        /// and its split panel's minimum size is recomputed.
        /// </summary>
        private void barButtonExpando_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Info i = this.Parent.Parent.Parent.Parent as Info;
            if (barButtonExpando.Tag.ToString() != "off")
            {
                barButtonExpando.Tag = "off";
                this.Height = 31;
                if (i != null)
                {
                    i.conversationInfo.Top = 31;
                    i.conversationInfo.Height += 64;
                }
                barButtonExpando.Glyph = Properties.Resources.NewNavBarDownButton;
                barButtonExpando.Caption = "Expand this section";
                // Collapsing blanks the detail area, since ShowContact fills nothing more while
                // collapsed.
                ClearHiddenZone();
            }
            else
            {
                barButtonExpando.Tag = "on";
                this.Height = 95;
                if (i != null)
                {
                    i.conversationInfo.Top = 95;
                    i.conversationInfo.Height -= 64;
                }
                barButtonExpando.Glyph = Properties.Resources.NewNavBarUpButton;
                barButtonExpando.Caption = "Collapse this section";
                // Expanding runs the lookup again at once to refill what collapsing blanked.
                timer_Elapsed(null, null);
            }

            if (i != null)
            {
                i.splitContainerControl.Panel1.MinSize = this.Height + ConversationInfo.conversationListMinHeight;
                i.SetFormScrollHeight();
            }
        }

        private void barButtonShowTeamFeedProfile_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The profile address is the server address plus the profile path and the contact's
            // SMTP address.
            string profileLink = addin.ServerConnection.ServerAddr + @"/Profile.mvc/Show/" + SmtpEmailAddress;
            Process.Start(profileLink);
        }

        private void barButtonTags_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddorEditContact();
        }
        
        private void linkLabelPhone1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CallNumber(linkLabelPhone1.Text);
        }

        /// <summary>
        /// Dials a number through the callto: protocol with spaces removed, so "555 123 4567"
        /// becomes callto:5551234567. An empty value or one of the two prompt texts opens the
        /// add-or-edit dialog instead. A failure to start the handler is logged only.
        /// </summary>
        private void CallNumber(string number)
        {
			if(!string.IsNullOrEmpty(number) &&
					number != Properties.Resources.EM_ContactInfo_EnterPhoneNumber &&
					number != Properties.Resources.EM_ContactInfo_AddToContacts)
			{
	            string phoneLink = @"callto:" + number.Replace(" ", "");
 		       	try
				{
					Process.Start(phoneLink);
				}
				catch(Exception exp)
				{
					log.Info("Error calling phone number", exp);
				}
			}
			else
			{
				AddorEditContact();
			}
        }

        private void FromSearch()
        {
            if (string.IsNullOrEmpty(this.EmailAddress))
            {
                addin.SearchForm.ExecuteKeywordsQuery("from:\"" + currentName + "\"", true, true);
            }
            else
            {
                addin.SearchForm.ExecuteKeywordsQuery("from:\"" + currentName + "\" OR from:\"" + this.EmailAddress + "\"", true, true);
            }
        }

        /// <summary>
        /// Same as FromSearch but with the to: field.
        /// </summary>
        private void ToSearch()
        {
            if (string.IsNullOrEmpty(this.EmailAddress))
            {
                addin.SearchForm.ExecuteKeywordsQuery("to:\"" + currentName + "\"", true, true);
            }
            else
            {
                addin.SearchForm.ExecuteKeywordsQuery("to:\"" + currentName + "\" OR to:\"" + this.EmailAddress + "\"", true, true);
            }
        }

        private void barButtonSearchFrom_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            FromSearch();
        }

        private void barButtonSearchTo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ToSearch();
        }

        /// <summary>
        /// Slot two holds either a number or the compose-mail text set by SetupComposeMailControls,
        /// and the text tells which action to take.
        /// </summary>
        private void linkLabelPhone2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (linkLabelPhone2.Text == Properties.Resources.EM_ContactInfo_ComposeMail)
            {
                ComposeNewMail();
            }
            else
            {
                CallNumber(linkLabelPhone2.Text);
            }
        }

        private void barButtonEditContact_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddorEditContact();
        }

        /// <summary>
        /// The menu items dial their Tag, which SetPhoneNumber sets to the number and other paths
        /// clear to empty; an empty tag falls through to the add-or-edit dialog.
        /// </summary>
        private void barButtonPhone1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CallNumber(barButtonPhone1.Tag.ToString());
        }

        private void barButtonPhone2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CallNumber(barButtonPhone2.Tag.ToString());
        }

        private void barButtonSendEmail_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ComposeNewMail();
        }

        /// <summary>
        /// Opens a new non-modal Outlook mail to the contact's SMTP address, or to the display name
        /// when no SMTP address is known, and leaves name resolution to Outlook.
        /// </summary>
        private void ComposeNewMail()
        {
            Outlook.MailItem composeMailTo = null;
            try
            {
                Outlook.Application outlook = addin.OutlookApp as Outlook.Application;
                if (outlook == null)
                {
                    log.Error(@"Can't get OutlookApp...can't create new email");
                    return;
                }

                composeMailTo = outlook.CreateItem(Outlook.OlItemType.olMailItem) as Outlook.MailItem;

                string to = string.Empty;
                if (!string.IsNullOrEmpty(SmtpEmailAddress))
                {
                    to = SmtpEmailAddress;
                }

                composeMailTo.To = !string.IsNullOrEmpty(to) ? to : currentName;
                composeMailTo.Display(false);
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(composeMailTo);
            }
        }

        /// <summary>
        /// The search box imitates a placeholder: it clears the watermark on focus or typing,
        /// restores it in grey when emptied, and hides the go and clear buttons while the
        /// placeholder is shown.
        /// </summary>
        private void buttonEditSearch_GotFocus(object sender, EventArgs e)
        {
            if (buttonEditSearch.Text == searchWaterMark)
            {
                ClearSearchWatermark();
            }
        }

        private void buttonEditSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.Enter))
            {
                // Enter runs the search with the box's current text; Keywords maps the placeholder
                // to empty.
                OnKeywordsUpdated();
            }
            else if (buttonEditSearch.Text == searchWaterMark)
            {
                ClearSearchWatermark();
            }
        }
        /// <summary>
        /// Runs after each key; a box emptied by backspacing returns to the grey placeholder at
        /// once.
        /// </summary>
        private void buttonEditSearch_KeyUp(object sender, KeyEventArgs e)
        {
            if (string.IsNullOrEmpty(buttonEditSearch.Text))
            {
                buttonEditSearch.Text = searchWaterMark;
                buttonEditSearch.ForeColor = Color.Gray;
                SetSearchButtonVisibility(false);
            }
        }
        private void ClearSearchWatermark()
        {
            buttonEditSearch.Text = string.Empty;
            // Typed text is drawn in the same dark grey as the drop-down's text.
            buttonEditSearch.ForeColor = Color.FromArgb(48, 48, 48);
            buttonEditSearch.SelectionLength = 0;
            SetSearchButtonVisibility(true);
        }

        /// <summary>
        /// Catches the placeholder being set from code, for example by SetupForNewContact, and
        /// gives it the grey placeholder look.
        /// </summary>
        private void buttonEditSearch_EditValueChanged(object sender, EventArgs e)
        {
            if (buttonEditSearch.Text == searchWaterMark)
            {
                buttonEditSearch.ForeColor = Color.Gray;
                buttonEditSearch.SelectionLength = 0;
                SetSearchButtonVisibility(false);
            }
        }

        /// <summary>
        /// Buttons[0] is "go" and Buttons[1] is "clear"; both show only while real keywords are
        /// entered.
        /// </summary>
        private void SetSearchButtonVisibility(bool visible)
        {
            buttonEditSearch.Properties.Buttons[0].Visible = visible;
            buttonEditSearch.Properties.Buttons[1].Visible = visible;
        }
        private void buttonEditSearch_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            switch (e.Button.Tag.ToString())
            {
                case "go":
                    OnKeywordsUpdated();
                    break;
                case "clear":
                    // Clearing resets the box to the placeholder and notifies listeners, who then
                    // read empty Keywords.
                    buttonEditSearch.Text = searchWaterMark;
                    OnKeywordsUpdated();
                    break;
            }
        }

        /// <summary>
        /// Listeners receive null event args and read Keywords from the sender.
        /// </summary>
        private void OnKeywordsUpdated()
        {
            if (KeywordsUpdated != null)
            {
                KeywordsUpdated(this, null);
            }
        }

        private void buttonEditSearch_LostFocus(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(buttonEditSearch.Text.Trim()))
            {
                buttonEditSearch.Text = searchWaterMark;
            }
        }

        private void simpleButtonCall2_Click(object sender, EventArgs e)
        {
            // The link handler ignores its event args, so passing null is enough to reuse its
            // call-or-compose choice.
            linkLabelPhone2_LinkClicked(sender,null);
        }

        private void simpleButtonCall1_Click(object sender, EventArgs e)
        {
            CallNumber(linkLabelPhone1.Text);
        }

        private void lookUpEditContacts_KeyUp(object sender, KeyEventArgs e)
        {
            // Arrowing through the drop-down switches contacts on each step instead of waiting for
            // Enter or focus loss.
            if(e.KeyData == Keys.Up || e.KeyData == Keys.Down)
            {
                processContactChange(this.lookUpEditContacts.Text.Trim());
            }
        }

        private void barButtonHelp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            HelpSystem.HelpTopicView(@"Contact_Pane");
        }
    }
}
