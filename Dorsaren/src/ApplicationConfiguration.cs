/*
 * Keeps one shared settings object and exposes user preferences as properties, each of which saves
 * the whole store as soon as it is set. Secrets such as the activation code, team feed password,
 * verification flag and proxy password are stored encrypted through DorsarenSecrets. The entropy
 * for that encryption is the team feed user name, or a fixed default when that name is empty.
 * LoadCachedServerConnection copies cached connection details out of the settings into a
 * ServerConnection, and CacheUserConfig copies them back in the other direction. Toolbar and
 * tagger properties raise PropertyChanged after saving, and Verify deletes a config file whose
 * loading fails with a ConfigurationException.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.ComponentModel;
using System.IO;

using log4net;

using Dorsaren.Domain;
using Dorsaren.Settings;
using Dorsaren.Properties;

namespace Dorsaren
{
    /// <summary>
    /// Encapsulates the application configuration and hides the worry of whether settings in the .config files
    /// have been encrypted or not
    /// </summary>
    public class ApplicationConfiguration : IUserSettingsMemento, INotifyPropertyChanged
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// File name that UserConfigExist looks for inside the resolved UserDataLocation folder.
        /// </summary>
        private static readonly string localUserConfigFilename = "user.config";

        #region Singleton stuff
        /// <summary>
        /// Created on the first GetInstance call and reused afterwards; the constructor is private,
        /// so GetInstance is the only way to obtain an instance.
        /// </summary>
        private static ApplicationConfiguration applicationConfiguration;
        /// <summary>
        /// Returns the shared instance, creating it on the first call. Every later call returns the
        /// same object, so all callers share one settings store and one PropertyChanged event.
        /// </summary>
        public static ApplicationConfiguration GetInstance()
        {
            if (applicationConfiguration == null)
            {
                applicationConfiguration = new ApplicationConfiguration();
            }
            return applicationConfiguration;
        }
        #endregion

        /// <summary>
        /// Generated settings object behind every property of this class; Save persists all of its
        /// values at once.
        /// </summary>
        private readonly Dorsaren.Properties.Settings settings = new Dorsaren.Properties.Settings();
        /// <summary>
        /// Entropy used for secrets when no team feed user name is stored. Each secret's getter and
        /// setter pick entropy the same way, so a value written under one choice is decrypted under
        /// the same choice.
        /// </summary>
        private static readonly string defaultEntropy = "<default-entropy>";

        private ApplicationConfiguration()
        {
        }

        /// <summary>
        /// Location of user data (tag cloud, favorites, etc)
        /// </summary>
        public string UserDataLocation
        {
            // Resolves the folder in order: the roaming CustomUserDataLocation, then
            // NonRoamingCustomUserDataLocation, then the default from Utils. Whichever stored
            // value is found is copied into the other setting and saved, so the two stay in step.
            // Reading this property can therefore create a directory and write the settings to
            // disk.
            get
            {
                string path = settings.CustomUserDataLocation;
                if (!String.IsNullOrEmpty(path))
                {
                    // The directory is created before the path is returned, so callers can write
                    // into it directly.
                    CheckPathExists(path);
                    // A failed save is only logged; the path is still returned to the caller.
                    try
                    {
                        settings.NonRoamingCustomUserDataLocation = path;
                        Save();
                    }
                    catch (Exception e)
                    {
                        log.Error("Error saving non roaming user data location", e);
                    }
                }
                else
                {
                    log.Info("Error loading roaming user data location - defaulting to local copy");
                    path = settings.NonRoamingCustomUserDataLocation;

                    if (!String.IsNullOrEmpty(path))
                    {
                        CheckPathExists(path);
                        try
                        {
                            settings.CustomUserDataLocation = path;
                            Save();
                        }
                        catch (Exception e)
                        {
                            log.Error("Error saving roaming user data location", e);
                        }
                    }
                    else
                    {
                        log.Info("Error loading local user data location - using default");
                        // Neither setting holds a path, so the default is returned without being
                        // stored.
                        path = Utils.GetDefaultUserDataPath();
                    }
                }
                return path;
            }
        }


        public int TaggerTreeHeight
        {
            get { return settings.TaggerTreeHeight; }
            set
            {
                settings.TaggerTreeHeight = value;
                // Like every setter here, the value is saved immediately, so each assignment costs
                // one write of the whole settings store.
                Save();
            }
        }

        public int TaggerSuggestionsHeight
        {
            get { return settings.TaggerSuggestionsHeight; }
            set
            {
                settings.TaggerSuggestionsHeight = value;
                Save();
            }
        }

        public bool ShowDemoOverPrompt
        {
            get { return settings.ShowDemoOverPrompt; }
            set
            {
                settings.ShowDemoOverPrompt = value;
                Save();
            }
        }

        public bool ShowTrialInProgressPrompt
        {
            get { return settings.ShowTrialInProgressPrompt; }
            set
            {
                settings.ShowTrialInProgressPrompt = value;
                Save();
            }
        }



        public int TaggerTreeWidth
        {
            get { return settings.TaggerTreeWidth; }
            set
            {
                settings.TaggerTreeWidth = value;
                Save();
            }
        }

        public string ActivationCode
        {
            // Decrypts with the current team feed user name as entropy, so the code has to be read
            // under the same user name it was written with. CacheUserConfig re-encrypts it when
            // that name changes. An empty stored value returns an empty string without calling
            // Decrypt.
            get
            {
                string uid = settings.TeamFeedUserName;
                // For example, a user name "user1" gives entropy "user1", while an empty or null
                // name falls back to defaultEntropy.
                string entropy = String.IsNullOrEmpty(uid) ? defaultEntropy : uid;
                string encryptedAC = settings.ActivationCode;
                if (!String.IsNullOrEmpty(encryptedAC))
                {
                    return DorsarenSecrets.Decrypt(entropy, encryptedAC);
                }
                else
                {
                    return string.Empty;
                }
            }

            set
            {
                string uid = settings.TeamFeedUserName;
                string entropy = String.IsNullOrEmpty(uid) ? defaultEntropy : uid;
                // An empty or null code is stored as an empty string instead of being encrypted,
                // which matches the getter's empty check.
                string encryptedAC = string.IsNullOrEmpty(value) ? string.Empty : DorsarenSecrets.Encrypt(entropy, value);
                settings.ActivationCode = encryptedAC;
                Save();
            }
        }

        public string TwitterUID
        {
            get { return settings.TwitterUID; }
            set
            {
                settings.TwitterUID = value;
                Save();
            }
        }

        public string TwitterPWD
        {
            // Uses an empty entropy instead of the user name, so changing the team feed user name
            // does not affect this value. Unlike ActivationCode, the stored value is passed to
            // Decrypt even when it is empty.
            get { return DorsarenSecrets.Decrypt(string.Empty, settings.TwitterPWD); }
            set
            {
                settings.TwitterPWD = DorsarenSecrets.Encrypt(string.Empty, value);
                Save();
            }
        }

        /// <summary>
        /// Creates the directory, including any missing parents, when it does not exist; exceptions
        /// from Directory.CreateDirectory propagate to the caller.
        /// </summary>
        private static void CheckPathExists(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        /// <summary>
        /// Persists every setting in the store. Setters already call it, so it only needs an
        /// explicit call after a change that bypasses a setter, such as editing a collection
        /// returned by a getter.
        /// </summary>
        public void Save()
        {
            settings.Save();
        }

        /// <summary>
        /// Reads the cached server address, credentials, verification flag and proxy settings,
        /// decrypting the secrets with the same user-name entropy that CacheUserConfig used, and
        /// passes them to the connection in one LoadServerConfiguration call. The login state is
        /// cleared first, so if any step throws, the connection is left signed out and the error is
        /// only logged.
        /// </summary>
        public void LoadCachedServerConnection(ServerConnection connection)
        {
            log.Info("LoadCachedServerConnection entered");
            connection.ClearLoginState();

            try
            {
                string teamFeedAddress = settings.TeamFeedAddress;
                // A stored address that begins with this fixed prefix is replaced by the
                // connection's default server address before use.
                if (!String.IsNullOrEmpty(teamFeedAddress) && teamFeedAddress.StartsWith(@"https://groups.teamserver.example"))
                {
                    teamFeedAddress = ServerConnection.DefaultServerAddr;
                }
                string teamFeedUsername = settings.TeamFeedUserName;
                string entropy = String.IsNullOrEmpty(teamFeedUsername) ? defaultEntropy : teamFeedUsername;

                string encryptedPassword = settings.TeamFeedPassword;
                string cachedTeamFeedPassword = string.IsNullOrEmpty(encryptedPassword)
                                         ? string.Empty
                                         : DorsarenSecrets.Decrypt(entropy, encryptedPassword);

                string encryptedVerified = settings.TeamFeedVerified;
                string cachedTeamFeedVerified = DorsarenSecrets.Decrypt(entropy, encryptedVerified);
                // A missing or empty decrypted value counts as not verified. Any other value must
                // parse as true or false, ignoring case; otherwise Boolean.Parse throws and the
                // outer catch abandons the whole load.
                bool teamFeedVerified = !String.IsNullOrEmpty(cachedTeamFeedVerified) && Boolean.Parse(cachedTeamFeedVerified);

                // Sign-in is automatic when either a user name or a password is cached;
                // CacheUserConfig stores both only for connections that have AutomaticSignIn set.
                bool automaticSignIn = !String.IsNullOrEmpty(teamFeedUsername) || !String.IsNullOrEmpty(cachedTeamFeedPassword);

                #region Proxy settings
                // Defaults in case proxy parsing fails part way: values assigned before the
                // exception are kept, and all of them are still passed on below.
                ProxyConfigurationOption proxyOption = ProxyConfigurationOption.AutoDetect;
                string proxyAddress = string.Empty;
                int proxyPort = 0;
                string proxyUserName = string.Empty;
                string proxyPassword = string.Empty;
                try
                {
                    // Parsing ignores case; a null or unrecognised option name throws an
                    // ArgumentException, which is caught below.
                    proxyOption = (ProxyConfigurationOption)Enum.Parse(typeof(ProxyConfigurationOption), settings.TeamFeedProxyOption, true);
                    proxyAddress = settings.TeamFeedProxyAddress;
                    // A missing or non-numeric port leaves proxyPort at 0, because TryParse sets
                    // its out value to 0 on failure.
                    Int32.TryParse(settings.TeamFeedProxyPort, out proxyPort);
                    proxyUserName = settings.TeamFeedProxyUserName;
                    string encryptedProxyPwd = settings.TeamFeedProxyPassword;
                    proxyPassword = string.IsNullOrEmpty(encryptedProxyPwd)
                                        ? string.Empty
                                        : DorsarenSecrets.Decrypt(entropy, encryptedProxyPwd);
                }
                catch (ArgumentException)
                {
                    // Only an ArgumentException clears the proxy setup on the connection. Loading
                    // then continues with the values collected so far.
                    connection.ClearProxyConfiguration();
                }
                #endregion

                // An empty address is passed as null. A non-empty but malformed address makes the
                // Uri constructor throw, and the outer catch handles it.
                connection.LoadServerConfiguration(string.IsNullOrEmpty(teamFeedAddress) ? null : new Uri(teamFeedAddress),
                                                   teamFeedUsername, cachedTeamFeedPassword, automaticSignIn,
                                                   teamFeedVerified, proxyOption, proxyAddress,
                                                   proxyPort, proxyUserName, proxyPassword);
            }
            catch (Exception e)
            {
                log.Error("Failed to load cached server credentials", e);
            }
        }

        /// <summary>
        /// Checks for user.config in the resolved user data folder. Because this reads
        /// UserDataLocation, it may also create that folder and save the settings.
        /// </summary>
        public bool UserConfigExist()
        {
            string localUserFilePath = Path.Combine(UserDataLocation, localUserConfigFilename);
            if (File.Exists(localUserFilePath))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes the connection's address, credentials, verification flag and proxy settings into
        /// the store, encrypting the secrets, and then saves.
        /// </summary>
        public void CacheUserConfig(ServerConnection connection)
        {
            log.Info("CacheUserConfig entered");
            // The activation code is read before the user name changes, because decrypting it
            // needs the old name as entropy. Reassigning it at the end re-encrypts it under the
            // new name. Moving this read below the TeamFeedUserName assignment would decrypt it
            // with the wrong entropy.
            string activationCode = ActivationCode;

            // Without automatic sign-in, no user name or password is kept, so every secret uses
            // the default entropy. For example, with AutomaticSignIn false, uid is empty, entropy
            // is defaultEntropy and the stored password is empty.
            string uid = connection.AutomaticSignIn ? connection.Uid : string.Empty;
            string entropy = String.IsNullOrEmpty(uid) ? defaultEntropy : uid;

            string encryptedPassword = connection.AutomaticSignIn ? DorsarenSecrets.Encrypt(entropy, connection.Pwd) : string.Empty;
            string encryptedVerified = DorsarenSecrets.Encrypt(entropy, connection.UserAccountVerified.ToString());
            // The proxy password is encrypted only when present, otherwise stored as empty;
            // LoadCachedServerConnection skips decryption for an empty value.
            string encryptedProxyPwd = !string.IsNullOrEmpty(connection.ProxyPwd) ? DorsarenSecrets.Encrypt(entropy, connection.ProxyPwd) : string.Empty;

            // ServerAddr must not be null here, since its AbsoluteUri is read directly.
            settings.TeamFeedAddress = connection.ServerAddr.AbsoluteUri;
            settings.TeamFeedUserName = uid;
            settings.TeamFeedPassword = encryptedPassword;
            settings.TeamFeedVerified = encryptedVerified;
            // The option is stored by its enum name, which the case-insensitive Enum.Parse in
            // LoadCachedServerConnection reads back.
            settings.TeamFeedProxyOption = connection.ProxyOpt.ToString();
            settings.TeamFeedProxyAddress = connection.ProxyAddr;
            settings.TeamFeedProxyPort = connection.ProxyPort.ToString();
            settings.TeamFeedProxyUserName = connection.ProxyUser;
            settings.TeamFeedProxyPassword = encryptedProxyPwd;

            // Goes through the ActivationCode setter, which encrypts with the TeamFeedUserName
            // just written and saves.
            ActivationCode = activationCode;
            Save();
        }

        /// <summary>
        /// Get/set the saved position of the Dorsaren Search Window
        /// </summary>
        public string SearchDialogPosition
        {
            get { return settings.SearchDialogPosition; }
            set
            {
                settings.SearchDialogPosition = value;
                Save();
            }
        }

        /// <summary>
        /// Get/set the saved position of the Dorsaren Settings Window
        /// </summary>
        public string ConfigDialogPosition
        {
            get { return settings.ConfigDialogPosition; }
            set
            {
                settings.ConfigDialogPosition = value;
                Save();
            }
        }

        /// <summary>
        /// Get/set the saved position of the Dorsaren Sign In Window
        /// </summary>
        public string SignInDialogPosition
        {
            get { return settings.SignInDialogPosition; }
            set
            {
                settings.SignInDialogPosition = value;
                Save();
            }
        }

        /// <summary>
        /// Get/set the saved position of the Dorsaren Floating Reader
        /// </summary>
        public string FloatingReaderPosition
        {
            get { return settings.FloatingReaderPosition; }
            set
            {
                settings.FloatingReaderPosition = value;
                Save();
            }
        }

        /// <summary>
        /// Get/set the saved window state of the Dorsaren Search Window
        /// </summary>
        public string SearchDialogWindowState
        {
            get { return settings.SearchDialogWindowState; }
            set
            {
                settings.SearchDialogWindowState = value;
                Save();
            }
        }

        /// <summary>
        /// Get/set the saved window state of the Dorsaren Settings Window
        /// </summary>
        public string ConfigDialogWindowState
        {
            get { return settings.ConfigDialogWindowState; }
            set
            {
                settings.ConfigDialogWindowState = value;
                Save();
            }
        }

        /// <summary>
        /// Get/set the saved window state of the Dorsaren Floating Reader Window
        /// </summary>
        public string FloatingReaderWindowState
        {
            get { return settings.FloatingReaderWindowState; }
            set
            {
                settings.FloatingReaderWindowState = value;
                Save();
            }
        }

        public string TeamFeedConfigFormState
        {
            get { return settings.TeamFeedConfigFormState; }
            set
            {
                settings.TeamFeedConfigFormState = value;
                Save();
            }
        }

        public string TeamFeedConfigFormPosition
        {
            get { return settings.TeamFeedConfigFormPositions; }
            set
            {
                settings.TeamFeedConfigFormPositions = value;
                Save();
            }
        }

        public string TeamFeedStatusFormPosition
        {
            get { return settings.TeamFeedStatusFormPosition; }
            set
            {
                settings.TeamFeedStatusFormPosition = value;
                Save();
            }
        }

        public bool Outlook2010ColorCheckDone
        {
            get { return settings.Outlook2010ColorCheckDone; }
            set
            {
                settings.Outlook2010ColorCheckDone = value;
                Save();
            }
        }


        public string ColorScheme
        {
            get { return settings.ColorScheme; }
            set
            {
                settings.ColorScheme = value;
                Save();
            }
        }

        public bool ShowIconsOnlyInToolbar
        {
            get { return settings.ShowIconsOnlyInToolbar; }
            set
            {
                settings.ShowIconsOnlyInToolbar = value;
                Save();
                // Raised after saving, so a listener that reads the property back sees the
                // persisted value. The other toolbar properties, TaggerPosition and ShowTagBar do
                // the same; the remaining properties raise nothing.
                NotifyPropertyChanged("ShowIconsOnlyInToolbar");
            }
        }

        public byte TaggerPosition
        {
            get { return settings.TaggerPosition; }
            set
            {
                settings.TaggerPosition = value;
                Save();
                NotifyPropertyChanged("TaggerPosition");
            }
        }

        public bool ShowQuickSearchInToolbar
        {
            get { return settings.ShowQuickSearchInToolbar; }
            set
            {
                settings.ShowQuickSearchInToolbar = value;
                Save();
                NotifyPropertyChanged("ShowQuickSearchInToolbar");
            }
        }

        public bool ShowStatusInToolbar
        {
            get { return settings.ShowStatusInToolbar; }
            set
            {
                settings.ShowStatusInToolbar = value;
                Save();
                NotifyPropertyChanged("ShowStatusInToolbar");
            }
        }

        public bool ShowFilterInToolbar
        {
            get { return settings.ShowFilterInToolbar; }
            set
            {
                settings.ShowFilterInToolbar = value;
                Save();
                NotifyPropertyChanged("ShowFilterInToolbar");
            }
        }

        public bool ShowReaderInToolbar
        {
            get { return settings.ShowReaderInToolbar; }
            set
            {
                settings.ShowReaderInToolbar = value;
                Save();
                NotifyPropertyChanged("ShowReaderInToolbar");
            }
        }

        public bool ShowMuteInToolbar
        {
            get { return settings.ShowMuteInToolbar; }
            set
            {
                settings.ShowMuteInToolbar = value;
                Save();
                NotifyPropertyChanged("ShowMuteInToolbar");
            }
        }

        public bool ShowSearchInToolbar
        {
            get { return settings.ShowSearchInToolbar; }
            set
            {
                settings.ShowSearchInToolbar = value;
                Save();
                NotifyPropertyChanged("ShowSearchInToolbar");
            }
        }

        public bool ShowTaggerButtonInToolbar
        {
            get { return settings.ShowTaggerButtonInToolbar; }
            set
            {
                settings.ShowTaggerButtonInToolbar = value;
                Save();
                NotifyPropertyChanged("ShowTaggerButtonInToolbar");
            }
        }

        public bool ShowTagBar
        {
            get { return settings.ShowTagBar; }
            set
            {
                settings.ShowTagBar = value;
                Save();
                NotifyPropertyChanged("ShowTagBar");
            }
        }

        public bool SearchReadingPane
        {
            get { return settings.SearchReadingPane; }
            set
            {
                settings.SearchReadingPane = value;
                Save();
            }
        }

        public string CachedTeamFeedUsername
        {
            get { return settings.CachedTeamFeedUsername; }
            set
            {
                settings.CachedTeamFeedUsername = value;
                Save();
            }
        }

        public int SearchReadingPanePosition
        {
            get { return settings.SearchReadingPanePosition; }
            set
            {
                settings.SearchReadingPanePosition = value;
                Save();
            }
        }

        public int SearchResultsGridWidth
        {
            get { return settings.SearchResultsGridWidth; }
            set
            {
                settings.SearchResultsGridWidth = value;
                Save();
            }
        }

        public int ReaderSplitterPositionEmbedded
        {
            get { return settings.ReaderSplitterPositionEmbedded; }
            set
            {
                settings.ReaderSplitterPositionEmbedded = value;
                Save();
            }
        }

        public int ReaderSplitterPositionFloating
        {
            get { return settings.ReaderSplitterPositionFloating; }
            set
            {
                settings.ReaderSplitterPositionFloating = value;
                Save();
            }
        }

        public bool ShowTagCloudInFilter
        {
            get { return settings.ShowTagCloudInFilter; }
            set
            {
                settings.ShowTagCloudInFilter = value;
                Save();
            }
        }

        public bool ShowTaggerInReader
        {
            get { return settings.ShowTaggerInReader; }
            set
            {
                settings.ShowTaggerInReader = value;
                Save();
            }
        }

        /// <summary>
        /// Converts a stored layout name back to the enum. Parsing here is case-sensitive, and any
        /// failure, including a null or unknown name, returns Unknown; for example, "xyz" gives
        /// Unknown.
        /// </summary>
        public AddinExpress.OL.ADXOlExplorerLayout ParsePosition(string inputStr)
        {
            try
            {
                return (AddinExpress.OL.ADXOlExplorerLayout)Enum.Parse(typeof(AddinExpress.OL.ADXOlExplorerLayout), inputStr);
            }
            catch
            {
                return AddinExpress.OL.ADXOlExplorerLayout.Unknown;
            }
        }

        public AddinExpress.OL.ADXOlExplorerLayout FilterPanePosition
        {
            get { return ParsePosition(settings.FilterPanePosition); }
            set
            {
                // Stored by enum name so that ParsePosition can read it back; InfoPanePosition and
                // ReaderPanePosition below work the same way.
                settings.FilterPanePosition = value.ToString();
                Save();
            }
        }

        public bool FilterPaneHiddenState
        {
            get { return settings.FilterPaneHiddenState; }
            set
            {
                settings.FilterPaneHiddenState = value;
                Save();
            }
        }

        public AddinExpress.OL.ADXOlExplorerLayout InfoPanePosition
        {
            get { return ParsePosition(settings.InfoPanePosition); }
            set
            {
                settings.InfoPanePosition = value.ToString();
                Save();
            }
        }

        public AddinExpress.OL.ADXOlExplorerLayout ReaderPanePosition
        {
            get { return ParsePosition(settings.ReaderPanePosition); }
            set
            {
                settings.ReaderPanePosition = value.ToString();
                Save();
            }
        }

        public StringCollection ReaderPaneFolders
        {
            get { return settings.ReaderPaneFolders; }
            set
            {
                // Only assigning a collection saves it. In-place changes to a collection obtained
                // from the getter are not saved by this property.
                settings.ReaderPaneFolders = value;
                Save();
            }
        }

        public bool FloatingReaderExpanded
        {
            get { return settings.FloatingReaderExpanded; }
            set
            {
                settings.FloatingReaderExpanded = value;
                Save();
            }
        }

        public bool EmbeddedReaderExpanded
        {
            get { return settings.EmbeddedReaderExpanded; }
            set
            {
                settings.EmbeddedReaderExpanded = value;
                Save();
            }
        }

        public string SearchLayout
        {
            get { return settings.SearchLayout; }
            set
            {
                settings.SearchLayout = value;
                Save();
            }
        }

        public string LicenseServerAddress
        {
            // Read-only through this class; no setter here writes it.
            get { return settings.LicenseServerAddress; }
        }

        /// <summary>
        /// Implementation of IUserSettingsMemento - provides read/write access for user UI settings like:
        /// Tagger Position
        /// Visibility of Tagger Controls
        /// </summary>
        public IUserSettingsMemento UserSettingsMemento
        {
            // Builds a new snapshot from the current values. Later changes to the settings do not
            // reach an already returned memento, and changes to the memento are not stored until
            // it is assigned back to this property.
            get
            {
                UserSettingsMemento memento = new UserSettingsMemento
                                                  {
                                                      TaggerPosition = TaggerPosition,
                                                      ShowQuickSearchInToolbar = ShowQuickSearchInToolbar,
                                                      ShowStatusInToolbar = ShowStatusInToolbar,
                                                      ShowMuteInToolbar = ShowMuteInToolbar,
                                                      ShowFilterInToolbar = ShowFilterInToolbar,
                                                      ShowReaderInToolbar = ShowReaderInToolbar,
                                                      ShowTaggerButtonInToolbar = ShowTaggerButtonInToolbar,
                                                      ShowSearchInToolbar = ShowSearchInToolbar,
                                                      ShowIconsOnlyInToolbar = ShowIconsOnlyInToolbar,
                                                      ShowTagBar = ShowTagBar
                                                  };
                return memento;
            }
            // Assigns each value through its own property, so each of the ten assignments saves
            // the store and raises PropertyChanged for that name.
            set
            {
                TaggerPosition = value.TaggerPosition;
                ShowQuickSearchInToolbar = value.ShowQuickSearchInToolbar;
                ShowStatusInToolbar = value.ShowStatusInToolbar;
                ShowMuteInToolbar = value.ShowMuteInToolbar;
                ShowFilterInToolbar = value.ShowFilterInToolbar;
                ShowReaderInToolbar = value.ShowReaderInToolbar;
                ShowTaggerButtonInToolbar = value.ShowTaggerButtonInToolbar;
                ShowSearchInToolbar = value.ShowSearchInToolbar;
                ShowIconsOnlyInToolbar = value.ShowIconsOnlyInToolbar;
                ShowTagBar = value.ShowTagBar;
            }
        }

        /// <summary>
        /// Checks the configuration files for corruption and deletes broken config files - i.e. if the settings in the config file do not match those in the settings file (because of an upgrade)
        /// </summary>
        public void Verify()
        {
            // The local file is checked before the roaming file. Each check handles its own
            // failure, so a broken local file does not stop the roaming check.
            VerifyLocalConfig();
            VerifyRoamingConfig();
        }

        private void VerifyLocalConfig()
        {
            try
            {
                // Reading the setting makes the settings load, so a corrupt file surfaces here as
                // a ConfigurationException; the value itself is not used.
                string path = settings.NonRoamingCustomUserDataLocation;
            }
            catch (ConfigurationException e)
            {
                log.Error("Error verifying local config file: deleting", e);
                HandleConfigError(e);
            }
        }

        private void VerifyRoamingConfig()
        {
            try
            {
                // Same load-triggering read as in VerifyLocalConfig, this time for the roaming
                // setting.
                string path = settings.CustomUserDataLocation;
            }
            catch (ConfigurationException e)
            {
                log.Error("Error verifying roaming config file: deleting", e);
                HandleConfigError(e);
            }
        }

        /// <summary>
        /// Picks the file to delete by the suffix of the failing file name, but the path it deletes
        /// comes from DorsarenSettingsStore, not from the exception. A name that matches neither
        /// suffix deletes nothing.
        /// </summary>
        private void HandleConfigError(ConfigurationException e)
        {
            if (e.Filename.EndsWith("roaming.user.config"))
            {
                File.Delete(Dorsaren.Settings.DorsarenSettingsStore.RoamingUserConfigFileName);
            }
            if (e.Filename.EndsWith("local.user.config"))
            {
                File.Delete(Dorsaren.Settings.DorsarenSettingsStore.LocalUserConfigFileName);
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Does nothing when no handler is subscribed.
        /// </summary>
        void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion
    }
}
