/*
 * Resolves who sent or received an Outlook item (mail, meeting, appointment, contact or post),
 * either as an EmailAddress or as a display name, by wrapping the item in Redemption objects. Each
 * EmailAddress holds the address as shown, an Exchange flag and an SMTP holder. For Exchange
 * ("EX") addresses the SMTP part comes from the addin's SmtpAddressLookup cache, or from an
 * immediate slow lookup whose result is cached, or from a deferred holder built from entry IDs.
 * The addin's SkipExchangeSmtpAddresses setting turns off uncached lookups, and a lookup slower
 * than the threshold offers to set it. Sender or recipient is chosen by the caller or by comparing
 * the item's folder with the cached Sent Items entry ID.
 */
using System;
using System.Text;
using System.Reflection;
using System.Runtime.Serialization.Formatters;
using System.Xml.Serialization;
using log4net;
using Microsoft.Win32;
using Outlook = Microsoft.Office.Interop.Outlook;
using Dorsaren.Domain.TagAutoAssignment;
using AddinExpress.MSO;
using Dorsaren.Inf;
using Dorsaren.Forms;

namespace Dorsaren
{
    public partial class OutlookItemGetPropertiesHelper
    {
        /// <summary>
        /// MAPI property tags read through the recipient indexer in GetEmailAddressFromRecipient,
        /// tried in this order before the slow AddressEntry.SMTPAddress read.
        /// </summary>
        private const int PR_SMTP_ADDRESS = 972947486;
        private const int PR_OrgEmailAddr = 1077805086;
        private const int PR_EMS_AB_PROXY_ADDRESSES = -2146496482; // Exchange Email Addresses
        /// <summary>
        /// The dialog text shows this as SMTP_LOOKUP_WARNING_THRESHOLD / 1000, so with integer
        /// division 3000 is shown as 3; comparisons use a strict greater-than, so exactly 3000 ms
        /// shows no dialog.
        /// </summary>
        private const int SMTP_LOOKUP_WARNING_THRESHOLD = 3000; // in milliseconds

        /// <summary>
        /// Returns SMTP email address of the first item selected in the ActiveExplorer
        /// </summary>
        public static EmailAddress GetSenderOrRecipientSMTPEmailAddressByExplorerSelection(AddinModule addin)
        {
            // Declared outside the try so the finally block can release whichever objects were
            // obtained before a step threw.
            Outlook.Explorer currentExplorer = null;
            Outlook.Selection selection = null;
            object item = null;
            try
            {
                currentExplorer = addin.OutlookApp.ActiveExplorer();
                selection = currentExplorer.Selection;
                // Selection is 1-based, so Item(1) is the first selected item.
                item = selection.Item(1);
                // The two-argument overload decides the direction with the Sent Items check and
                // prefetches, so an uncached Exchange address is resolved now. The return value is
                // computed before the finally block releases the item.
                return GetSenderOrRecipientEmailAddress(item, true);
            }
            finally
            {
                // Released in the reverse order of acquisition.
                Utils.ReleaseCOMIfNotNull(item);
                Utils.ReleaseCOMIfNotNull(selection);
                Utils.ReleaseCOMIfNotNull(currentExplorer);
            }
        }

        //for given MailItem/MeetingItem/AppointmentItem, get the sender or recipient's primary SMTP email address. if (sender or recipient) is an Exchange user, will try to get SmtpEmailAddress.
        public static EmailAddress GetSenderOrRecipientEmailAddress(object item, bool getRecipient, bool prefetchSmtpAddress)
        {
            // The caller fixes the direction here, so the Sent Items folder is never looked up.
            if (getRecipient)
                return GetRecipientEmailAddress(item, prefetchSmtpAddress);
            return GetSenderEmailAddress(item, prefetchSmtpAddress);
        }

        //for given MailItem/MeetingItem/AppointmentItem, get the sender or recipient's primary SMTP email address. if (sender or recipient) is an Exchange user, will try to get SmtpEmailAddress. Uses IsItemInSentFolder to determine whether to get sender/recipient email.
        public static EmailAddress GetSenderOrRecipientEmailAddress(object item, bool prefetchSmtpAddress)
        {
            // Items in the default Sent Items folder are outgoing, so the recipient is the party
            // of interest; for every other item the sender is used.
            bool isInSentFolder = IsItemInSentFolder(item);
            if (isInSentFolder)
                return GetRecipientEmailAddress(item, prefetchSmtpAddress);
            return GetSenderEmailAddress(item, prefetchSmtpAddress);
        }

