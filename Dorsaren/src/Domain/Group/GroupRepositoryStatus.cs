namespace Dorsaren.Domain.Group
{
    /// <summary>
    /// Outcome of creating, updating or deleting a group on the server.
    /// </summary>
    public enum GroupRepositoryStatus
    {
        success,
        serverError,
        authError,
        groupNotFound,
        groupNameNotUnique
    }
}
