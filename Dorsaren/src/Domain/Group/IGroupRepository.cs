using Dorsaren.Domain.Config;

namespace Dorsaren.Domain.Group
{
    /// <summary>
    /// Keeps the user's groups and their tags, locally and on the server.
    /// </summary>
    public interface IGroupRepository
    {
        IGroupTagsLocalCache LocalCache { get; set; }

        IWebServiceProxy WebServiceProxy { get; set; }

        void CacheUserGroups(UserGroups userGroups, bool cacheTags);

        UserGroups SyncUserGroups(SyncTypes syncTypes, UserGroups localUserGroups);
    }
}
