/*
 * Event data for a tag change, carrying the recognized, added and removed tag lists supplied by
 * whoever raises the event.
 */
using System.Collections.Generic;

namespace Dorsaren.Domain
{
    public class TagsChangedEventArgs : System.EventArgs
    {
        private readonly List<Tag> _removedTags;
        private readonly List<Tag> _recognizedTags;
        private readonly List<Tag> _addedTags;

        public List<Tag> RemovedTags
        {
            get { return _removedTags; }
        }

        public List<Tag> RecognizedTags
        {
            get { return _recognizedTags; }
        }

        public List<Tag> AddedTags
        {
            get { return _addedTags; }
        }

        /// <summary>
        /// The lists are stored as the references passed in, and any of them may be null.
        /// </summary>
        public TagsChangedEventArgs(List<Tag> recognizedTags, List<Tag> addedTags, List<Tag> removedTags)
        {
            _recognizedTags = recognizedTags;
            _addedTags = addedTags;
            _removedTags = removedTags;
        }

        public bool HasRecognizedTagChanges
        {
            get
            {
                // Only added or removed tags count: a non-empty RecognizedTags alone gives false,
                // and null lists count as empty.
                return ((AddedTags != null && AddedTags.Count > 0) ||
                        (RemovedTags != null && RemovedTags.Count > 0));
            }
        }
    }

    
}
