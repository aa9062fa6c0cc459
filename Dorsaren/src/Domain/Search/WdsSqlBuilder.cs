/*
 * Builds the folder-location condition of a search SQL query, with the syntax chosen by the
 * installed search version. The provider creates one builder on its first call and reuses it:
 * major version 6 or later gets a LIKE suffix match, older versions a CONTAINS phrase match.
 */
using System;

namespace Dorsaren.Domain.Search
{
    public class WdsSqlBuilderProvider
    {
        private static WdsSqlBuilder builder = null;
        public static WdsSqlBuilder Get()
        {
            if (builder == null)
            {
                Version wdsVersion = SearchHandler.GetWdsVersion();
                if (wdsVersion.Major >= 6)
                {
                    builder = new WdsSqlBuilder6();
                }
                else
                {
                    builder = new WdsSqlBuilder4();
                }
            }
            return builder;
        }
    }

    public class WdsSqlBuilder4 : WdsSqlBuilder
    {
        public string FormatSearchLocation(string folderPath)
        {
            // Separators become spaces, e.g. Inbox\Work gives "Inbox Work". Quotes are then
            // doubled for both the SQL string and the inner quoted phrase.
            string location = StripPathSeparators(folderPath).Replace("'", "''").Replace("\"", "\"\"");
            return string.Format("CONTAINS(\"System.ItemFolderPathDisplay\",'\"{0}\"')", location);
        }

        private static string StripPathSeparators(string argument)
        {
            return argument.Replace('\\', ' ').Replace('/', ' ').Trim();
        }
    }

    public class WdsSqlBuilder6 : WdsSqlBuilder
    {
        public string FormatSearchLocation(string folderPath)
        {
            string location = ReplacePathSeparators(folderPath).Replace("'", "''");
            // The leading % matches any path that ends with the given folder, e.g. one ending in
            // Inbox/Work.
            return string.Format("System.ItemFolderPathDisplay LIKE '%{0}'", location);
        }

        private static string ReplacePathSeparators(string folderPath)
        {
            // since they are escape characters the characters themselves are two \'s
            string tmp = folderPath.Replace(@"\\", @"/");
            tmp = tmp.Replace(@"\", @"/");
            return tmp;
        }
    }
}
