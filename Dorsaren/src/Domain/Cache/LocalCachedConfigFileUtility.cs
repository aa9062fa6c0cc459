using System;
using System.Text.RegularExpressions;
using System.IO;
using log4net;
using Dorsaren.Inf;
using System.Reflection;

namespace Dorsaren.Domain.Cache
{
    /// <summary>
    /// Cache files are named tagsconfig-{etag}-{modified|insync} with extension xml for the
    /// primary, bak1 and bak2 for the rolling backups.
    /// </summary>
    public class LocalCachedConfigFileUtility
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        
        // the format used for the names of local server cache files
        private static readonly string fileNameFormat = "tagsconfig-{{{0}}}-{{{1}}}.xml";
        // Pattern used to get the primary file for the config ETag from the local queue
        private static readonly string fileNameSearchPatternPrimary = "tagsconfig-{*}-{*}.xml";
        // this is the pattern that matches any backup files
        private static readonly string fileNameSearchPatternBackup1 = "tagsconfig-{*}-{*}.bak1";
        private static readonly string fileNameSearchPatternBackup2 = "tagsconfig-{*}-{*}.bak2";
        
        // This is a RegEx pattern that can be used to both verify and parse a cache file name
        private static readonly string fileNameRegExPattern = @"^tagsconfig-{([^{}]*)}-{(modified|insync)}.(xml|bak1|bak2)$";
        /// <summary>
        /// Group 1 is the ETag, group 2 the sync state, group 3 the extension; the ETag may not
        /// contain braces. The unescaped dot matches any character before the extension.
        /// </summary>
        private static readonly Regex fileNameParser = new Regex(fileNameRegExPattern, RegexOptions.Compiled | RegexOptions.CultureInvariant);

        // How old must the youngest backup file be?
        private TimeSpan backup2Age = new TimeSpan(1, 0, 0, 0);  // default for now - one day

        /// <summary>
        /// Minimum age of bak2 before bak1 may overwrite it; defaults to one day.
        /// </summary>
        public TimeSpan Backup2Age
        {
            get { return backup2Age; }
            set { backup2Age = value; }
        }

        // utility method to load the ETag that corresponds to a cached configuration
        public LocalCachedFile GetCachedFile (string location)
        {
            return GetFirstMatchingFile(location, fileNameSearchPatternPrimary);
        }

        /// <summary>
        /// Returns the first file whose name also passes the regex, or null if the directory is
        /// missing or nothing parses. With several candidates the choice follows GetFiles order.
        /// </summary>
        private LocalCachedFile GetFirstMatchingFile (string location, string searchPattern)
        {
            DirectoryInfo searchDirectory = new DirectoryInfo(location);
            // check the search directory exists
            if (! searchDirectory.Exists)
                return null;

            // get the files - should only be one
            FileInfo[] files = searchDirectory.GetFiles(searchPattern);
            if (files.Length > 1)
            {   // more than one - log an error
                log.InfoFormat ("Multiple potential config files exist at location {0}.  The first valid one retrieved will be used", location);
            }
            // evaluate each file in succession until we find the first one
            foreach (FileInfo file in files)
            {
                LocalCacheFileNameParseInfo nameInfo = ParseFileName(file.Name);
                if (nameInfo != null)
                {   // got it
                    return new LocalCachedFile(file, nameInfo);
                }
            }
            // this means we didn't find it
            return null;
        }

