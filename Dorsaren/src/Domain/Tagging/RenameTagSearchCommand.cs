/*
 * Describes one tag rename as a search command. Its criteria find items whose Keywords equal the
 * old tag's text, and ProcessResult replaces the old tag with the new one on each found item and
 * saves it. The Start methods set progress messages naming the store, the tags and the result
 * counts.
 */
using System;
using Dorsaren.Domain.OutlookSearch;
using Dorsaren.Forms;

namespace Dorsaren.Domain.Tagging
{
    public class RenameTagSearchCommand : IAdvancedSearchCommand
    {
        /// <summary>
        /// Both tags are fixed at construction. oldTag drives the search criteria and most
        /// messages, while newTag is used only for the replacement and the processing message.
        /// </summary>
        readonly Tag oldTag;
        readonly Tag newTag;
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        public RenameTagSearchCommand(Tag oldTag, Tag newTag)
        {
            this.oldTag = oldTag;
            this.newTag = newTag;
        }

        public string SearchCriteria
        {
            // Matches Keywords equal to the text form of oldTag. A quote inside the tag text is
            // doubled, so it stays inside the quoted literal.
            get { return string.Format("\"urn:schemas-microsoft-com:office:office#Keywords\" = '{0}'", oldTag.ToString().Replace("'", "''")); }
        }

        /// <summary>
        /// Replaces oldTag with newTag through Tags.ReplaceTagOnItem and then saves the item,
        /// passing true to SaveItem.
        /// </summary>
        public void ProcessResult(IProgressCallback progress, object item)
        {
            log.Info("Replacing tags on item");
            Tags.ReplaceTagOnItem(item, oldTag, newTag);
            Utils.SaveItem(item, true);
        }

        public void StartSearchStore(IProgressCallback searchProgressCallback, string storeName)
        {
            searchProgressCallback.Message =
                string.Format(Properties.Resources.EM_TagConfig_SearchStoreForTagProgress,
                              FormatStoreName(storeName), oldTag.Name);
        }

        /// <summary>
        /// Removes every backslash from the store name, so a name written as \\Archive is shown as
        /// Archive.
        /// </summary>
        private static string FormatStoreName(string storeName)
        {
            return storeName.Replace("\\", string.Empty);
        }

        public void StartLoadResults(IProgressCallback searchProgressCallback, int resultsCount, string storeName)
        {
            searchProgressCallback.Message =
                            string.Format(Properties.Resources.EM_TagConfig_RenameTagLoad, resultsCount, FormatStoreName(storeName), oldTag.Name);
        }

        public void StartProcessResults(IProgressCallback searchProgressCallback, int resultsCount, string storeName)
        {
            searchProgressCallback.Message =
                string.Format(Properties.Resources.EM_TagConfig_RenameTagProgress, newTag.Name, resultsCount, FormatStoreName(storeName));
        }
    }
}
