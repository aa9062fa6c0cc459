using Dorsaren.Inf;

namespace Dorsaren.Domain.Group
{
    /// <summary>
    /// Local copy of each group's tags, keyed by the group's email address.
    /// </summary>
    public interface IGroupTagsLocalCache
    {
        CachedTags GetCachedTags(string groupEmail);

        void CacheTags(string groupEmail, EntityTag eTag, Tags tags, bool locallyModified);
    }
}
