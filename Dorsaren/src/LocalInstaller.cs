/*
 * Runs as a custom installer step. Install takes the user data directory from the PathValue
 * parameter and copies user files from the earlier data directory into it. It then records the new
 * location in both the roaming and non-roaming settings, upgrades a user.config found there, sets
 * up the mail manager, and sets LoadBehavior on the older add-in's HKCU key. Progress and errors
 * are appended to a log file beside the assembly, which is deleted at the start of each run.
 * Failures in the first three steps are only logged, so installation goes on; failures in mail
 * setup or the registry change abort it with InstallException.
 */
using System;
using System.Collections.Generic;
using System.Configuration.Install;
using System.IO;
using Dorsaren.Settings;
using System.Xml.XPath;
using System.Reflection;
using Dorsaren.Domain;
using Dorsaren.Inf;
using Dorsaren.Domain.Mailer;
using System.Configuration;
using Microsoft.Win32;
using System.ComponentModel;
using System.Text.RegularExpressions;

namespace Dorsaren
{
	[RunInstaller(true)]
	public class LocalInstaller : Installer
	{
		private const string INSTALL_LOG_FILENAME = "y-install-log.txt";
		private const string USER_CONFIG_FILENAME = "user.config";
		private const string SETTINGS_PROPERTIES_NAMESPACE = "Dorsaren.Properties.Settings";
		private const string ROAMING_CUSTOM_USER_DATA_LOCATION_SETTING_NAME = "CustomUserDataLocation";
		private const string NONROAMING_CUSTOM_USER_DATA_LOCATION_SETTING_NAME = "NonRoamingCustomUserDataLocation";
		private const string WELCOMEVIEW_FLAG = "Welcomed";
		private const string USER_GROUPS_FILE_PATH = "UserGroups.xml";
		private const string CATEGORIES_IMPORT_REQUEST_FLAG = "CategoriesImportRequest";
		private const string CATEGORIES_IMPORTED_FLAG = "CategoriesImported";
		private const string GETTING_STARTED_SHOWN_FLAG = "GettingStartedShown";
		private const string STARTUP_TAGS_IMPORTED_FLAG = "StartupTagsImported";
		private const string CACHED_CONTACTS_FILENAME = "addressCache.xml";
		private const string LICENSE_FILE_NAME = "license.xml";
		/// <summary>
		/// Fallback source for the earlier data path. Only its first line is read, in
		/// GetOldUserDataPath, and only when the roaming setting is empty.
		/// </summary>
		private const string PREVIOUS_INSTALL_PATION_FILE_NAME = "PreviousInstallPath";
		private const string USER_DATA_GROUPSTORE_PATH = "groupstore";
		private const string TAGS_FILE_EXTENSION = "xml";
		private const string DORSAREN_ASSEMBLY = "Dorsaren.dll";

		private IContainer components;

        public LocalInstaller()
        {
			InitializeComponent();
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
		}

