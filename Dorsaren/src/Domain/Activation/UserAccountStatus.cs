namespace Dorsaren.Domain.Activation
{
    /// <summary>
    /// Outcome of looking up or creating a user account on the server.
    /// </summary>
    public enum UserAccountStatus
    {
        Exists,
        DoesNotExist,
        NotFound,
        Error
    }
}
