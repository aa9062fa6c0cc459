/*
 * Copies values from an old line-based settings file into the settings provider, then deletes that
 * file. Each line maps by its position to one property of Dorsaren.Properties.Settings, so the
 * order of the ReadLine calls is the file format itself. The order is feed address, user name,
 * password and verified flag, then five proxy values, three ignored lines, and the activation
 * code. Every value is written as a string, whatever its content.
 */
using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using log4net;

namespace Dorsaren
{
    class LegacyApplicationConfiguration
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public void UpgradeLegacyUserConfig(string path)
        {
            log.Info("UpgradeLegacyUserConfig entered");

            try
            {
                Dorsaren.Settings.DorsarenSettingsProvider provider = new Dorsaren.Settings.DorsarenSettingsProvider();

                // ReadLine returns null once the file ends, so a file shorter than thirteen lines
                // passes null for each remaining property.
                using (StreamReader settingsReader = new StreamReader(path))
                {
                    //write user.config entries to underlying application configuration storage
                    string feedAddress = settingsReader.ReadLine();
                    provider.WritePropertyValue("Dorsaren.Properties.Settings", "TeamFeedAddress", feedAddress, SettingsSerializeAs.String, false);

                    string userName = settingsReader.ReadLine();
                    provider.WritePropertyValue("Dorsaren.Properties.Settings", "TeamFeedUserName", userName, SettingsSerializeAs.String, false);

                    string password = settingsReader.ReadLine();
                    provider.WritePropertyValue("Dorsaren.Properties.Settings", "TeamFeedPassword", password, SettingsSerializeAs.String, false);

                    string teamFeedVerified = settingsReader.ReadLine();
                    provider.WritePropertyValue("Dorsaren.Properties.Settings", "TeamFeedVerified", teamFeedVerified, SettingsSerializeAs.String, false);
                
                    //load proxy settings
                    try
                    {
                        // Only an ArgumentException from these proxy reads and writes is caught
                        // here, and it ends the proxy block early. The reader keeps its position,
                        // so later reads continue from the line after the one where the exception
                        // happened.
                        string teamFeedProxyOption = settingsReader.ReadLine();
                        provider.WritePropertyValue("Dorsaren.Properties.Settings", "TeamFeedProxyOption", teamFeedProxyOption, SettingsSerializeAs.String, false);

                        string teamFeedProxyAddress = settingsReader.ReadLine();
                        provider.WritePropertyValue("Dorsaren.Properties.Settings", "TeamFeedProxyAddress", teamFeedProxyAddress, SettingsSerializeAs.String, false);

                        string teamFeedProxyPort = settingsReader.ReadLine();
                        provider.WritePropertyValue("Dorsaren.Properties.Settings", "TeamFeedProxyPort", teamFeedProxyPort, SettingsSerializeAs.String, false);

                        string teamFeedProxyUserName = settingsReader.ReadLine();
                        provider.WritePropertyValue("Dorsaren.Properties.Settings", "TeamFeedProxyUserName", teamFeedProxyUserName, SettingsSerializeAs.String, false);

                        string teamFeedProxyPassword = settingsReader.ReadLine();
                        provider.WritePropertyValue("Dorsaren.Properties.Settings", "TeamFeedProxyPassword", teamFeedProxyPassword, SettingsSerializeAs.String, false);
                    }
                    catch (ArgumentException)
                    {
                        //bad data in user.config. Swallow, just use default settings.
                    }

                    //skip the next three entries
                    settingsReader.ReadLine();
                    // Lines ten to twelve are read only to move the reader past them and are never
                    // written.
                    settingsReader.ReadLine();
                    settingsReader.ReadLine();

                    // When every earlier step succeeded, this is the thirteenth line of the file.
                    string activationCode = settingsReader.ReadLine();
                    provider.WritePropertyValue("Dorsaren.Properties.Settings", "ActivationCode", activationCode, SettingsSerializeAs.String, false);
                }
            }
            catch (Exception e)
            {
                // Any other exception, including a missing or unreadable file, is only logged, and
                // the remaining lines are not processed.
                log.Error("Failed to upgrade old user config", e);
            }
            finally
            {
                // The finally block runs after success or failure, so the old file is deleted in
                // either case.
                File.Delete(path);
            }
        }
    }
}
