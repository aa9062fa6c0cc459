/*
 * Holds a tag suggestion that is shown by its DisplayName and carries one or more tags, together
 * with a base tag that drives ordering.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dorsaren.Domain
{
    public class TagSuggestion : IComparable<TagSuggestion>
    {
        public string DisplayName { get; set; }
        public List<Tag> Tags { get; set; }
        public string BaseTag { get; set; }

        public TagSuggestion(string displayName, List<Tag> tags, string baseTag)
        {
            DisplayName = displayName;
            Tags = tags;
            BaseTag = baseTag;
        }
        /// <summary>
        /// The shorter constructors use the display name as the base tag.
        /// </summary>
        public TagSuggestion(string displayName, List<Tag> tags):this(displayName, tags, displayName)
        {}
        public TagSuggestion(string displayName, Tag tag) : this(displayName, new List<Tag>(new Tag[] { tag }), displayName)
        { }

        public int CompareTo(TagSuggestion other)
        {
            // Orders by base tag first; suggestions with the same base tag are ordered by tag
            // count, so one with 1 tag sorts before one with 3.
            if (BaseTag.Equals( other.BaseTag))
            {
                if (Tags.Count > other.Tags.Count)
                {
                    return 1;
                }
                else if (Tags.Count < other.Tags.Count)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
            return BaseTag.CompareTo(other.BaseTag);
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
