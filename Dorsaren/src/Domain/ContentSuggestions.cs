/*
 * Builds tag suggestions for an Outlook item by joining its conversation topic and body text and
 * matching that text, ignoring case, against the user's own configured tags and then the tags of
 * each of the user's groups. Each direct match whose suggestion holds exactly one tag is then
 * expanded into one more suggestion per parent path. A parent-path suggestion's display name joins
 * the path's tag names with backslashes. The combined list has the direct matches first and the
 * parent-path suggestions after them, and it is sorted when it holds more than one entry. All tag
 * data is read from the running add-in module instance.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Security.Authentication;
using log4net;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Text;
using Dorsaren.Inf;
using AddinExpress.MSO;

namespace Dorsaren.Domain
{
    public class ContentSuggestions
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static List<TagSuggestion> Get(object item)
        {
            String topic = OutlookItemGetPropertiesHelper.GetConversationTopic(item);
            // Joining with a separator means a tag name found in either the topic or the body
            // produces a match, and the joined string is never empty, so GetMatches always scans
            // it.
            topic = topic + "::" + OutlookItemGetPropertiesHelper.GetBodyText(item);
            
            List<TagSuggestion> displayedList = GetMatches(topic);
            // Sorting needs at least two entries, and the order is the one TagSuggestion.CompareTo
            // defines; List.Sort is not stable, so entries that compare equal may change places.
            if (displayedList != null && displayedList.Count > 1)
            {
                displayedList.Sort(delegate(TagSuggestion x, TagSuggestion y)
                {
                    return x.CompareTo(y);
                }
                );
            }
            return displayedList;
        }
        
        #region Private get methods
        
        static Comparison<TagSuggestion> co;
        
        private static List<TagSuggestion> GetMatches(string bodyText)
        {
            var matches = new List<TagSuggestion>();
            if (string.IsNullOrEmpty(bodyText))
            {
                return matches;
            }

            AddinModule module = ADXAddinModule.CurrentInstance as AddinModule;

            // Add User's own tags (locally configured sources)
            List<TagSuggestion> userTagSuggestions = GetMatchedTags(module.Configuration.Tags, bodyText);

            // Add'em from User's Groups
            Tags applicableGroupTags;
            // Group tags are appended after the user's own tags, and duplicates are filtered only
            // within one GetMatchedTags call, so a name found both locally and in a group appears
            // once for each source.
            foreach (Dorsaren.Domain.Group.UserGroup ug in module.MasterConfiguration.UserGroups.Children)
            {
                applicableGroupTags = ug.Group.GroupTags.Tags;
                if (applicableGroupTags != null && applicableGroupTags.Count > 0)
                {
                    userTagSuggestions.AddRange(GetMatchedTags(applicableGroupTags, bodyText));
                }
            }

            {  // scope it
                // Find tags with parents from the user's hierarchical tags only
                List<TagSuggestion> userTagWithParentTagSuggestions = GetTagWithParentTags(userTagSuggestions);

                // Direct matches come first and the parent-path suggestions derived from them
                // follow, before the sort in Get reorders the whole list.
                matches.AddRange(userTagSuggestions);
                matches.AddRange(userTagWithParentTagSuggestions);
                return matches;
            }
        }
        
        // convenience method
        private static List<TagSuggestion> GetMatchedTags(Tags allTags, string text)
        {
            // Records names already suggested, compared ignoring case under the current culture,
            // so tags whose names differ only in case give one suggestion, taken from whichever
            // comes first in the collection.
            Dictionary<string, byte> displayedList = new Dictionary<string, byte>(StringComparer.CurrentCultureIgnoreCase);
            List<TagSuggestion> returnList = new List<TagSuggestion>();
            string pattern;
            Regex findString;
            foreach (Tag t in allTags)
            {
                pattern = Tags.GetSearchTagNameInTextPattern(t.Name);
                // A new Regex is built for each tag on every call, from the pattern that
                // Tags.GetSearchTagNameInTextPattern produces for the name.
                findString = new Regex(pattern, RegexOptions.IgnoreCase);

                // The regex is tested first, so the duplicate check runs only for tags that
                // actually occur in the text.
                if (findString.IsMatch(text) && !displayedList.ContainsKey(t.Name))
                {
                    displayedList.Add(t.Name, 0);

                    returnList.Add(new TagSuggestion(t.Name, t));
                }
            }
            return returnList;
        }
        
        /// <summary>
        /// get the list of tags with parent names that correspond to each of the tags in the parameter TagSuggestions
        /// </summary>
        /// <param name="initialSuggestions"></param>
        /// <returns></returns>
        private static List<TagSuggestion> GetTagWithParentTags (List<TagSuggestion> initialSuggestions)
        {
            AddinModule module = ADXAddinModule.CurrentInstance as AddinModule;
            List<TagSuggestion> result = new List<TagSuggestion>();

            // Only direct matches are expanded; the parent-path suggestions added to result are
            // never fed back through this loop.
            foreach (TagSuggestion currentSuggestion in initialSuggestions)
            {
                // we only deal with suggestions with a single tag
                if (currentSuggestion.Tags.Count == 1)
                {
                    // go get the list of tree paths (one path per parent)
                    List<List<Tag>> parentPaths = module.AllBundles.GetAllParentsTreeItems(currentSuggestion.DisplayName);
                    // me must use the initial tag working just on the existing test from the source
                    // we already have the tags
                    foreach (List<Tag> tagList in parentPaths)
                    {
                        StringBuilder returnDisplayString = new StringBuilder();
                        foreach (Tag tItem in tagList)
                        {
                            returnDisplayString.Append(tItem.Name);
                            returnDisplayString.Append("\\");
                        }
                        // For a path holding tags named Projects and Alpha, the builder holds
                        // "Projects\Alpha\", and the trim leaves "Projects\Alpha"; TrimEnd would
                        // also remove any backslashes at the end of the last name.
                        string displayName = returnDisplayString.ToString().TrimEnd('\\');
                        // Each parent path becomes a separate suggestion that carries the whole
                        // tag list and the display name of the direct match it came from.
                        result.Add(new TagSuggestion(displayName, tagList, currentSuggestion.DisplayName));
                    }
                }
            }
            return result;
        }
        #endregion
    }
}
