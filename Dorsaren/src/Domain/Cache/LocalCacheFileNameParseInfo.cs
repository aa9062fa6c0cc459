/*
 * An immutable pair of an entity tag and a locally-modified flag with value equality, so two
 * instances holding the same tag and flag compare equal and hash alike.
 */
using System;
using System.Text;
using Dorsaren.Inf;

namespace Dorsaren.Domain.Cache
{
    public class LocalCacheFileNameParseInfo : IEquatable<LocalCacheFileNameParseInfo>
    {
        private readonly EntityTag entityTag;
        private readonly bool locallyModified;

        public LocalCacheFileNameParseInfo(EntityTag entityTag, bool locallyModified)
        {
            this.entityTag = entityTag;
            this.locallyModified = locallyModified;
        }

        public EntityTag EntityTag
        {
            get { return entityTag; }
        }

        public bool LocallyModified
        {
            get { return locallyModified; }
        }

        public bool Equals(LocalCacheFileNameParseInfo localCacheFileNameParseInfo)
        {
            if (localCacheFileNameParseInfo == null)
            {
                return false;
            }
            // The static object.Equals treats two null tags as equal and a null tag against a
            // non-null one as unequal, before it calls the tag's own Equals.
            return Equals(entityTag, localCacheFileNameParseInfo.entityTag) && Equals(locallyModified, localCacheFileNameParseInfo.locallyModified);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // An object of another type becomes null through as, and so compares unequal.
            return Equals(obj as LocalCacheFileNameParseInfo);
        }

        public override int GetHashCode()
        {
            // A null tag contributes 0, and a bool hashes to 1 or 0, so a true flag adds 29: a
            // null tag with true gives 29, and with false gives 0.
            return (entityTag != null ? entityTag.GetHashCode() : 0) + 29 * locallyModified.GetHashCode();
        }

        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.Append("ETag: ").Append(entityTag).Append(" Modified: ").Append(locallyModified);
            return builder.ToString();
        }
    }
}