		// Override the 'Install' method.
		public override void Install(System.Collections.IDictionary savedState)
		{
			base.Install(savedState);
      // Starts a fresh log for this run; File.Delete does nothing when the file is missing.
      File.Delete(Path.Combine(Utils.GetAssemblyPath(), INSTALL_LOG_FILENAME));
			File.AppendAllText(Path.Combine(Utils.GetAssemblyPath(), INSTALL_LOG_FILENAME), "LocalInstaller Install begin" + Environment.NewLine);
            // PathValue must be supplied, since StartsWith is called on it before any try block. A
            // path with exactly one leading backslash gets a second one, e.g. "\srv\data" becomes
            // "\\srv\data"; "\\srv\data" and "C:\data" are left as they are.
            string userDataPath = Context.Parameters["PathValue"];
            if ((userDataPath.StartsWith("\\")) && (!userDataPath.StartsWith("\\\\")))
                userDataPath = "\\" + userDataPath;

            // This must run before SaveUserDataLocationSettings, because GetOldUserDataPath reads
            // the roaming location setting that the save step overwrites with the new path.
            try
            {
                UpgradeUserData(userDataPath);
            }
            catch (Exception ex)
            {
				File.AppendAllText(Path.Combine(Utils.GetAssemblyPath(), INSTALL_LOG_FILENAME), "Install ERROR1: " + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
                Context.LogMessage("Error upgrading user data: " + ex.StackTrace);
            }
            try
            {
                SaveUserDataLocationSettings(userDataPath);
            }
            catch (Exception ex)
            {
				File.AppendAllText(Path.Combine(Utils.GetAssemblyPath(), INSTALL_LOG_FILENAME), "Install ERROR2: " + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
                Context.LogMessage("Error saving user data location: " + ex.StackTrace);
                // If the location cannot be written, the settings store is reset through
                // ResetSettings and the write is tried once more. A second failure is only logged.
                try
                {
                    DorsarenSettingsProvider tsp = new DorsarenSettingsProvider();
                    tsp.ResetSettings();
                    SaveUserDataLocationSettings(userDataPath);
                }
                catch (Exception ex2)
                {
					File.AppendAllText(Path.Combine(Utils.GetAssemblyPath(), INSTALL_LOG_FILENAME), "Install ERROR3: " + ex2.Message + Environment.NewLine + ex2.StackTrace + Environment.NewLine);
                    Context.LogMessage("Error saving user data location: " + ex2.StackTrace);
                }
            }

            // Runs after UpgradeUserData, so it also sees a user.config that was just copied from
            // the old directory into the new one.
            try
            {
                UpgradeLegacyUserConfigData(userDataPath);
            }
            catch (Exception ex)
            {
				File.AppendAllText(Path.Combine(Utils.GetAssemblyPath(), INSTALL_LOG_FILENAME), "Install ERROR4: " + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
                Context.LogMessage("Error upgrading user data: " + ex.StackTrace);
            }

            // Unlike the steps above, a failure here stops the installation.
            try
            {
                MailManager mailMgr = new MailManager();
                mailMgr.SetupMailManager();
            }
            catch (Exception ex)
            {
				File.AppendAllText(Path.Combine(Utils.GetAssemblyPath(), INSTALL_LOG_FILENAME), "Install ERROR5: " + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
                throw new InstallException("Dorsaren 2.0 Custom Installer Mail Manager Failed", ex);
            }

            try
            {
                DisableDorsaren1X();
            }
            catch (Exception ex)
            {
               throw new InstallException("Dorsaren Custom Installer Failed", ex);
            }
		}

		/// <summary>
		/// Does nothing when the given directory has no user.config.
		/// </summary>
		private void UpgradeLegacyUserConfigData(string path)
		{
			string userConfigPath = Path.Combine(path, USER_CONFIG_FILENAME);
			if (!File.Exists(userConfigPath))
			{
				return;
			}
			LegacyApplicationConfiguration legacyApplicationConfiguration = new LegacyApplicationConfiguration();
			legacyApplicationConfiguration.UpgradeLegacyUserConfig(userConfigPath);
		}

		/// <summary>
		/// Writes the same path under the roaming name and then the non-roaming name. Each failure
		/// is logged and rethrown so Install can reset and retry. If the roaming write fails, the
		/// non-roaming write is not attempted.
		/// </summary>
		private void SaveUserDataLocationSettings(string userDataPath)
		{
			DorsarenSettingsProvider settings = new DorsarenSettingsProvider();
			try
			{
				File.AppendAllText(Path.Combine(Utils.GetAssemblyPath(), INSTALL_LOG_FILENAME), "About to write roaming setting" + Environment.NewLine);
				settings.WritePropertyValue(SETTINGS_PROPERTIES_NAMESPACE, ROAMING_CUSTOM_USER_DATA_LOCATION_SETTING_NAME, userDataPath, SettingsSerializeAs.String, true);
			}
			catch (Exception ex)
			{
				File.AppendAllText(Path.Combine(Utils.GetAssemblyPath(), INSTALL_LOG_FILENAME), "SaveUserDataLocationSettings ERROR1: " + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
				Context.LogMessage("Error setting up roaming user data path: " + ex.StackTrace);
				throw;
			}

			try
			{
				File.AppendAllText(Path.Combine(Utils.GetAssemblyPath(), INSTALL_LOG_FILENAME), "About to write local setting" + Environment.NewLine);
				settings.WritePropertyValue(SETTINGS_PROPERTIES_NAMESPACE, NONROAMING_CUSTOM_USER_DATA_LOCATION_SETTING_NAME, userDataPath, SettingsSerializeAs.String, false);
			}
			catch (Exception ex)
			{
				File.AppendAllText(Path.Combine(Utils.GetAssemblyPath(), INSTALL_LOG_FILENAME), "SaveUserDataLocationSettings ERROR2: " + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
				Context.LogMessage("Error setting up local user data path: " + ex.StackTrace);
				throw;
			}
		}

		/// <summary>
		/// Copies user files from the earlier data directory into the new one. It returns early
		/// when there is no earlier path, or when both resolve to the same full path ignoring case,
		/// e.g. "C:\Data" and "c:\data". Any exception stops the remaining copies, and Install only
		/// logs it.
		/// </summary>
		private void UpgradeUserData(string newUserDataPath)
		{
			File.AppendAllText(Path.Combine(Utils.GetAssemblyPath(), INSTALL_LOG_FILENAME), "LocalInstaller UpgradeUserData begin" + Environment.NewLine);
			string oldUserDataPath = GetOldUserDataPath();
			File.AppendAllText(Path.Combine(Utils.GetAssemblyPath(), INSTALL_LOG_FILENAME), "LocalInstaller UpgradeUserData OldPath:" + oldUserDataPath + Environment.NewLine);
			File.AppendAllText(Path.Combine(Utils.GetAssemblyPath(), INSTALL_LOG_FILENAME), "LocalInstaller UpgradeUserData NewPath:" + newUserDataPath + Environment.NewLine);
			if (String.IsNullOrEmpty(oldUserDataPath)) { return; }
			DirectoryInfo localUserDataDir = new DirectoryInfo(oldUserDataPath);
			DirectoryInfo newLocalUserDataDir = new DirectoryInfo(newUserDataPath);

			if (localUserDataDir.FullName.Equals(newLocalUserDataDir.FullName, StringComparison.InvariantCultureIgnoreCase)) { return; }

			// These copies skip files that already exist in the new directory. The tag and group
			// copies below use File.Copy without overwrite, so an existing target throws there.
			CopyFile(newUserDataPath, oldUserDataPath, WELCOMEVIEW_FLAG);
			CopyFile(newUserDataPath, oldUserDataPath, USER_GROUPS_FILE_PATH);
			CopyFile(newUserDataPath, oldUserDataPath, USER_CONFIG_FILENAME);
			CopyFile(newUserDataPath, oldUserDataPath, CATEGORIES_IMPORT_REQUEST_FLAG);
			CopyFile(newUserDataPath, oldUserDataPath, CATEGORIES_IMPORTED_FLAG);
			CopyFile(newUserDataPath, oldUserDataPath, GETTING_STARTED_SHOWN_FLAG);
			CopyFile(newUserDataPath, oldUserDataPath, STARTUP_TAGS_IMPORTED_FLAG);
			CopyFile(newUserDataPath, oldUserDataPath, CACHED_CONTACTS_FILENAME);
			CopyFile(newUserDataPath, oldUserDataPath, LICENSE_FILE_NAME);
			CopyTagsConfig(newUserDataPath, oldUserDataPath);
			CopyGroupConfigs(newUserDataPath, oldUserDataPath);
		}

		/// <summary>
		/// Prefers the roaming CustomUserDataLocation setting and falls back to the first line of
		/// the PreviousInstallPath file. It returns null or empty when neither gives a value.
		/// </summary>
		private string GetOldUserDataPath()
		{
			DorsarenSettingsProvider settings = new DorsarenSettingsProvider();
			string oldUserDataPath = settings.ReadPropertyValue(SETTINGS_PROPERTIES_NAMESPACE, ROAMING_CUSTOM_USER_DATA_LOCATION_SETTING_NAME, SettingsSerializeAs.String, true);

			if (String.IsNullOrEmpty(oldUserDataPath) && System.IO.File.Exists(System.IO.Path.Combine(GetAssemblyPath(), PREVIOUS_INSTALL_PATION_FILE_NAME)))
			{
				string[] fileLines = System.IO.File.ReadAllLines(System.IO.Path.Combine(GetAssemblyPath(), PREVIOUS_INSTALL_PATION_FILE_NAME));
				if (fileLines != null && fileLines.Length > 0)
				{
					oldUserDataPath = fileLines[0];
				}
			}
			return oldUserDataPath;
		}

		/// <summary>
		/// Always creates the groupstore folder in the new location, even when there is nothing to
		/// copy. Only the files inside each first-level subfolder are copied; files directly in
		/// groupstore and deeper subfolders are not.
		/// </summary>
		private static void CopyGroupConfigs(string newInstallPath, string oldInstallPath)
		{
			DirectoryInfo newGroupstoreDir = Directory.CreateDirectory(Path.Combine(newInstallPath, USER_DATA_GROUPSTORE_PATH));
			DirectoryInfo oldGroupstoreDir = new DirectoryInfo(Path.Combine(oldInstallPath, USER_DATA_GROUPSTORE_PATH));
			if (oldGroupstoreDir.Exists)
			{
				DirectoryInfo[] dirs = oldGroupstoreDir.GetDirectories();
				foreach (DirectoryInfo dir in dirs)
				{
					var groupstoreDir = Directory.CreateDirectory(Path.Combine(newGroupstoreDir.FullName, dir.Name));
					FileInfo[] files = dir.GetFiles();
					foreach (FileInfo file in files)
					{
						File.Copy(file.FullName, Path.Combine(groupstoreDir.FullName, file.Name));
					}
				}
			}
		}

		private static void CopyTagsConfig(string newInstallPath, string oldInstallPath)
		{
			// The regex is stricter than the wildcard below. "tagsconfig-{abc}-{insync}.xml"
			// passes both, but "tagsconfig-{abc}-{other}.xml" passes only the wildcard and is not
			// copied.
			Regex r = new Regex(@"^tagsconfig-{([^{}]*)}-{(modified|insync)}.(" + TAGS_FILE_EXTENSION + @")$",
				RegexOptions.Compiled |
				RegexOptions.CultureInvariant);

			DirectoryInfo oldInstallDir = new DirectoryInfo(oldInstallPath);
			if (oldInstallDir.Exists)
			{
				FileInfo[] tagsConfigs = oldInstallDir.GetFiles("tagsconfig-{*}-{*}." + TAGS_FILE_EXTENSION);
				foreach (FileInfo file in tagsConfigs)
				{
					Match m = r.Match(file.Name);
					if (m.Success)
					{
						File.Copy(file.FullName, Path.Combine(newInstallPath, file.Name));
						// Only the first matching file found is copied.
						break;
					}
				}
			}
		}

		/// <summary>
		/// Copies only when the source exists and the target does not, so existing files in the new
		/// location are never overwritten.
		/// </summary>
		private static void CopyFile(string newPath, string oldPath, string fileName)
		{
			string newFilePath = Path.Combine(newPath, fileName);
			string oldFilePath = Path.Combine(oldPath, fileName);
			if (File.Exists(oldFilePath) && !File.Exists(newFilePath))
			{
				File.Copy(oldFilePath, newFilePath);
			}
		}

		/// <summary>
		/// Opens the HKCU add-in key for writing. When the key does not exist, nothing is changed.
		/// Both keys are closed in the finally block even when SetValue throws.
		/// </summary>
		private static void DisableDorsaren1X()
		{
			string regKeyPath = @"Software\Microsoft\Office\Outlook\Addins\Dorsaren.AddinModule";
			RegistryKey HKCU = null;
			RegistryKey dorsaren1XKey = null;
			try
			{
				HKCU = Registry.CurrentUser;
				dorsaren1XKey = HKCU.OpenSubKey(regKeyPath, true);
				if (dorsaren1XKey != null)
				{
					dorsaren1XKey.SetValue("LoadBehavior", 2);// 2 - disable the addin, so that it doesn't load when outlook starts
				}
			}
			catch (Exception ex)
			{
				throw new InstallException("Dorsaren 2.0 Disable 1X Failed", ex);
			}
			finally
			{
				if (dorsaren1XKey != null)
				{
					dorsaren1XKey.Close();
				}
				if (HKCU != null)
				{
					HKCU.Close();
				}
			}
		}

        /// <summary>
        /// Strips the URI prefix and the assembly file name from CodeBase, so the result keeps the
        /// trailing separator. The slash direction is left as in the URI, and this assumes the file
        /// is named exactly Dorsaren.dll.
        /// </summary>
        public static string GetAssemblyPath()
        {
            string fullname = "";
            fullname = Assembly.GetExecutingAssembly().CodeBase;
            fullname = fullname.Replace("file:///", "");
            fullname = fullname.Substring(0, fullname.Length - DORSAREN_ASSEMBLY.Length);

            return fullname;
        }
	}
}
