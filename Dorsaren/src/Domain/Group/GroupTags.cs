/*
 * Serializable link to a group's tags in which only Href reaches XML. The tags themselves sit in a
 * CachedTags holder that serialization ignores. Tags returns null when no cache is attached. Clone
 * copies the href and clones the holder through CachedTags.Clone.
 */
using System;
using System.Xml.Serialization;

namespace Dorsaren.Domain.Group
{
    [Serializable]
    public class GroupTags
    {
        private string href;
        private CachedTags cachedTags;

        [XmlAttribute(DataType = "anyURI", AttributeName = "href")]
        public string Href
        {
            get { return href; }

            set { href = value; }
        }

        /// <summary>
        /// Read-only shortcut into the cache holder, giving null rather than throwing when no
        /// CachedTags has been set.
        /// </summary>
        [XmlIgnore]
        public Tags Tags
        {
            get
            {
                if (cachedTags == null)
                {
                    return null;
                }
                return cachedTags.Tags;
            }
        }

        [XmlIgnore]
        public CachedTags CachedTags
        {
            get { return cachedTags; }
            set { cachedTags = value; }
        }


        /// <summary>
        /// The clone gets its own CachedTags copy from CachedTags.Clone, and null stays null, so
        /// setting the clone's holder does not touch the original.
        /// </summary>
        public GroupTags Clone()
        {
            GroupTags clonedGroupTags = new GroupTags();
            clonedGroupTags.Href = href;
            if (cachedTags != null)
            {
                clonedGroupTags.CachedTags = cachedTags.Clone();
            }
            else
            {
                clonedGroupTags.CachedTags = null;
            }
            return clonedGroupTags;
        }
    }
}
