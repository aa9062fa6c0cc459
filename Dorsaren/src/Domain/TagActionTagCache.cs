/*
 * Caches each Outlook item's parsed tag list by EntryID, so repeated tag checks on the same item
 * read and split its tag string only once.
 */
using System;
using System.Collections.Generic;
using log4net;

namespace Dorsaren.Domain
{
    public class TagActionTagCache
    {
        private Dictionary<string,List<Tag>> originalTags = new Dictionary<string, List<Tag>>();

        public bool ItemHasTag(object item, Tag tag)
        {
            string entryId = Utils.OLLateBoundPropertyGetHelper(item, "EntryID") as string;

            // Items without an EntryID are never cached and always report false.
            if (!String.IsNullOrEmpty(entryId))
            {
                List<Tag> tagList;
                // The first lookup fixes the list for that EntryID; tag changes made to the item
                // afterwards are not seen by this cache instance.
                if (!originalTags.TryGetValue(entryId, out tagList))
                {
                    string tagsString = Tags.GetTagsFromItem(item);
                    tagList = Tags.Split(tagsString, Forms.Tagger.TagSeparators);
                    originalTags.Add(entryId, tagList);
                }

                return tagList.Contains(tag);
            }

            return false;
        }

    }
}
