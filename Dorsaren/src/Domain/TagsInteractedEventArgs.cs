/*
 * Holds a list of tags as event data; the list is stored as given, not copied, and can be
 * replaced.
 */
using System.Collections.Generic;

namespace Dorsaren.Domain
{
    public class TagsInteractedEventArgs
    {
        public List<Tag> InteractedTags { get; set; }

        public TagsInteractedEventArgs(List<Tag> tags)
        {
            InteractedTags = tags;
        }
    }
}
