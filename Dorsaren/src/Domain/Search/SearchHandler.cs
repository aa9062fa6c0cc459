using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using System.Reflection;
using System.Text;
using Microsoft.Win32;
using Outlook = Microsoft.Office.Interop.Outlook;
using log4net;
using Redemption;
using System.Security;
using System.Security.Permissions;
using Dorsaren.Forms;
using Dorsaren.Domain.Config;
using Dorsaren.Model.Search;

namespace Dorsaren.Domain.Search
{
    public class SearchHandler : ISearchHandler
    {
        /// <summary>
        /// RequiredVersion (3.0) is the threshold that IsWdsInstalled compares the registry version
        /// against.
        /// </summary>
        static SearchHandler()
        {
            RequiredVersion = new Version(3, 0);
            PreferredVersion = new Version(4, 0);
        }

        private IWebServiceProxy webServiceProxy;
        private string defaultLocationStoreName;
        private OutlookFolderNames folderNames;
        private MasterConfiguration masterConfiguration;

        /// <summary>
        /// One WDSConnectionManager per handler, handed to every LocalSearch this handler creates.
        /// </summary>
        private WDSConnectionManager wds = new WDSConnectionManager();
        public string SearchLocations = "";

        /// <summary>
        /// Install state is probed here, once per instance, via the registry and WMI; later changes
        /// to WDS are not seen by this instance.
        /// </summary>
        public SearchHandler()
        {
            LoadWdsInstallState();
        }

        public static Version RequiredVersion
        { get; private set; }
        public static Version PreferredVersion
        { get; private set; }

        #region ISearchHandler Members
        // NB As the shared SearchHandler, this object needs to be thread-safe: keep local state to a minimum

        public IWebServiceProxy WebServiceProxy
        {
            get
            {
                return webServiceProxy;
            }
            set
            {
                webServiceProxy = value;
            }
        }

        public string DefaultLocationStoreName
        {
            get
            {
                return defaultLocationStoreName;
            }
            set
            {
                defaultLocationStoreName = value;
            }
        }

        /// <summary>
        /// Local items come from parsing the URL; all others go through the web service, which
        /// needs WebServiceProxy to be set.
        /// </summary>
        public object OutlookItemFromSearchItem(SearchItem searchItem)
        {
            if (searchItem.IsLocal)
                return LoadLocalItemFromUrl(searchItem.ItemURL);
            else
                return LoadServerItemFromUrl(searchItem);
        }

        public bool SignedIn
        {
            get
            {
                return webServiceProxy != null && webServiceProxy.SignedIn;
            }
        }

        public OutlookFolderNames FolderNames
        {
            get
            {
                return folderNames;
            }
            set
            {
                folderNames = value;
            }
        }

        public MasterConfiguration MasterConfiguration
        {
            get
            {
                return masterConfiguration;
            }
            set
            {
                masterConfiguration = value;
            }
        }

        #endregion ISearchHandler Members

        /// <summary>
        /// Returns null for an empty URL or when no entry id can be parsed, which includes URL
        /// schemes other than the two recognised ones. An empty store id passes Type.Missing so
        /// Outlook looks up by entry id alone. The namespace is released in finally, while the
        /// returned item is left to the caller.
        /// </summary>
        public static object LoadLocalItemFromUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                log.Info("LoadLocalItemFromUrl: cannot process empty URL");
                return null;
            }
            log.DebugFormat("LoadLocalItemFromUrl: {0}", url);

