/*
 * Keeps each group's Tags as XML files in a per-group folder at userData/groupstore/groupEmail,
 * using the same LocalCachedConfigFileUtility as the user configuration cache. Reading asks the
 * utility for the current file and pairs its Tags with the entity tag and locally-modified flag
 * from CacheInfo. Writing creates the folder, lets the utility handle backups, then writes a file
 * named from the entity tag and flag. The read path and the write path both combine the
 * group-store folder with the email, so they resolve to the same folder.
 */
using System.IO;
using System.Xml.Serialization;
using Dorsaren.Domain.Cache;
using Dorsaren.Inf;

namespace Dorsaren.Domain.Group
{
    public class GroupTagsLocalCache : IGroupTagsLocalCache
    {
        private readonly LocalCachedConfigFileUtility cachedConfigFileUtils = new LocalCachedConfigFileUtility();

        #region IGroupTagsLocalCache Members

        /// <summary>
        /// A group with no cached file gets an empty CachedTags rather than null.
        /// </summary>
        public CachedTags GetCachedTags(string groupEmail)
        {
            string groupLocation = GetGroupLocation(groupEmail);
            LocalCachedFile cachedFile = cachedConfigFileUtils.GetCachedFile(groupLocation);
            if (cachedFile != null)
            {
                Tags tags = ReadTags(cachedFile.FileInfo);
                return new CachedTags(cachedFile.CacheInfo.EntityTag, tags, cachedFile.CacheInfo.LocallyModified);
            }
            return new CachedTags();
        }

        /// <summary>
        /// There is no fallback format here, so a deserialization or I/O error reaches the caller
        /// of GetCachedTags.
        /// </summary>
        private static Tags ReadTags(FileInfo file)
        {
            using (StreamReader reader = file.OpenText())
            {
                XmlSerializer serialiser = new XmlSerializer(typeof (Tags));
                return serialiser.Deserialize(reader) as Tags;
            }
        }

        /// <summary>
        /// Order matters: the folder must exist before HandleBackups and the write, and backups run
        /// before the new file appears. A file with the same formatted name is overwritten.
        /// </summary>
        public void CacheTags(string groupEmail, EntityTag eTag, Tags tags, bool locallyModified)
        {
            string groupDataLocation = GetGroupDataLocation();
            string groupDataLoc = Path.Combine(groupDataLocation, groupEmail);
            CheckPathExists(groupDataLoc);
            cachedConfigFileUtils.HandleBackups(groupDataLoc);

            string cfgFile = LocalCachedConfigFileUtility.FormatFileName(eTag, locallyModified);
            string filePath = Path.Combine(groupDataLoc, cfgFile);

            using (StreamWriter writer = new StreamWriter(filePath))
            {
                XmlSerializer serialiser = new XmlSerializer(typeof (Tags));
                serialiser.Serialize(writer, tags);
            }
        }

        #endregion

        private static void CheckPathExists(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        private string GetGroupLocation(string email)
        {
            string groupDataLocation = GetGroupDataLocation();
            return Path.Combine(groupDataLocation, email);
        }

        /// <summary>
        /// For example, with a user data location of C:\data this gives C:\data\groupstore, and a
        /// group folder inside it is named after the group email.
        /// </summary>
        private string GetGroupDataLocation()
        {
            string usrDataLocation = ApplicationConfiguration.GetInstance().UserDataLocation;
            return Path.Combine(usrDataLocation, "groupstore");
        }
    }
}
