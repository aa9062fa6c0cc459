/*
 * Loads and saves the user's Configuration as XML files in the user data folder, leaving the
 * choice of the current file, backup handling and file naming to LocalCachedConfigFileUtility.
 * Reading tries the full Configuration layout first and falls back to an older layout whose root
 * is a bare Tags element, which is then wrapped in a new Configuration. The entity tag and
 * locally-modified flag go into the file name through FormatFileName on write. On read, the values
 * from CacheInfo overwrite whatever deserialization produced.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using log4net;
using Dorsaren.Domain.Cache;
using Dorsaren.Domain.User;
using System.Reflection;

namespace Dorsaren.Domain.Config
{
    public class UserConfigurationLocalCache
    {
        private static readonly ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        private readonly LocalCachedConfigFileUtility cachedConfigFileUtils = new LocalCachedConfigFileUtility();

        /// <summary>
        /// When no cached file is found, an empty Configuration is returned instead of null, so
        /// callers always get an object to work with.
        /// </summary>
        public Configuration GetCachedConfiguration()
        {
            string userConfigLocation = GetUserConfigLocation();
            LocalCachedFile cachedFile = cachedConfigFileUtils.GetCachedFile(userConfigLocation);
            if (cachedFile != null)
            {
                Configuration config = ReadConfiguration(cachedFile.FileInfo);
                config.ETag = cachedFile.CacheInfo.EntityTag;
                config.LocallyModified = cachedFile.CacheInfo.LocallyModified;
                return config;
            }
            return new Configuration();
        }

        /// <summary>
        /// Any exception from the first attempt triggers the 1.0 retry, not only a format mismatch,
        /// so an I/O failure is also retried once. The using block has already closed the reader by
        /// then, and errors from the retry reach the caller.
        /// </summary>
        private static Configuration ReadConfiguration(FileInfo file)
        {
            try
            {
                using (StreamReader reader = file.OpenText())
                {
                    XmlSerializer serialiser = new XmlSerializer(typeof(Configuration));
                    return serialiser.Deserialize(reader) as Configuration;
                }
            }
            catch (Exception e)
            {
                log.Debug("Trying 1.0 format", e);
                return ReadConfiguration1_0(file);
            }
        }

        private static Configuration ReadConfiguration1_0(FileInfo file)
        {
            using (StreamReader reader = file.OpenText())
            {
                XmlSerializer serialiser = new XmlSerializer(typeof(Tags));
                Tags tags = serialiser.Deserialize(reader) as Tags;
                return new Configuration {Tags = tags};
            }
        }

        /// <summary>
        /// The folder is created and HandleBackups runs before the new file is written, so the
        /// utility deals with the existing files first. A StreamWriter on an existing name
        /// overwrites that file.
        /// </summary>
        public void CacheConfiguration(Configuration config)
        {
            string userCfgLocation = GetUserConfigLocation();
            CheckPathExists(userCfgLocation);
            cachedConfigFileUtils.HandleBackups(userCfgLocation);

            string cfgFile = LocalCachedConfigFileUtility.FormatFileName(config.ETag, config.LocallyModified);
            string filePath = Path.Combine(userCfgLocation, cfgFile);

            using (StreamWriter writer = new StreamWriter(filePath))
            {
                XmlSerializer serialiser = new XmlSerializer(typeof(Configuration));
                serialiser.Serialize(writer, config);
            }
        }

        private static void CheckPathExists(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        private string GetUserConfigLocation()
        {
            return ApplicationConfiguration.GetInstance().UserDataLocation;
        }

        public void CheckPointBackups()
        {
            // The current time is converted to UTC and formatted into a file-name string, which is
            // passed to the utility as the checkpoint label.
            string now = Rfc3339DateUtility.FormatLocalDateTimeFileName(DateTime.Now.ToUniversalTime());
            cachedConfigFileUtils.CheckPointBackups(GetUserConfigLocation(), now);
        }
    }
}