        /// <summary>
        /// Warms the SMTP cache for a non-contact item whose SentOnBehalfOf is an Exchange entry.
        /// It stores the resolved SMTP address under the Exchange address, the same key
        /// GetSenderEmailAddress checks, so a later call there finds it. Unlike that method it
        /// ignores SkipExchangeSmtpAddresses and shows no warning dialog. Any exception is only
        /// logged, and the elapsed time is logged on every path.
        /// </summary>
        public static void MakeSureSenderIsInCache(object item)
        {
            var sw = new System.Diagnostics.Stopwatch();
            sw.Start();
            string smtpAddress = string.Empty;
            Redemption.RDOMail rdoMailItem = null;   
            try
            {
                rdoMailItem = Utils.GetRDOMailItem(item);
                if (rdoMailItem == null)
                    return;
                // Contact items are left out; their addresses come from the Email1 to Email3
                // fields in GetContactEmailAddress.
                if (!(rdoMailItem is Redemption.RDOContactItem))
                {
                    if (rdoMailItem.SentOnBehalfOf != null && rdoMailItem.SentOnBehalfOfEmailType == "EX")
                    {
                        AddinModule addin = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
                        var cachedSmtpAddr = addin.SmtpAddressLookup.GetSmtpAddress(rdoMailItem.SentOnBehalfOfEmailAddress);
                        // The slow SMTPAddress read happens only on a cache miss; a hit leaves
                        // nothing to do.
                        if (String.IsNullOrEmpty(cachedSmtpAddr))
                        {
                            smtpAddress = rdoMailItem.SentOnBehalfOf.SMTPAddress; //SLOW!
                            addin.SmtpAddressLookup.Add(rdoMailItem.SentOnBehalfOfEmailAddress, smtpAddress);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                log.Info("MakeSureSenderIsInCache: ", e);
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(rdoMailItem);
                // Logged from the finally block, so the timing appears even after an early return
                // or a caught exception.
                log.InfoFormat("MakeSureSenderIsInCache took: {0}ms", sw.ElapsedMilliseconds);
            }
        }

        /// <summary>
        /// Items without an EntryID, or that cannot be opened as RDOMail, fall back to
        /// GetSenderEmailAddressFromSafeMailItem. An Exchange sender keeps the Exchange address as
        /// emailAddress. Its SMTP holder comes from the cache, an immediate lookup, or a deferred
        /// holder, or stays null when lookups are skipped on a miss. A contact returns its own
        /// address. Any other sender uses the same string for both parts.
        /// </summary>
        private static EmailAddress GetSenderEmailAddress(object item, bool prefetchSmtpAddress)
        {
            string emailAddress = String.Empty;
            // Stays null unless a branch assigns it; an Exchange sender with a cache miss and
            // SkipExchangeSmtpAddresses set leaves it null.
            ISmtpEmailAddress smtpEmailAddress = null;
            bool isExchangeAddress = false;
            Redemption.RDOMail rdoMailItem = null;

            try
            {
                // Late-bound read, so any Outlook item type can be passed.
                string tryEntryID = Utils.OLLateBoundPropertyGetHelper(item, "EntryID") as string;
                if (String.IsNullOrEmpty(tryEntryID))
                    return GetSenderEmailAddressFromSafeMailItem(item, prefetchSmtpAddress); //can't create Redemption.RDOMail object

                rdoMailItem = Utils.GetRDOMailItem(item);
                if (rdoMailItem == null)
                    return GetSenderEmailAddressFromSafeMailItem(item, prefetchSmtpAddress);

                // Evaluated left to right: a contact never reaches SentOnBehalfOf, and
                // SentOnBehalfOf is checked for null before its email type is read.
                if (!(rdoMailItem is Redemption.RDOContactItem) && rdoMailItem.SentOnBehalfOf != null && rdoMailItem.SentOnBehalfOfEmailType == "EX")
                {
                    isExchangeAddress = true;
                    emailAddress = rdoMailItem.SentOnBehalfOfEmailAddress; //this is useful for tagging purposes.  Whereas SMTPAddress is useful for trying to match sources for tag autoassignment

                    AddinModule addin = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
                    var cachedSmtpAddr = addin.SmtpAddressLookup.GetSmtpAddress(rdoMailItem.SentOnBehalfOfEmailAddress);
                    if (String.IsNullOrEmpty(cachedSmtpAddr))
                    {
                        // When the user has opted out, no holder is built and smtpEmailAddress
                        // remains null.
                        if(!addin.Configuration.SkipExchangeSmtpAddresses)
                        {
                            if (prefetchSmtpAddress)
                            {
                                var sw = new System.Diagnostics.Stopwatch();
                                sw.Start();
                                string smtpAddress = rdoMailItem.SentOnBehalfOf.SMTPAddress; //SLOW!
                                // The stopwatch covers only the SMTPAddress read, so the logged
                                // time is the lookup cost.
                                log.InfoFormat("GetSenderEmailAddress '{0}' took: {1}ms", rdoMailItem.SentOnBehalfOfEmailAddress, sw.ElapsedMilliseconds);
                                addin.SmtpAddressLookup.Add(rdoMailItem.SentOnBehalfOfEmailAddress, smtpAddress);
                                smtpEmailAddress = new StringSmtpEmailAddress(smtpAddress);

                                // Called after the result is cached and built, so the user's
                                // answer affects only later lookups.
                                ShowSmtpLookupWarning(addin, sw);
                            }
                            else
                            {
                                //lazy loading to make Outlook faster
                                smtpEmailAddress = new ItemSenderSmtpEmailAddress(rdoMailItem.EntryID, rdoMailItem.Store.EntryID);
                            }
                        }                            
                    }
                    else
                    {
                        // A cache hit is used whatever the prefetch flag and skip setting are,
                        // with no COM round trip.
                        smtpEmailAddress = new StringSmtpEmailAddress(cachedSmtpAddr);                            
                    }
                }
                else //if sender is not an Exchange user, don't get Exchange addresses (especially not one that would fail)
                {                        
                    // A contact has no sender, so its own first non-empty Email1 to Email3 address
                    // is returned instead.
                    if (rdoMailItem is Redemption.RDOContactItem)
                        return GetContactEmailAddress(rdoMailItem as Redemption.RDOContactItem, prefetchSmtpAddress);

                    emailAddress = rdoMailItem.SentOnBehalfOfEmailAddress;
                    // For a non-Exchange sender the address already is the SMTP form, so one
                    // string fills both parts.
                    smtpEmailAddress = new StringSmtpEmailAddress(emailAddress);
                }
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                // Only COMException is caught. Execution then reaches the final return with
                // whatever was set so far; a failure before either branch yields an empty address
                // flagged as non-Exchange.
                log.Info("Couldn't get item info: ", e);
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(rdoMailItem);
            }

            return new EmailAddress(emailAddress, isExchangeAddress, smtpEmailAddress);
        }

        /// <summary>
        /// Offers to stop uncached Exchange SMTP lookups when the measured time exceeds the
        /// threshold, for example 4200 ms shows the dialog while 2500 ms does not. Answering No
        /// sets SkipExchangeSmtpAddresses, after which the lookups in this class no longer resolve
        /// uncached Exchange addresses; any other answer leaves the setting as it was.
        /// </summary>
        private static void ShowSmtpLookupWarning(AddinModule addin, System.Diagnostics.Stopwatch total)
        {
            if (total.ElapsedMilliseconds > SMTP_LOOKUP_WARNING_THRESHOLD) //3 seconds
            {
                DialogResultEx dr = Forms.MessageAndProgressForm.ShowIfPropertySet(addin.Configuration, "AskToSkipExchangeSmtpAddresses", DialogResultEx.Yes,
                String.Format(Properties.Resources.EM_Config_SkipSmtpLookup_Text, SMTP_LOOKUP_WARNING_THRESHOLD / 1000),
                Properties.Resources.EM_Config_SkipSmtpLookup_Caption,
                Forms.MessageBoxButtonsEx.YesNo, System.Windows.Forms.MessageBoxIcon.Warning);
                if (dr == DialogResultEx.No)
                {
                    addin.Configuration.SkipExchangeSmtpAddresses = true;
                }
            }
        }

        /// <summary>
        /// Attaches a new RDOSession to Outlook's MAPI session and uses the first non-empty of
        /// Email1, Email2 and Email3. With all three empty it returns EmailAddress.EMPTY. The
        /// returns sit inside the try, so both sessions are released on every path.
        /// </summary>
        public static EmailAddress GetContactEmailAddress(Redemption.IRDOContactItem rdoContactItem, bool prefetchSmtpAddress)
        {
            Redemption.RDOSession session = null;
            Outlook.NameSpace outlookSession = null;
            try
            {
                AddinModule addin = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
                outlookSession = addin.OutlookApp.Session;
                session = (Redemption.RDOSession)Dorsaren.Inf.MAPIFactory.CreateNewObject(typeof(Redemption.RDOSession));
                // Assigning MAPIOBJECT makes the Redemption session share Outlook's logged-on MAPI
                // session instead of logging on separately.
                session.MAPIOBJECT = Utils.OLLateBoundPropertyGetHelper(outlookSession, "MAPIOBJECT");
                if (!String.IsNullOrEmpty(rdoContactItem.Email1Address))
                {
                    // Email1 takes priority: with Email1 empty and Email2 set, Email2 is used and
                    // Email3 is never read.
                    return GetContactItemEmailAddress(addin, session, prefetchSmtpAddress, rdoContactItem.Email1Address, rdoContactItem.Email1EntryID, rdoContactItem.Email1AddressType);
                }
                else if (!String.IsNullOrEmpty(rdoContactItem.Email2Address))
                {
                    return GetContactItemEmailAddress(addin, session, prefetchSmtpAddress, rdoContactItem.Email2Address, rdoContactItem.Email2EntryID, rdoContactItem.Email2AddressType);
                }
                else if (!String.IsNullOrEmpty(rdoContactItem.Email3Address))
                {
                    return GetContactItemEmailAddress(addin, session, prefetchSmtpAddress, rdoContactItem.Email3Address, rdoContactItem.Email3EntryID, rdoContactItem.Email3AddressType);
                }
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(outlookSession);
                Utils.ReleaseCOMIfNotNull(session);
            }
            return EmailAddress.EMPTY;
        }

        /// <summary>
        /// Builds the EmailAddress for one contact email slot. An "EX" type keeps the Exchange
        /// address and resolves SMTP through GetContactItemSmtpEmailAddress; any other type uses
        /// the address itself as SMTP.
        /// </summary>
        private static EmailAddress GetContactItemEmailAddress(AddinModule addin, Redemption.RDOSession session, bool prefetchSmtpAddress, 
            string contactItemEmailAddress, string contactItemEmailEntryId, string contactItemAddressType)
        {
            string emailAddress = string.Empty;
            // Initial empty holder; each branch below replaces it.
            ISmtpEmailAddress smtpEmailAddress = new StringSmtpEmailAddress(string.Empty);
            bool isExchangeAddress = false;

            if (contactItemAddressType == "EX")
            {
                isExchangeAddress = true;
                emailAddress = contactItemEmailAddress; //this is useful for tagging purposes.  Whereas SMTPAddress is useful for trying to match sources for tag autoassignment
                smtpEmailAddress = GetContactItemSmtpEmailAddress(addin, session, prefetchSmtpAddress, contactItemEmailAddress, contactItemEmailEntryId);                
            }
            else //if sender is not an Exchange user, don't get Exchange addresses (especially not one that would fail)
            {
                emailAddress = contactItemEmailAddress;
                smtpEmailAddress = new StringSmtpEmailAddress(emailAddress);
            }

            return new EmailAddress(emailAddress, isExchangeAddress, smtpEmailAddress);
        }

        /// <summary>
        /// Resolves a contact's Exchange address through the cache first. On a miss it returns an
        /// empty holder if lookups are skipped. Otherwise it opens the address entry from the
        /// stored entry ID and reads its SMTP address when prefetching, or defers by keeping only
        /// that entry ID.
        /// </summary>
        private static ISmtpEmailAddress GetContactItemSmtpEmailAddress(AddinModule addin, Redemption.IRDOSession session, bool prefetchSmtpAddress,
            string contactItemEmailAddress, string contactItemEmailEntryId)
        {
            ISmtpEmailAddress smtpEmailAddress = new StringSmtpEmailAddress(string.Empty);

            string databaseAddress = addin.SmtpAddressLookup.GetSmtpAddress(contactItemEmailAddress);
            if (String.IsNullOrEmpty(databaseAddress))
            {
                if (!addin.Configuration.SkipExchangeSmtpAddresses) //non-"SMTP" Exchange addresses can take 4 seconds for EACH Contact to get!  Skip ContactItem AddressEntry info to save time in GroupRightsProcessor
                {                    
                    if (prefetchSmtpAddress)
                    {
                        var sw = new System.Diagnostics.Stopwatch();
                        sw.Start();
                        // The address entry is opened from the contact's stored entry ID; a null
                        // result keeps the empty holder and nothing is cached.
                        Redemption.RDOAddressEntry rdoAddressEntry = session.GetAddressEntryFromID(contactItemEmailEntryId, 16);
                        try
                        {
                            if (rdoAddressEntry != null)
                            {
                                string smtpAddress = rdoAddressEntry.SMTPAddress;
                                log.InfoFormat("GetContactItemSmtpEmailAddress '{0}' took: {1}ms", smtpAddress, sw.ElapsedMilliseconds);
                                // Cached under the contact's Exchange address, the same key
                                // checked above, so the next lookup for this contact is a cache
                                // hit.
                                addin.SmtpAddressLookup.Add(contactItemEmailAddress, smtpAddress);
                                smtpEmailAddress = new StringSmtpEmailAddress(smtpAddress);
                            }
                        }
                        finally
                        {
                            // Released before the possibly long-lived dialog below.
                            Utils.ReleaseCOMIfNotNull(rdoAddressEntry);
                        }

                        // The measured time includes opening the address entry as well as reading
                        // SMTPAddress.
                        if (sw.ElapsedMilliseconds > SMTP_LOOKUP_WARNING_THRESHOLD) //3 seconds
                        {
                            DialogResultEx dr = Forms.MessageAndProgressForm.ShowIfPropertySet(addin.Configuration, "AskToSkipExchangeSmtpAddresses", DialogResultEx.Yes,
                            String.Format(Properties.Resources.EM_Config_SkipSmtpLookup_Text, SMTP_LOOKUP_WARNING_THRESHOLD / 1000),
                            Properties.Resources.EM_Config_SkipSmtpLookup_Caption,
                            Forms.MessageBoxButtonsEx.YesNo, System.Windows.Forms.MessageBoxIcon.Warning);
                            if (dr == DialogResultEx.No)
                            {
                                addin.Configuration.SkipExchangeSmtpAddresses = true;
                            }
                        }
                    }
                    else
                    {
                        //Lazy loading sender
                        smtpEmailAddress = new AddressEntrySmtpEmailAddress(contactItemEmailEntryId);                        
                    }
                }
            }
            else
            {
                smtpEmailAddress = new StringSmtpEmailAddress(databaseAddress);
            }

            return smtpEmailAddress;
        }

        /// <summary>
        /// Only the first recipient is reported. An unsupported item type or an item with no
        /// recipients gives EmailAddress.EMPTY, and so does a COMException after it is logged.
        /// </summary>
        public static EmailAddress GetRecipientEmailAddress(object item, bool prefetchSmtpAddress)
        {
            log.Info("GetRecipientEmailAddress");
            Redemption._ISafeItem safeMailItem = null;

            try
            {                
                safeMailItem = GetRedemptionSafeItemFromOutlookItem(item);                

                if (safeMailItem == null)
                    return EmailAddress.EMPTY;

                // The safe wrapper must be bound to the Outlook item before Recipients can be
                // read.
                safeMailItem.Item = item;
                if (safeMailItem.Recipients.Count < 1)
                    return EmailAddress.EMPTY;                

                // Recipients is 1-based, so Item(1) is the first recipient; the others are
                // ignored.
                return GetEmailAddressFromRecipient(safeMailItem.Recipients.Item(1), prefetchSmtpAddress);
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                log.Info("Couldn't get item info: ", e);
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(safeMailItem);
            }
            return EmailAddress.EMPTY;
        }

        /// <summary>
        /// Return true if outlook item is in the Sent Items folder
        /// </summary>
        public static bool IsItemInSentFolder(object item)  
        {
            // A null item counts as not sent. Only the session's default Sent Items folder
            // matches, so an item in a subfolder of it compares unequal and returns false.
            if (item == null)
                return false;

            Outlook.MAPIFolder parentFolder = null;
            bool isInSentFolder = false;
            try
            {
                // A parent that is not a MAPIFolder fails this cast; the catch below logs it and
                // the method returns false.
                parentFolder = (Outlook.MAPIFolder)Utils.OLLateBoundPropertyGetHelper(item, "Parent");                

                string parentFolderEntryId = parentFolder.EntryID;
                // Entry IDs are compared as plain strings against the cached Sent Items ID.
                isInSentFolder = parentFolderEntryId == GetSentItemsFolderEntryId();                
            }
            catch (InvalidCastException e)
            {
                log.Error("Error casting item.Parent to MAPIFolder", e);
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(parentFolder);
            }
            return isInSentFolder;
        }

        /// <summary>
        /// Static cache shared by all calls; an empty value means it has not been fetched yet, and
        /// nothing here resets it once it is filled.
        /// </summary>
        private static string sentItemsFolderEntryId = string.Empty;
        private static string GetSentItemsFolderEntryId()
        {
            // Fetched once and then reused; if the fetch throws, the field stays empty and the
            // next call tries again.
            if (string.IsNullOrEmpty(sentItemsFolderEntryId))
            {
                Outlook.MAPIFolder sentItemsFolder = null;
                Outlook.NameSpace session = null;
                try
                {
                    AddinModule addin = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
                    session = addin.OutlookApp.Session;

                    sentItemsFolder = session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderSentMail);
                    sentItemsFolderEntryId = sentItemsFolder.EntryID;
                }
                finally
                {
                    Utils.ReleaseCOMIfNotNull(sentItemsFolder);
                    Utils.ReleaseCOMIfNotNull(session);
                }
            }
            return sentItemsFolderEntryId;
        }

        /// <summary>
        /// Returns the name of the sender or recipient
        /// </summary>
        public static string GetSenderOrRecipientName(object item)
        {
            // The same Sent Items rule that chooses sender or recipient for email addresses.
            bool isInSentFolder = IsItemInSentFolder(item);
            return GetSenderOrRecipientName(item, isInSentFolder);
        }

        /// <summary>
        /// Picks the name by wrapper type. Mail: first entry of To, or SentOnBehalfOfName. Meeting:
        /// first recipient's Name, or SenderName. Appointment: Organizer whatever the direction.
        /// Contact: a composed name. Post: SenderName. Any other type gives an empty string.
        /// </summary>
        public static string GetSenderOrRecipientName(object item, bool getRecipient)        
        {
            string name = string.Empty;
            Redemption._ISafeItem safeMailItem = null;

            try
            {
                safeMailItem = GetRedemptionSafeItemFromOutlookItem(item);
                if (safeMailItem == null)
                    return string.Empty;

                // Binds the wrapper to the Outlook item before any of its properties are read.
                safeMailItem.Item = item;

                if (safeMailItem is Redemption.SafeMailItem)
                {
                    if (getRecipient)
                    {
                        // To may be null, and the ?? keeps the Split below from failing. For "Ann
                        // Lee; Bob Ray" the first entry "Ann Lee" is taken.
                        string recipientsStr = ((Redemption.SafeMailItem)safeMailItem).To ?? String.Empty;
                        log.InfoFormat("GetSenderOrRecipientName - Recipient - {0}", recipientsStr);

                        //Only the first recipient is considered for As Recipient criteria.
                        name = recipientsStr.Split(';')[0];
                    }
                    else
                        name = ((Redemption.SafeMailItem)safeMailItem).SentOnBehalfOfName;
                }
                else if (safeMailItem is Redemption.SafeMeetingItem)
                {
                    if (getRecipient)
                    {
                        Redemption.SafeRecipients rs = null;
                        Redemption.SafeRecipient r = null;
                        try
                        {
                            // Read late-bound because safeMailItem is typed as _ISafeItem.
                            rs = (Redemption.SafeRecipients)Utils.OLLateBoundPropertyGetHelper(safeMailItem, "Recipients");
                            if (rs != null && rs.Count > 0)
                            {
                                r = rs.Item(1); //get first recipient name
                                name = r.Name;
                            }
                        }
                        finally
                        {
                            // Released in the reverse order of acquisition.
                            Utils.ReleaseCOMIfNotNull(r);
                            Utils.ReleaseCOMIfNotNull(rs);
                        }
                    }
                    else
                        name = (string)Utils.OLLateBoundPropertyGetHelper(safeMailItem, "SenderName");
                }
                else if (safeMailItem is Redemption.SafeAppointmentItem)
                {
                    // The organizer is returned for both directions.
                    name = (string)Utils.OLLateBoundPropertyGetHelper(safeMailItem, "Organizer");
                }
                else if (safeMailItem is Redemption.SafeContactItem)
                {
                    name = GetContactName(safeMailItem as Redemption.SafeContactItem);
                }
                else if (safeMailItem is Redemption.SafePostItem)
                {
                    name = (string)Utils.OLLateBoundPropertyGetHelper(safeMailItem, "SenderName");
                }
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(safeMailItem);
            }

            // Applies to every branch; a null from a late-bound cast becomes an empty string on
            // return.
            if (name != null)            
                name = name.Trim(); //leading whitespace in names would otherwise cause a new record each time
            
            return name ?? string.Empty;
        }

        /// <summary>
        /// Composes a contact name. First and last name give "First Last", either one alone is used
        /// as is, and with both empty FullName is used; otherwise the result is empty. For example
        /// FirstName "Ann" with an empty LastName gives "Ann".
        /// </summary>
        private static string GetContactName(Redemption.SafeContactItem rmi)
        {
            StringBuilder b = new StringBuilder();
            string firstName = (string)Utils.OLLateBoundPropertyGetHelper(rmi, "FirstName");
            string lastName = (string)Utils.OLLateBoundPropertyGetHelper(rmi, "LastName");

            if (!String.IsNullOrEmpty(firstName))
            {
                b.Append(firstName);
                if (!String.IsNullOrEmpty(lastName))
                    b.Append(" ").Append(lastName);
            }
            else if (!String.IsNullOrEmpty(lastName))
            {
                b.Append(lastName);
            }
            else
            {
                // The lastName variable is reused to hold FullName.
                lastName = (string)Utils.OLLateBoundPropertyGetHelper(rmi, "FullName");
                if (!String.IsNullOrEmpty(lastName))
                    b.Append(lastName);
            }

            return b.ToString();
        }

        public static string GetConversationTopic(object item)
        {
            // Direct cast: a null property value comes back as null, and there is no exception
            // handling here.
            return (string)Utils.OLLateBoundPropertyGetHelper(item, "ConversationTopic");
        }

        public static string GetImportance(object item)
        {
            // Unboxing cast, so the property value must be a boxed int.
            int importance = (int)Utils.OLLateBoundPropertyGetHelper(item, "Importance");
            switch (importance)
            {
                case OlConstants.olImportanceLow:
                    return MessageImportance.Low.ToString();
                case OlConstants.olImportanceHigh:
                    return MessageImportance.High.ToString();
                // Normal and any value not matched above both map to Normal.
                case OlConstants.olImportanceNormal:
                default:
                    return MessageImportance.Normal.ToString();
            }
        }

        /// <summary>
        /// Get all CC Recepeient Email Address for outlook MailItem
        /// </summary>
        public static string GetAllCCSmtpAddresses(object item)
        {
            // Only MailItem is handled; any other item type returns an empty string.
            Redemption.SafeMailItem safeMailItem = null;
            try
            {
                if (!(item is Outlook.MailItem))
                    return string.Empty;

                // Creates a fresh SafeMailItem wrapper through MAPIFactory and binds it to the
                // item.
                safeMailItem = (Redemption.SafeMailItem)Dorsaren.Inf.MAPIFactory.CreateNewObject(typeof(Redemption.SafeMailItem));
                safeMailItem.Item = item;
                string ccRecipientSmtpAddresses = string.Empty;
                // Recipients is 1-based, hence the inclusive bounds from 1 to Count.
                for (int i = 1; i <= safeMailItem.Recipients.Count; i++)
                {
                    Redemption.SafeRecipient recipient = null;
                    try
                    {
                        recipient = safeMailItem.Recipients[i];
                        // Keeps only recipients of the CC type.
                        if (recipient == null || recipient.Type != OlConstants.olCC)
                            continue;

                        // Prefetch is true, so each uncached Exchange CC recipient can cost a slow
                        // lookup and may show the warning dialog.
                        EmailAddress email = GetEmailAddressFromRecipient(recipient, true);
                        ccRecipientSmtpAddresses += email.SmtpAddress + "; ";
                    }
                    finally
                    {
                        Utils.ReleaseCOMIfNotNull(recipient);
                    }
                }
                // Trim removes ';' and ' ' characters at both ends, so "a@x; b@y; " becomes "a@x;
                // b@y".
                return ccRecipientSmtpAddresses.Trim("; ".ToCharArray());
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                log.Info("Couldn't get item info: ", e);
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(safeMailItem);
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns EMPTY for a null recipient or AddressEntry. For an Exchange entry it keeps the
        /// Exchange address and gets SMTP from the cache, or when prefetching from PR_SMTP_ADDRESS,
        /// PR_OrgEmailAddr and then AddressEntry.SMTPAddress, where the first non-empty one wins.
        /// Without prefetching it defers through the AddressEntry EntryID. A non-Exchange address
        /// is used as its own SMTP.
        /// </summary>
        public static EmailAddress GetEmailAddressFromRecipient(Redemption.SafeRecipient recipient, bool prefetchSmtpAddress)
        {
            log.Info("GetEmailAddressFromRecipient");

            if (recipient == null || recipient.AddressEntry == null)
                return EmailAddress.EMPTY;

            string emailAddress = string.Empty;
            ISmtpEmailAddress smtpEmailAddress = new StringSmtpEmailAddress(string.Empty);
            bool isExchangeAddress = false;
            if (recipient.AddressEntry.Type == "EX")
            {
                isExchangeAddress = true;
                emailAddress = recipient.Address; //this is useful for tagging purposes.  Whereas SMTPAddress is useful for trying to match sources for tag autoassignment
                AddinModule addin = AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
                var cachedSmtpAddr = addin.SmtpAddressLookup.GetSmtpAddress(recipient.Address);
                if (!String.IsNullOrEmpty(cachedSmtpAddr))
                {
                    smtpEmailAddress = new StringSmtpEmailAddress(cachedSmtpAddr);                    
                }
                else if (!addin.Configuration.SkipExchangeSmtpAddresses)
                {
                    if (prefetchSmtpAddress)
                    {
                        var sw = new System.Diagnostics.Stopwatch();
                        sw.Start();

                        var sw1 = new System.Diagnostics.Stopwatch();
                        sw1.Start();

                        // The indexer reads the MAPI property by tag, a cheaper read than the
                        // AddressEntry lookup tried last.
                        string smtpAddress = (string)recipient[PR_SMTP_ADDRESS];                  //see EmailScrubber

                        log.InfoFormat("GetRecipient_PR_SMTP_ADDRESS '{0}' took: {1}ms", smtpAddress,
                            sw1.ElapsedMilliseconds);

                        // sw1 is restarted after each step so each log line shows only that step's
                        // cost, while sw keeps the total for the warning check.
                        sw1.Reset(); sw1.Start();

                        if (String.IsNullOrEmpty(smtpAddress))
                        {
                            smtpAddress = (string)recipient[PR_OrgEmailAddr];
                            log.InfoFormat("GetRecipient_PR_OrgEmailAddr '{0}' took: {1}ms", smtpAddress, sw1.ElapsedMilliseconds);
                            sw1.Reset(); sw1.Start();
                        }
                        if (String.IsNullOrEmpty(smtpAddress))
                        {
                            smtpAddress = recipient.AddressEntry.SMTPAddress;  //SLOW!
                            log.InfoFormat("GetRecipient_SMTPAddress '{0}' took: {1}ms", smtpAddress, sw1.ElapsedMilliseconds);
                            sw1.Reset(); sw1.Start();
                        }

                        // Only a non-empty result is cached, so a failed lookup is tried again on
                        // the next call.
                        if (!String.IsNullOrEmpty(smtpAddress))
                        {
                            addin.SmtpAddressLookup.Add(recipient.Address, smtpAddress);
                            smtpEmailAddress = new StringSmtpEmailAddress(smtpAddress);
                        }

                        // Uses the total time across all three attempts, not the last step.
                        if (sw.ElapsedMilliseconds > SMTP_LOOKUP_WARNING_THRESHOLD) //3 seconds
                        {
                            DialogResultEx dr = Forms.MessageAndProgressForm.ShowIfPropertySet(addin.Configuration, "AskToSkipExchangeSmtpAddresses", DialogResultEx.Yes,
                            String.Format(Properties.Resources.EM_Config_SkipSmtpLookup_Text, SMTP_LOOKUP_WARNING_THRESHOLD / 1000),
                            Properties.Resources.EM_Config_SkipSmtpLookup_Caption,
                            Forms.MessageBoxButtonsEx.YesNo, System.Windows.Forms.MessageBoxIcon.Warning);
                            if (dr == DialogResultEx.No)
                            {
                                addin.Configuration.SkipExchangeSmtpAddresses = true;
                            }
                        }
                    }
                    else
                    {
                        //Needed to DEFER AddressEntry.SMTPAddress lookups until the user was being scrubbed.  Otherwise user gets hung up for about 3 seconds for every new unknown user.
                        smtpEmailAddress = new AddressEntrySmtpEmailAddress(recipient.AddressEntry.EntryID);
                    }
                }
            }
            else
            {
                // Non-Exchange: the recipient's address is already the SMTP form.
                emailAddress = recipient.Address;
                smtpEmailAddress = new StringSmtpEmailAddress(emailAddress);
            }
            return new EmailAddress(emailAddress, isExchangeAddress, smtpEmailAddress);
        }

        /// <summary>
        /// Get all TO Recepeient Email Address for outlook MailItem
        /// </summary>
        public static string GetAllTOSmtpAddresses(object item)
        {
            // Same flow as GetAllCCSmtpAddresses but keeps only TO recipients; results are joined
            // with "; " and trimmed at both ends.
            Redemption.SafeMailItem safeMailItem = null;
            try
            {
                if (!(item is Outlook.MailItem))
                    return string.Empty;

                safeMailItem = (Redemption.SafeMailItem)Dorsaren.Inf.MAPIFactory.CreateNewObject(typeof(Redemption.SafeMailItem));
                safeMailItem.Item = item;
                string ccRecipientSmtpAddresses = string.Empty;
                for (int i = 1; i <= safeMailItem.Recipients.Count; i++)
                {
                    Redemption.SafeRecipient recipient = null;
                    try
                    {
                        recipient = safeMailItem.Recipients[i];
                        // Keeps only recipients of the TO type.
                        if (recipient == null || recipient.Type != OlConstants.olTO)
                            continue;

                        // Prefetching here also means each uncached Exchange TO recipient can cost
                        // a slow lookup and trigger the dialog.
                        EmailAddress email = GetEmailAddressFromRecipient(recipient, true);
                        ccRecipientSmtpAddresses += email.SmtpAddress + "; ";
                    }
                    finally
                    {
                        Utils.ReleaseCOMIfNotNull(recipient);
                    }
                }
                return ccRecipientSmtpAddresses.Trim("; ".ToCharArray());
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                log.Info("Couldn't get item info: ", e);
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(safeMailItem);
            }
            return string.Empty;
        }

        /// <summary>
        /// Delegates to OutlookSecurity.GetSafeBody; a COMException is logged and gives an empty
        /// string.
        /// </summary>
        public static string GetBodyText(object item)
        {
            try
            {
                return OutlookSecurity.GetSafeBody(item);
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                log.Info("Couldn't get item info: ", e);
            }
            return string.Empty;
        }

        /// <summary>
        /// One logger named after the declaring type, shared by every static method here.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}
