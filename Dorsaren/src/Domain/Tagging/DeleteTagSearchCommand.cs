/*
 * Finds items whose Keywords property equals one tag's name, removes that tag from each item found
 * and saves the item. The three Start methods only set progress messages, each built from a
 * resource format, the tag and the store name with its backslashes removed. The tag list always
 * holds exactly the one tag given to the constructor, and every method reads it as tags[0].
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using log4net;
using Dorsaren.Domain.OutlookSearch;
using Dorsaren.Forms;
using Dorsaren.Properties;
using Outlook = Microsoft.Office.Interop.Outlook;
using Exception = System.Exception;
using Redemption;

namespace Dorsaren.Domain.Tagging
{
    public class DeleteTagSearchCommand : IAdvancedSearchCommand
    {
        private readonly List<Tag> tags;        

        public DeleteTagSearchCommand(Tag tag)
        {
            tags = new List<Tag>();
            tags.Add(tag);
        }

        private static readonly ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        public string SearchCriteria
        {
            // Single quotes in the name are doubled so the name stays inside the quoted literal;
            // for example, a'b becomes 'a''b'. A null name matches the empty string.
            get { return string.Format("\"urn:schemas-microsoft-com:office:office#Keywords\" = '{0}'", (tags[0].Name ?? string.Empty).Replace("'", "''")); }
        }


        public void ProcessResult(IProgressCallback progress, object item)
        { 
            log.Info("Removing tags on item");
            // The tag is removed first and the item saved afterwards, so the removal is what gets
            // written back.
            Tags.RemoveTagsFromItem(item, tags);
            Utils.SaveItem(item, true);
        }

        public void StartSearchStore(IProgressCallback searchProgressCallback, string storeName)
        {
            searchProgressCallback.Message = String.Format(Resources.EM_TagConfig_SearchStoreForTagProgress,
                                                           FormatStoreName(storeName), tags[0]);
        }

        private static string FormatStoreName(string storeName)
        {
            // For example, "\\Inbox" becomes "Inbox".
            return storeName.Replace(@"\", string.Empty);
        }


        public void StartLoadResults(IProgressCallback searchProgressCallback, int count, string name)
        {
            searchProgressCallback.Message = string.Format(Resources.EM_TagConfig_DeleteTagLoad, count, FormatStoreName(name), tags[0]);
        }

        public void StartProcessResults(IProgressCallback searchProgressCallback, int resultsCount, string storeName)
        {
            searchProgressCallback.Message = string.Format(Resources.EM_TagConfig_DeleteTagProgress, tags[0], resultsCount, FormatStoreName(storeName));
        }
    }
}