            Outlook.NameSpace ns = null;
            try
            {
                string storeId;
                string entryId = GetStoreIdAndEntryIdFromUrl(url, out storeId);
                log.DebugFormat("StoreID: {0}, EntryID: {1}", storeId, entryId);

                if (!string.IsNullOrEmpty(entryId))
                {
                    AddinModule module = AddinModule.CurrentInstance as AddinModule;
                    ns = module.OutlookApp.Session;
                    if (string.IsNullOrEmpty(storeId))
                        return ns.GetItemFromID(entryId, Type.Missing);
                    else
                        return ns.GetItemFromID(entryId, storeId);
                }
                else
                {
                    return null;
                }
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(ns);
            }
        }

        public static string GetStoreIdAndEntryIdFromUrl(string url, out string storeId)
        {
            string entryId = string.Empty;

            if (url.StartsWith("mapi://"))
            {
                storeId = GetStoreIdFromWdsUrl(url);
                entryId = GetEntryIDFromWdsUrl(url);
            }
            else if (url.StartsWith("dorsaren-oom://"))
            {
                entryId = GetEntryIdFromDorsarenUrl(url);
                storeId = GetStoreIdFromDorsarenUrl(url);
            }
            else
            {
                storeId = string.Empty;
            }

            return entryId;
        }

        public static string GetEntryIdFromUrl(string url)
        {
            string entryId = string.Empty;
            if (url.StartsWith("mapi://"))
            {
                entryId = GetEntryIDFromWdsUrl(url);
            }
            else if (url.StartsWith("dorsaren-oom://"))
            {
                entryId = GetEntryIdFromDorsarenUrl(url);
            }

            return entryId;
        }

        public static string GetStoreIdFromDorsarenUrl(string url)
        {
            string nextLevel = url.Substring("Dorsaren-oom://".Length);
            string[] elements = nextLevel.Split('/');
            return elements[1];
        }

        public static string GetEntryIdFromDorsarenUrl(string url)
        {
            string nextLevel = url.Substring("Dorsaren-oom://".Length);
            string[] elements = nextLevel.Split('/');
            return elements[0]; //we assume within this if, that this URL is of the form Dorsaren-oom://EntryId/StoreId
        }

        private static string GetStoreIdFromWdsUrl(string url)
        {
            string storeId;

            int indexOpenBrace = url.IndexOf("($");
            int indexCloseBrace = url.IndexOf("}/") + "}/".Length;
            string storeName = url.Substring(indexCloseBrace, indexOpenBrace - indexCloseBrace);
            storeId = SearchStores.FindStoreIdByName(storeName);

            return storeId;
        }

        /// <summary>
        /// Uses the last path segment, or the one before it when the last starts with "at="; e.g.
        /// .../A/B/at=3 uses B. The segment is then converted by EIDFromEncodedStringWDS30.
        /// </summary>
        public static string GetEntryIDFromWdsUrl(string url)
        {
            string strEntryID = url.Substring(url.LastIndexOf('/') + 1);

            if (strEntryID.StartsWith("at="))
            {
                // the entry id is the path segment just before the "at=" segment
                string urlPeices = url.Replace("/" + strEntryID, "");
                strEntryID = urlPeices.Substring(urlPeices.LastIndexOf('/') + 1);
            }

            return EIDFromEncodedStringWDS30(strEntryID);
        }

        private object LoadServerItemFromUrl(SearchItem searchItem)
        {
            return LoadServerItemFromUrl(searchItem.ItemURL);
        }

        /// <summary>
        /// Writes the server copy of the message to a fixed temp .eml file under the user data
        /// location, overwritten on each call. It imports that file into a new Drafts item through
        /// an RDOSession attached to Outlook's MAPI session, marks it sent, reads the tagline from
        /// headers or MAPI properties (falling back to the body), and saves. The item is then
        /// reopened through the Outlook object model, stamped with group message id and email, and
        /// saved again. Returns null when the service returns no text.
        /// </summary>
        public object LoadServerItemFromUrl(string itemURL)
        {
            RDOSession session = null;
            RDOMail rdoMail = null;
            Outlook.NameSpace outlookSession = null;
            try
            {
                string text = webServiceProxy.GetGroupMessage(itemURL);
                if (string.IsNullOrEmpty(text))
                    return null;
                using (TextWriter writer = new StreamWriter(Path.Combine(ApplicationConfiguration.GetInstance().UserDataLocation, "ServerMessageTempFile.eml")))
                {
                    writer.Write(text);
                    writer.Close();
                }

                AddinModule module = AddinModule.CurrentInstance as AddinModule;
                session = Dorsaren.Inf.MAPIFactory.CreateNewObject(typeof(RDOSession)) as RDOSession;
                outlookSession = module.OutlookApp.Session;
                session.MAPIOBJECT = Utils.OLLateBoundPropertyGetHelper(outlookSession, "MAPIOBJECT");
                rdoMail = session.GetDefaultFolder(rdoDefaultFolders.olFolderDrafts).Items.Add();
                rdoMail.Import(Path.Combine(ApplicationConfiguration.GetInstance().UserDataLocation, "ServerMessageTempFile.eml"), (int)rdoSaveAsType.olEML);
                rdoMail.Sent = true;
                if (!TravelingTag.ParseHeaderAndMAPIForTagline(rdoMail, true))
                {
                    TravelingTag.ParseBodyForTagline(rdoMail);
                }
                rdoMail.Save();

                string id = rdoMail.EntryID;
                object item = outlookSession.GetItemFromID(id, Type.Missing);

                string email, messageId;
                GroupSearch.ExtractSearchParametersFromUrl(itemURL, out email, out messageId);
                MAPIProperty.OLAddDorsarenProperty(item, MAPIProperty.DorsarenMapiPropertiesId.GroupMessageId, MAPIProperty.DorsarenMapiPropertiesType.PT_STRING8, messageId);
                MAPIProperty.OLAddDorsarenProperty(item, MAPIProperty.DorsarenMapiPropertiesId.GroupEmail, MAPIProperty.DorsarenMapiPropertiesType.PT_STRING8, email);

                Utils.OLLateBoundMethodHelper(item, "Save", null);

                return item;
            }
            finally
            {
                Utils.ReleaseCOMIfNotNull(rdoMail);
                Utils.ReleaseCOMIfNotNull(session);
                Utils.ReleaseCOMIfNotNull(outlookSession);
            }
        }
        
        /// <summary>
        /// Each character becomes one byte: the code of '가' is subtracted and only the low 8 bits
        /// are kept, then written as two uppercase hex digits. For example, a character 0x2A above
        /// it gives "2A", so the output is twice the input length. Characters below it wrap around,
        /// but the mask still keeps one byte. Any exception yields an empty string.
        /// </summary>
        private static string EIDFromEncodedStringWDS30(string strEIDEncoded)
        {
            try
            {
                StringBuilder stbEID = new StringBuilder(strEIDEncoded.Length);
                int cch = strEIDEncoded.Length;
                for (int i = 0; i < cch; i++)
                {
                    // Will return a Unicode string that has had the lower 8 bits standard
                    // Unicode converted to the EID that would be stored by the APIs used in 
                    // Desktop Search Outlook 2003 extension.
                    UInt32 ui32UniChar = strEIDEncoded[i];
                    UInt32 conv = (ui32UniChar - Convert.ToChar("가"));
                    stbEID.AppendFormat("{0:X2}", conv & 0xFF);
                }
                return stbEID.ToString();
            }
            catch
            {
                return "";
            }
        }

        #region ISearchHandler Members
        // NB As the shared SearchHandler, this object needs to be thread-safe: keep local state to a minimum

        public ISearch CreateLocalSearch(
            List<ISearchCriteriaModel> userQuery,
            int maxResultsCount,
            SearchLocations searchLocations
        )
        {
            // Each call builds a new LocalSearch; what it shares with the handler is the WDS
            // manager, default store name and folder names.
            return new LocalSearch(wds, DefaultLocationStoreName, folderNames, userQuery, maxResultsCount, searchLocations);
        }

        public ISearch CreateGroupSearch(List<string> groups, List<ISearchCriteriaModel> userQuery)
        {
            return new GroupSearch(groups, userQuery, webServiceProxy, masterConfiguration);
        }

        #endregion ISearchHandler Members

        // This is WDS version specific!
        public WdsInstallState WdsInstallState { get { return wdsInstallState; } }
        private WdsInstallState wdsInstallState;

        /// <summary>
        /// Running is only probed when the version check passes; otherwise both flags keep their
        /// WdsInstallState defaults.
        /// </summary>
        private void LoadWdsInstallState()
        {
            wdsInstallState = new WdsInstallState();
            bool installed = IsWdsInstalled();
            if (installed)
            {
                wdsInstallState.Installed = true;
                wdsInstallState.Running = IsWdsRunning();
            }
        }

        private static readonly ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Scans all Win32_Service instances via WMI for the service named WSearch
        /// (case-insensitive) and reports whether its state is Running. If WMI throws, WDS is
        /// assumed running; if no such service exists, the result is false.
        /// </summary>
        private static bool IsWdsRunning()
        {
            try
            {
                ManagementClass mgmt = new ManagementClass("Win32_Service", new ObjectGetOptions());
                foreach (ManagementBaseObject instance in mgmt.GetInstances())
                {
                    string name = instance.GetPropertyValue("Name") as string;
                    string state = instance.GetPropertyValue("State") as string;
                    if (String.Equals(name, "WSearch", StringComparison.InvariantCultureIgnoreCase))
                        return String.Equals(state, "Running", StringComparison.InvariantCultureIgnoreCase);
                }
            }
            catch (Exception e)
            {
                log.Warn("Cannot check WDS status probably because WMI is not running", e);
                return true;
            }

            return false;
        }

        /// <summary>
        /// True only when the registry version is at least RequiredVersion; e.g. 2.6 fails and 4.0
        /// passes. GetWdsVersion maps its own errors to 0.0, which also fails.
        /// </summary>
        private static bool IsWdsInstalled()
        {
            try
            {
                Version version = GetWdsVersion();
                log.Info("WDS Version installed: " + version);

                if (version >= RequiredVersion)
                    return true;
            }
            catch (Exception e)
            {
                log.Info("Error checking WDS version", e);
            }

            return false;
        }

        /// <summary>
        /// On Yes, opens the warning page of the install state captured at construction.
        /// </summary>
        public void ShowWdsRequiredMessageBox(string message, string title)
        {
            DialogResultEx dialogResult = MessageAndProgressForm.Show(message, title, MessageBoxButtonsEx.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
            if (dialogResult == DialogResultEx.Yes)
                wdsInstallState.ShowWarningPage();
        }

        /// <summary>
        /// Both strings are format templates whose {0} receives the version; e.g. "Requires WDS
        /// {0}" becomes "Requires WDS 4.0".
        /// </summary>
        public void ShowWdsRequiredMessageBox(string message, string title, Version preferredVersion)
        {
            ShowWdsRequiredMessageBox(string.Format(message, preferredVersion), string.Format(title, preferredVersion));
        }

        /// <summary>
        /// Reads the Version string under HKLM\Software\Microsoft\Windows Desktop Search. A missing
        /// key, missing value or unparsable text all land in the catch and return Version(), which
        /// is 0.0, so errors surface as a low version rather than an exception.
        /// </summary>
        public static Version GetWdsVersion()
        {
            RegistryKey localMachine = null;
            RegistryKey key = null;
            try
            {
                string wdsKeyName = "Software\\Microsoft\\Windows Desktop Search\\";
                localMachine = Registry.LocalMachine;
                key = localMachine.OpenSubKey(wdsKeyName);

                string value = (string)key.GetValue("Version");

                return new Version(value);
            }
            catch (Exception e)
            {
                log.Info("Error checking WDS version", e);
                return new Version();
            }
            finally
            {
                if (key != null)
                    key.Close();

                if (localMachine != null)
                    localMachine.Close();
            }
        }
    }
}