        /// <summary>
        /// Returns null for names that do not fit the cache pattern; the modified flag is true only
        /// for the exact lowercase word.
        /// </summary>
        public LocalCacheFileNameParseInfo ParseFileName(string fileName)
        {
            Match match = fileNameParser.Match (fileName);
            if (match.Success)
            {
                return new LocalCacheFileNameParseInfo(new EntityTag(match.Groups[1].Value), match.Groups[2].Value.Equals("modified"));
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The doubled braces in the format produce literal braces around each value, e.g. ETag abc
        /// and false give tagsconfig-{abc}-{insync}.xml.
        /// </summary>
        public static string FormatFileName (EntityTag eTag, bool locallyModified)
        {
            return string.Format(fileNameFormat, eTag.Data, locallyModified ? "modified" : "insync");
        }

        /// <summary>
        /// This method perfomrs the backup actions for cached local configuration files
        /// 
        /// If a backup1 file exists
        ///   If a backup2 file also exists
        ///     if if it's older than backup2 age, delete it
        ///     if it's not older than backup2 age, don't do anything more
        ///   if you got here, no backup2 file exists or the backup2 file was deleted because it was too old
        ///     copy the backup1 file to a backup2 file
        /// Take the primary file (if one exists)
        ///   Copy the primary file to a backup1 file (thereby replacing any existing file)
        ///   (Delete the primary file)
        /// </summary>
        /// <param name="location"></param>
        public void HandleBackups (string location)
        {
            // Order matters: bak1 must be rolled into bak2 before the primary overwrites bak1,
            // otherwise the older backup would be lost.
            LocalCachedFile backupInfo1 = GetFirstMatchingFile(location, fileNameSearchPatternBackup1);
            if (backupInfo1 != null)
            {   // a previous backup1 file exists
                bool copyBackup1 = true;    // default
                LocalCachedFile backupInfo2 = GetFirstMatchingFile (location, fileNameSearchPatternBackup2);
                if (backupInfo2 != null)
                {   // there is a backup2 file
                    // With a one-day Backup2Age, a bak2 written 30 hours ago is deleted and
                    // replaced, one written 5 hours ago is kept and bak1 is not copied.
                    if (DateTime.Now.ToUniversalTime() - backupInfo2.FileInfo.LastWriteTimeUtc > Backup2Age)
                    {   // backup 2 file is too old - delete it
                        backupInfo2.FileInfo.Delete();
                    }
                    else
                    {   // backup2 file isnt' old enough
                        copyBackup1 = false;
                    }
                }

                // if we might still have to copy the backup 1 file
                if (copyBackup1)
                {
                    FileInfo fileToBackup = backupInfo1.FileInfo;
                    // ChangeExtension keeps the ETag and state from the bak1 name, so bak2 carries
                    // the same name info.
                    fileToBackup.CopyTo(Path.ChangeExtension(fileToBackup.FullName, "bak2"), true);
                }
            }   // no backup - fall through

            // Now move the current primary file (if one exists) to backup 1
            LocalCachedFile primaryFileInfo = GetFirstMatchingFile(location, fileNameSearchPatternPrimary);
            if (primaryFileInfo != null)
            {
                // ensure we delete the backup 1
                if (backupInfo1 != null)
                    backupInfo1.FileInfo.Delete();
                FileInfo primaryFile = primaryFileInfo.FileInfo;
                primaryFile.CopyTo(Path.ChangeExtension(primaryFile.FullName, "bak1"), true);

                // finally delete the original primary file
                primaryFile.Delete();
            }
        }

        /// <summary>
        /// Copies each existing backup and the primary beside itself with a checkpoint suffix;
        /// existing checkpoint copies with the same id are overwritten. These copies no longer
        /// match the search patterns, so rotation ignores them.
        /// </summary>
        public void CheckPointBackups (string location, string checkPointId)
        {
            string extension = "." + checkPointId + ".bak";

            // copy backup 1
            LocalCachedFile backupInfo1 = GetFirstMatchingFile(location, fileNameSearchPatternBackup1);
            if (backupInfo1 != null)
            {
                FileInfo fileToBackup = backupInfo1.FileInfo;
                fileToBackup.CopyTo(fileToBackup.FullName + extension, true);
            }

            // copy backup 2
            LocalCachedFile backupInfo2 = GetFirstMatchingFile(location, fileNameSearchPatternBackup2);
            if (backupInfo2 != null)
            {
                FileInfo fileToBackup = backupInfo2.FileInfo;
                fileToBackup.CopyTo(fileToBackup.FullName + extension, true);
            }

            // finally copy the primary
            LocalCachedFile primaryFileInfo = GetFirstMatchingFile(location, fileNameSearchPatternPrimary);
            if (primaryFileInfo != null)
            {
                FileInfo primaryFile = primaryFileInfo.FileInfo;
                primaryFile.CopyTo(primaryFile.FullName + extension, true);
            }
        }
    }
}
