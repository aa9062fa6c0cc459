/*
 * Counts, per tag, how many loaded Tags collections contain it, so one key list can show the union
 * of several collections. LoadTags remembers each source and adds its tags. AddTag and DeleteTag
 * adjust counts directly without touching the sources, so Reset rebuilds the counts from the
 * sources alone and discards those direct edits. Clear forgets the sources as well.
 */
using System;
using System.Collections.Generic;
using Dorsaren.Domain;

namespace Dorsaren.Domain
{
    public class ConsolidatedTags
    {
        private readonly Dictionary<Tag, int> tagCounts;
        private readonly List<Tags> sourceTags;

        public ConsolidatedTags()
        {
            tagCounts = new Dictionary<Tag, int>();
            sourceTags = new List<Tags>();
        }

        public ICollection<Tag> DataSource
        {
            get
            {
                // This is the dictionary's live key collection, so later changes to the counts
                // show through it.
                return tagCounts.Keys;
            }
        }

        public void LoadTags(Tags tags)
        {
            sourceTags.Add(tags);
            InternalLoadTags(tags);
        }

        private void InternalLoadTags(Tags tags)
        {
            foreach (Tag tag in tags)
            {
                AddTag(tag);
            }
        }

        public void AddTag(Tag tag)
        {
            int count;
            // A missing tag leaves count at 0, so its first add stores 1.
            tagCounts.TryGetValue(tag, out count);

            tagCounts[tag] = ++count;
        }

        public void DeleteTag(Tag tag)
        {
            int count;
            tagCounts.TryGetValue(tag, out count);

            // Deleting an absent tag yields -1 and is removed at once, so no stored count is ever
            // below 1.
            tagCounts[tag] = --count;
            if (count < 1)
            {
                tagCounts.Remove(tag);
            }
        }

        internal void Clear()
        {
            ClearInternal();
            sourceTags.Clear();
        }

        private void ClearInternal()
        {
            tagCounts.Clear();
        }

        public void Reset()
        {
            ClearInternal();
            foreach (Tags tags in sourceTags)
            {
                InternalLoadTags(tags);
            }
        }

        public bool TagExists(Tag tag)
        {
            return CollectionsCountContainingTag(tag) > 0;
        }

        public bool TagExists(String tag)
        {
            return CollectionsCountContainingTag(tag) > 0;
        }

        public int CollectionsCountContainingTag(String tag)
        {
            return CollectionsCountContainingTag(new Tag(tag));
        }

        /// <summary>
        /// Returns 0 for a tag that is not counted.
        /// </summary>
        public int CollectionsCountContainingTag(Tag tag)
        {
            int count;
            tagCounts.TryGetValue(tag, out count);
            return count;
        }
    }
}
